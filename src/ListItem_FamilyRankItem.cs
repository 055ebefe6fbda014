/*
 * Drives the family ranking tab for two camps, chosen by the Freedom or Royal child tab. Select
 * sends a rank request through FamilyManager and shows the wait indicator. Refresh releases the
 * wait, fills the bottom strip with the player's own family record, sorts RankList by historical
 * contribution and lays out one row per family. Rows are reused by child index with extras hidden,
 * and the base grid component is disabled so FamilyRankGrid repositions the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_FamilyRankItem : ListItem_RankItem
{
    int mCampType;
    FamilyManager mManager;
    FamilyRankGrid mGrid;

    public override void Init()
    {
        mManager = FamilyManager.Inst;
        // Param must parse as an integer or int.Parse throws. Select may later overwrite the
        // value.
        mCampType = int.Parse(Param);
    }

    public override void Select(string parent, string child)
    {
        base.Select(parent, child);
        if (mManager == null)
            mManager = FamilyManager.Inst;

        // Any other child name keeps the camp type from Init or from the previous Select.
        if (child == "Freedom")
            mCampType = 1;
        else if (child == "Royal")
            mCampType = 2;

        mManager.SendRank(mCampType);
        if (mGrid == null)
        {
            mGrid = grid.transform.GetComponent<FamilyRankGrid>();
            // With the base grid disabled, FamilyRankGrid, cached once, places the rows in
            // Refresh.
            grid.enabled = false;
        }
        UI.Wait(true);
    }

    public override void Deselect()
    {
        base.Deselect();
    }

    public override void Refresh()
    {
        UI.ReleaseWait();
        bottom.gameObject.SetActive(true);
        mLabels["MyName"].text = mManager.RankOwnInfo.Name;
        mLabels["Rank"].text = mManager.RankOwnInfo.Rank.ToString();
        mLabels["Level"].text = "Lv" + mManager.RankOwnInfo.Level;
        mLabels["HisContribution"].text = TEXT.LABEL("ContributionAll") + mManager.RankOwnInfo.HistoryContribution.ToString();
        mSprites["ArrowL"].enabled = true;
        mSprites["ArrowR"].enabled = true;
        myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;

        int itemCount = grid.transform.childCount;
        List<FamilyInfo> list = mManager.RankList;
        // The sort works in place, so the manager's RankList itself stays reordered afterwards.
        SortFamilyRank(list);
        // The first pass only creates or shows rows. The loop below fills them once the child
        // count covers the whole list.
        for (int i = 0; i < list.Count; i++)
        {
            ListItem_FamilyRankRes mBtn = null;
            if (i < itemCount)
            {
                mBtn = grid.transform.GetChild(i).GetComponent<ListItem_FamilyRankRes>();
            }
            else
            {
                mBtn = UI.CreateListItem<ListItem_FamilyRankRes>(grid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
            }
            mBtn.gameObject.SetActive(true);
        }
        // Surplus children left over from a longer previous list are hidden.
        for (int i = list.Count; i < itemCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            ListItem_FamilyRankRes item = grid.transform.GetChild(i).GetComponent<ListItem_FamilyRankRes>();
            item.Init(list[i]);
        }

        // Here the panel sits two levels above the grid, one level shallower than in the family
        // dungeon tab.
        DestroyImmediate(grid.transform.parent.parent.GetComponent<SpringPanel>());
        mGrid.Reposition();
        grid.transform.parent.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0, 33);
        grid.transform.parent.parent.localPosition = new Vector3(111.8f, -34f, 0f);
    }

    void SortFamilyRank(List<FamilyInfo> list)
    {
        // Sorts by HistoryContribution in descending order, so 500 comes before 300. Equal values
        // return 0, and List.Sort is not stable, so ties can end up in any order.
        list.Sort((c1, c2) =>
        {
            int result = 0;
            if (c1.HistoryContribution > c2.HistoryContribution)
            {
                result = -1;
            }
            else if (c1.HistoryContribution < c2.HistoryContribution)
            {
                result = 1;
            }            
            return result;
        });
    }
}
