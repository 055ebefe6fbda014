/*
 * Lists the pet strengthening conditions from the "pet" entry of StrongerManager.Inst.Dic. Each
 * condition is shown or hidden by its own verification check. Awake creates one row per condition
 * and stores it by OpIndex. Each time the panel is enabled, OnEnable checks visibility again,
 * refreshes the visible rows and re-lays out the grid.
 */
using UnityEngine;
using Util;
using System.Collections.Generic;

public class StrongerPet : MonoBehaviour {

    public StrongerInfo Info;
    private UIScrollView mScroll;
    private UIGrid mGrid;
    /// <summary>
    /// Keyed by OpIndex, so two conditions sharing an OpIndex make Add throw in Awake.
    /// </summary>
    private Dictionary<int, ListItem_StrongerCondition> mList = new Dictionary<int, ListItem_StrongerCondition>();

    // Use this for initialization
    void Awake()
    {
        mScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.FindChild("Grid").GetComponent<UIGrid>();
        Info = StrongerManager.Inst.Dic["pet"];
        foreach (StrongerItemInfo item in Info.Items.Values)
        {
            ListItem_StrongerCondition listItem = UI.CreateListItem<ListItem_StrongerCondition>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Stronger/");
            listItem.Init(item);
            mList.Add(item.OpIndex, listItem);
            bool IsShow = true;
            // Only these three names are gated; a condition with any other name is always shown.
            if (item.Name == "PetLevel")
                IsShow = Verification.Verify(84, PLAYER.CurrentActor, null);
            else if (item.Name == "PetStar")
                IsShow = Verification.Verify(86, PLAYER.CurrentActor, null);
            else if (item.Name == "PetRefine")
                IsShow = Verification.Verify(83, PLAYER.CurrentActor, null);
            if (IsShow)
                listItem.gameObject.SetActive(true);
            else
                listItem.gameObject.SetActive(false);
        }
        // The count includes hidden rows, so scrolling stays enabled when there are more than five
        // conditions even if fewer are visible.
        if (Info.Items.Count <= 5)
            mScroll.enabled = false;
    }
    void OnEnable()
    {
        foreach (ListItem_StrongerCondition item in mList.Values)
        {
            bool IsShow = true;
            if (item.Info.Name == "PetLevel")
                IsShow = Verification.Verify(84, PLAYER.CurrentActor, null);
            else if (item.Info.Name == "PetStar")
                IsShow = Verification.Verify(86, PLAYER.CurrentActor, null);
            else if (item.Info.Name == "PetRefine")
                IsShow = Verification.Verify(83, PLAYER.CurrentActor, null);
            if (IsShow)
            {
                item.gameObject.SetActive(true);
                // Hidden rows are not updated; they are refreshed only on an enable in which their
                // check passes.
                item.UpdateInfo();
            }
            else
                item.gameObject.SetActive(false);
        }
        // Repositioning closes the gaps left by rows that were just deactivated.
        mGrid.Reposition();
    }
}
