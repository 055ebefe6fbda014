/*
 * Lists the skill strengthening conditions from the "skill" entry of StrongerManager.Inst.Dic.
 * Awake creates one row per condition, keyed by OpIndex, and OnEnable refreshes every row each
 * time the panel becomes active. Unlike the pet list, no row is ever hidden and the grid is not
 * re-laid out.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrongerSkill : MonoBehaviour {
    public StrongerInfo Info;
    private UIScrollView mScroll;
    private UIGrid mGrid;
    private Dictionary<int, ListItem_StrongerCondition> mList = new Dictionary<int, ListItem_StrongerCondition>();
    
    // Use this for initialization
    void Awake()
    {
        mScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.FindChild("Grid").GetComponent<UIGrid>();
        Info = StrongerManager.Inst.Dic["skill"];
        foreach (StrongerItemInfo item in Info.Items.Values)
        {
            ListItem_StrongerCondition listItem = UI.CreateListItem<ListItem_StrongerCondition>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Stronger/");
            listItem.Init(item);
            mList.Add(item.OpIndex, listItem);
        }
        // When there are five or fewer rows, scrolling is turned off.
        if (Info.Items.Count <= 5)
            mScroll.enabled = false;
    }
    void OnEnable()
    {
        foreach (ListItem_StrongerCondition item in mList.Values)
            item.UpdateInfo();
    }
}
