/*
 * Builds the equipment requirement list of the Stronger view from the "equip" entry of
 * StrongerManager. Awake creates one condition row per item, keyed by OpIndex. Each time the
 * object is enabled, level gates show or hide rows 1 to 4, the visible rows refresh their data,
 * and the grid is repositioned. UpdateIndex lets outside code refresh a single row by key.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrongerEquip : MonoBehaviour 
{
    public StrongerInfo Info;

    UIScrollView mScroll;
    UIGrid mGrid;
    Dictionary<int, ListItem_StrongerCondition> mList = new Dictionary<int, ListItem_StrongerCondition>();

	void Awake () 
    {
        mScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();

        mGrid = mScroll.transform.FindChild("Grid").GetComponent<UIGrid>();

        Info = StrongerManager.Inst.Dic["equip"];

        foreach (StrongerItemInfo item in Info.Items.Values)
        {
            ListItem_StrongerCondition condition = UI.CreateListItem<ListItem_StrongerCondition>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Stronger/");
            condition.Init(item);
            // Dictionary.Add throws on a duplicate OpIndex, and the Check methods below expect
            // keys 1 to 4 to exist.
            mList.Add(item.OpIndex, condition);
        }

        // With five or fewer rows, scrolling is switched off.
        if (Info.Items.Count <= 5)
        {
            mScroll.enabled = false;
        }
	}

    void OnEnable()
    {
        CheckRefineUnlock();
        CheckStarUnlock();
        CheckJewelUnlock();
        CheckBaptizeUnlock();

        foreach (ListItem_StrongerCondition condition in mList.Values)
        {
            // Hidden rows are skipped, so a locked row keeps its old data until it is unlocked and
            // enabled again.
            if (condition.gameObject.activeSelf)
            {
                condition.UpdateInfo();
            }
        }

        // Runs after the visibility changes and updates so the layout reflects them.
        mGrid.Reposition();
    }

    public void CheckRefineUnlock()
    {
        bool isUnlock = Util.Verification.Verify(55, PLAYER.CurrentActor);


        if (isUnlock)
        {
            mList[1].gameObject.SetActive(true);
        }
        else
        {
            mList[1].gameObject.SetActive(false);
        }
    }
    public void CheckStarUnlock()
    {
        bool isUnlock = Util.Verification.Verify(56, PLAYER.CurrentActor);

        if (isUnlock)
        {
            mList[2].gameObject.SetActive(true);
        }
        else
        {
            mList[2].gameObject.SetActive(false);
        }
    }
    public void CheckJewelUnlock()
    {
        bool isUnlock = Util.Verification.Verify(57, PLAYER.CurrentActor);

        if (isUnlock)
        {
            mList[3].gameObject.SetActive(true);
        }
        else
        {
            mList[3].gameObject.SetActive(false);
        }
    }
    public void CheckBaptizeUnlock()
    {
        bool isUnlock = Util.Verification.Verify(58, PLAYER.CurrentActor);

        if (isUnlock)
        {
            mList[4].gameObject.SetActive(true);
        }
        else
        {
            mList[4].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Throws KeyNotFoundException for an OpIndex that Awake did not create.
    /// </summary>
    public void UpdateIndex(int index)
    {
        mList[index].UpdateInfo();
    }
}
