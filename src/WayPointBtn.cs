using UnityEngine;

/// <summary>
/// Holds only inspector data; no behaviour here.
/// </summary>
public class WayPointBtn : MonoBehaviour {
	
	public string mapName;
	public int gold;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
