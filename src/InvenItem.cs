using UnityEngine;

/// <summary>
/// Hooks OnMenuBtnClick to the "Card" child of every direct child that has one, walking the
/// children from last to first.
/// </summary>
public class InvenItem : MonoBehaviour {
	public GameObject infoObj;
	
	void Start () 
	{
		for(int i = transform.childCount - 1; 0 <= i;i--)
		{
			if(transform.GetChild(i).Find("Card"))
			{
				UIEventListener.Get(transform.GetChild(i).Find("Card").gameObject).onClick = OnMenuBtnClick;
			}
		}
		
	}
	void Update () 
	{

	}
	void OnMenuBtnClick(GameObject go)
	{
	}
}
