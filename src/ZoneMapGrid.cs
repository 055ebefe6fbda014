/*
 * Builds one grid button per entry in the "Zone" data list and labels each with the zone ID. A
 * click parses that label back to an ID and requests a zone move only if the ID exists in the
 * data.
 */
using UnityEngine;
using DataProperty;

public class ZoneMapGrid : MonoBehaviour {
	public GameObject Item;
	// Use this for initialization
	void Start () 
	{
		DataProperty.DataList DataList = DataProperty.DataListManager.inst.GetDataList ("Zone");
		foreach(var entry in DataList)
		{
			var data = entry.Value;
			var item = NGUITools.AddChild(gameObject,Item);
			UIEventListener.Get(item.gameObject).onClick = OnMenuBtnClick;

			item.transform.GetComponentInChildren<UILabel>().text = data.ID.ToString();
		}
		// The grid is laid out again after all the buttons have been added.
		GetComponent<UIGrid>().repositionNow = true;
	}
	
	void OnMenuBtnClick(GameObject go)
	{
		int id = go.transform.GetComponentInChildren<UILabel>().text.ToInt();
		var data = DataProperty.DataListManager.inst.GetData("Zone", id);
		if(data != null)
			NET.GAME_REQ.MoveZone(id);
	}
}
