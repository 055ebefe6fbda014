/*
 * Shows a weekly family ranking for one of two camp tabs. Select maps the chosen tab to a rank
 * type, clears the grid and asks the family battle manager for that ranking while a wait indicator
 * shows. Refresh releases that wait and fills the bottom bar with the player's own entry when the
 * player's camp matches the requested rank type. It then sorts the manager's family list by weekly
 * contribution and reuses or creates one row per family, hides leftover rows and resets the scroll
 * panel to a fixed offset.
 */
using UnityEngine;
using Util;
using System;
using System.Collections.Generic;
using System.Linq;


public class ListItem_FamilyWeekRankItem : ListItem_RankItem
{
    private FamilyBattleManager mManager;
    private UIGrid mGrid;

    public override void Init()
    {
       
    }

    /// <summary>
    /// Caches the manager singleton and this item's Grid component on first use. Refresh reads
    /// both, so Select must have run before it.
    /// </summary>
    private void UpdateInit()
    {
        if (null == mManager) mManager = FamilyBattleManager.inst;
        if (mGrid == null) mGrid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public override void Select(string parent, string child)
    {
        UI.Wait(true);
        UpdateInit();
        base.Select(parent, child);
        if (mManager == null)
            mManager = FamilyBattleManager.inst;
        // Only the two weekly tabs send a request: WeekFreedom maps to rank type 3 and WeekRoyal
        // to 4. Any other child name leaves the grid and the manager untouched.
        if (child == "WeekFreedom" || child == "WeekRoyal")
        {
            int _RankType = 3;
            if (child == "WeekFreedom")
                _RankType = 3;
            else if (child == "WeekRoyal")
                _RankType = 4;
            // Old rows are removed before the request, so stale entries never show while waiting;
            // Refresh then finds no children and creates every row.
            ClearGrid();
            mManager.SendWeekRank(_RankType);
        }
    }

    public override void Deselect()
    {
        base.Deselect();
    }

    private void ClearGrid()
    {
        // DestroyImmediate matters here because the loop re-reads childCount. Unity's deferred
        // Destroy would leave the child attached until the frame ends, so the count would never
        // drop.
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
    }


    private System.Collections.IEnumerator DelayResetScrollView(UIGrid grid, Vector2 vec2, Vector3 vec3)
    {
        yield return new WaitForSeconds(0.2f);
        grid.transform.parent.parent.parent.GetComponent<UIPanel>().clipOffset = vec2;
        grid.transform.parent.parent.parent.localPosition = vec3;
    }

    public override void Refresh()
    {
        UI.ReleaseWait();
        // The own-entry bar shows only when the requested rank type belongs to the player's camp.
        // For example, a Royal player viewing type 3 sees no bar.
        if ((PLAYER.campType == CampType.CampType_Freedom && mManager.RankType == 3) ||
             (PLAYER.campType == CampType.CampType_Royal && mManager.RankType == 4))
        {
            bottom.gameObject.SetActive(true);
            mLabels["MyName"].text = mManager.RankOwnInfo.Name;
            mSprites["ArrowL"].enabled = true;
            mSprites["ArrowR"].enabled = true;
            myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
            mLabels["Rank"].text = mManager.RankOwnInfo.Rank.ToString();
            mLabels["Level"].text = "Lv" + mManager.RankOwnInfo.Level;
            mLabels["HisContribution"].text = string.Format(TEXT.LABEL("WeekCollection"), mManager.RankOwnInfo.WeekContribute.ToString());
        }
        else
        {
            bottom.gameObject.SetActive(false);
        }

        // Existing rows are reused by index. With 5 children and 3 families, rows 0-2 are reused
        // and activated, and rows 3-4 are hidden.
        int __count = grid.transform.childCount;
        List<FamilyInfo> _fam_list = mManager.RankList;
        //排序
        SortFamilyRank(_fam_list);
        int __index = 0;
        for (; __index < _fam_list.Count; __index++)
        {
            ListItem_FamilyWeekRankRes _rec = null;
            if (__index < __count)
                _rec = grid.transform.GetChild(__index).GetComponent<ListItem_FamilyWeekRankRes>();
            else
                _rec = UI.CreateListItem<ListItem_FamilyWeekRankRes>(grid.transform, Vector3.zero);
            _rec.gameObject.SetActive(true);
        }
        for (; __index < __count; __index++)
            grid.transform.GetChild(__index).gameObject.SetActive(false);

        // A second pass fills data only after every row exists, reading children by the same index
        // as the loop above.
        __index = 0;
        for (; __index < _fam_list.Count; __index++)
        {
            ListItem_FamilyWeekRankRes _rec = grid.transform.GetChild(__index).GetComponent<ListItem_FamilyWeekRankRes>();
            _rec.Init(_fam_list[__index], __index);
        }
        // Removing any SpringPanel stops a running scroll animation from overriding the fixed clip
        // offset and position set below.
        DestroyImmediate(grid.transform.parent.parent.GetComponent<SpringPanel>());
        mGrid.Reposition();
        grid.transform.parent.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0.0f, 33.0f);
        grid.transform.parent.parent.localPosition = new Vector3(111.8f, -34.0f, 0.0f);
    }

    private void SortFamilyRank(List<FamilyInfo> list)
    {
        // Sorts the manager's own list in place, in descending order of WeekContribute. List.Sort
        // is not stable, so families with equal contribution have no fixed order.
        list.Sort((c1, c2) =>
            {
                if (c1.WeekContribute > c2.WeekContribute) return -1;
                if (c1.WeekContribute < c2.WeekContribute) return 1;
                return 0;
            });
	}

}
