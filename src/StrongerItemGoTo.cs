using UnityEngine;
using System.Collections.Generic;
using Util;

public class StrongerItemGoTo : MonoBehaviour
{
    public StrongerInfo Info;
    private UIScrollView mScroll;
    private UIGrid mGrid;
    private Dictionary<string, ListItem_StrongerGoTo> mList = new Dictionary<string, ListItem_StrongerGoTo>();
    /// <summary>
    /// Key must be set before Start runs; Start uses it once to look up StrongerManager.Inst.Dic,
    /// and a missing key throws there.
    /// </summary>
    public string Key = "";
   
	// Use this for initialization
    void Start()
    {
        mScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.FindChild("Grid").GetComponent<UIGrid>();
        Info = StrongerManager.Inst.Dic[Key];
        foreach (StrongerGoTo item in Info.GotoList)
        {
            ListItem_StrongerGoTo listItem = UI.CreateListItem<ListItem_StrongerGoTo>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Stronger/");
            listItem.Init(item);
            // Keyed by goto name, so two entries with the same Name make Add throw and stop the
            // build.
            mList.Add(item.Name, listItem);
        }
        // Scrolling is only on with more than four entries; four or fewer fit without it.
        if (Info.GotoList.Count <= 4)
            mScroll.enabled = false;
        else
            mScroll.enabled = true;
    }
    void OnEnable()
    {
        foreach (ListItem_StrongerGoTo item in mList.Values)
            item.Refresh();
    }
}
