using UnityEngine;
using System.Collections;

public class SZ : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public bool switchFlag = true;
	void OnClick()
	{
		// Clearing switchFlag turns clicks into no-ops.
		if(switchFlag)
		{
			GetComponent<UISprite>().spriteName = "button_shaizi_indistinct";
			StartCoroutine(Do());
		}
	}
	
	System.Collections.IEnumerator Do()
	{
		// Shows the blurred sprite for 0.35 s and then restores the normal sprite.
		yield return new WaitForSeconds(0.35f);
		GetComponent<UISprite>().spriteName = "button_shaizi";	
	}
	
}
