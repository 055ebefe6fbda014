/*
 * Shows the honor battle ranking for one camp and loads more entries when dragging ends. Init
 * reads the starting camp from Param, and Select may override it from the tab name. Select then
 * requests the ranking, shows a wait indicator and hooks the rank panel's drag-finish event to
 * fetch further entries for the same camp. Refresh releases the wait and fills the player's own
 * row when the camp shown is theirs. It then reuses or creates one row per entry in the manager's
 * rank dictionary and hides leftover rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ListItem_HonorRankItem : ListItem_RankItem
{
    private int mCampType;
    private HonorBattleManager mManager;

    public override void Init()
    {
        mManager = Singleton<HonorBattleManager>.inst;
        // Param must be an integer string; int.Parse throws on anything else.
        mCampType = int.Parse(Param);
    }

    public override void Select(string parent, string child)
    {
        base.Select(parent, child);
        if (mManager == null)
            mManager = Singleton<HonorBattleManager>.inst;
        // HonorFreedom selects camp 1 and HonorRoyal camp 2. Other child names keep the camp from
        // Param or from an earlier selection.
        if (child == "HonorFreedom")
        {
            mCampType = 1;
        }
        else if (child == "HonorRoyal")
        {
            mCampType = 2;
        }
        mManager.SendRank(mCampType);
        UI.Wait(true);
        // Plain assignment replaces any handler set before, so only the most recently selected
        // item loads more entries on drag.
        UI.GetPanel<Panel_Ranks>().OnDragFinishEvent = RefreshRankList;
    }
    private void RefreshRankList()
    {
        mManager.GetRestRank(mCampType);
    }

    public override void Deselect()
    {
        base.Deselect();
    }

    public override void Refresh()
    {
        UI.ReleaseWait();
        // A rank of -1 hides the own row even when the camp matches the player's.
        if (mCampType == (int)PLAYER.campType && mManager.RankOwnInfo.Rank != -1)
        {
            bottom.gameObject.SetActive(true);
            mLabels["MyName"].text = mManager.RankOwnInfo.Name;
            mLabels["Rank"].text = mManager.RankOwnInfo.Rank.ToString();
            mLabels["Kill"].text = mManager.RankOwnInfo.KilledCnt.ToString();
            mLabels["Dead"].text = mManager.RankOwnInfo.DeadCnt.ToString();
            mLabels["Score"].text = mManager.RankOwnInfo.Scroe.ToString();
            mSprites["ArrowL"].enabled = true;
            mSprites["ArrowR"].enabled = true;
            myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
        }
        else
        {
            bottom.gameObject.SetActive(false);
        }

        int __count = grid.transform.childCount;
        Dictionary<string, HonorBattleManager.RankResInfo> _recList = mManager.RankList;
        int __index = 0;
        // Rows follow the dictionary's enumeration order; nothing here sorts them, so the
        // displayed order depends on how the manager fills RankList.
        foreach (string _key in _recList.Keys)
        {
            ListItem_HonorRankRes _rec = null;
            if (__index < __count)
                _rec = grid.transform.GetChild(__index).GetComponent<ListItem_HonorRankRes>();
            else
            {
                _rec = UI.CreateListItem<ListItem_HonorRankRes>(grid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
            }
            _rec.Init(_recList[_key]);
            _rec.gameObject.SetActive(true);
            __index++;
        }
        // Surplus rows from a longer earlier list are deactivated, not destroyed, so later
        // refreshes can reuse them.
        for (; __index < __count; __index++)
            grid.transform.GetChild(__index).gameObject.SetActive(false);


        DestroyImmediate(grid.transform.parent.parent.GetComponent<SpringPanel>());
        grid.Reposition();
        grid.transform.parent.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0.0f, 33.0f);
        grid.transform.parent.parent.localPosition = new Vector3(111.8f, -34.0f, 0.0f);
    }



}
