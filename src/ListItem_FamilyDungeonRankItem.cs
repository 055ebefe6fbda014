/*
 * Drives the family dungeon tab of the ranking panel, switching among three boards: fastest
 * clears, single-player damage and family total damage. Select stores a mode of 1, 2 or 3 from the
 * child tab name, raises the wait indicator and asks FamilyDungeonManager for that board's data.
 * Refresh then releases the wait, fills the bottom own-record strip for modes 2 and 3, and calls
 * ChangeGrid to populate the matching grid. ChangeGrid reuses row objects by child index, creates
 * more when needed, and then sets the scroll panel's clip offset and position to fixed values for
 * each board.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 5인 빠른 클리어, 개인 최고 데미지, 종족 탑데미지
/// </summary>
public class ListItem_FamilyDungeonRankItem : ListItem_RankItem
{
    FamilyDungeonManager mManager;
    /// <summary>
    /// The three grids are found by the fixed child paths FastPass/Grid, SingleDamage/Grid and
    /// FamilyDamage/Grid.
    /// </summary>
    UIGrid mFastPassGrid;
    UIGrid mSingleDamageGrid;
    UIGrid mFamilyDamageGrid;
    /// <summary>
    /// 1 is fast pass, 2 is single damage and 3 is family damage. Before any Select it stays 0, so
    /// Refresh hides the bottom strip and ChangeGrid shows no grid.
    /// </summary>
    int mMode;

    /// <summary>
    /// Left empty; the references are resolved later by UpdateInit when Select runs.
    /// </summary>
    public override void Init()
    {
        
    }

    void UpdateInit()
    {
        // Each reference is resolved only while it is null, so later Selects skip the lookups.
        if (mManager == null)
            mManager = FamilyDungeonManager.Inst;
        if (mFastPassGrid == null)
            mFastPassGrid = transform.Find("FastPass/Grid").GetComponent<UIGrid>();
        if (mSingleDamageGrid == null)
            mSingleDamageGrid = transform.Find("SingleDamage/Grid").GetComponent<UIGrid>();
        if (mFamilyDamageGrid == null)
            mFamilyDamageGrid = transform.Find("FamilyDamage/Grid").GetComponent<UIGrid>();
    }

    public override void Select(string parent, string child)
    {
        // The wait indicator goes up before the request is sent and is released at the top of
        // Refresh.
        UI.Wait(true);
        UpdateInit();
        base.Select(parent, child);
        if (mManager == null)
            mManager = FamilyDungeonManager.Inst;
        // An unrecognized child name leaves mMode unchanged and sends no request.
        if (child == "FastPass")
        {
            mMode = 1;
            mManager.RequestFastPassHistory();
        }
        else if (child == "SingleDamage")
        {
            mMode = 2;
            mManager.RequestSingleDamageHistory();
        }
        else if (child == "FamilyDamage")
        {
            mMode = 3;
            mManager.RequestFamilyDamageRank();
        }

        // Drag-finish on the ranks panel is hooked to RereshRankList, which requests the family
        // damage history whatever mode is active.
        UI.GetPanel<Panel_Ranks>().OnDragFinishEvent = RereshRankList;
    }

    void RereshRankList()
    {
        mManager.RequestFamilyDamageHistory();
    }

    public override void Deselect()
    {
        base.Deselect();
    }

    void ChangeGrid(int index)
    {
        // All three grids are hidden first so only the chosen board stays visible. An index
        // outside 1 to 3 leaves all of them hidden.
        mFastPassGrid.gameObject.SetActive(false);
        mSingleDamageGrid.gameObject.SetActive(false);
        mFamilyDamageGrid.gameObject.SetActive(false);

        UIGrid grid = null;
        if (index == 1)
        {
            mFastPassGrid.gameObject.SetActive(true);
            grid = mFastPassGrid;

            int itemCount = grid.transform.childCount;
            // Exactly six rows are filled, so PassedFamily must hold at least six entries or the
            // indexing throws.
            for (int i = 0; i < 6; i++)
            {
                ListItem_FamilyDungeonFastRankRes item = null;
                // Existing children are reused by position. A new row is created from the
                // UI/ListItem/Rank/ prefab folder only when the grid has fewer children than the
                // current index.
                if (i < itemCount)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_FamilyDungeonFastRankRes>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_FamilyDungeonFastRankRes>(grid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
                }
                item.gameObject.SetActive(true);
                item.Init(mManager.PassedFamily[i]);
            }
            grid.Reposition();

            // The SpringPanel two levels up is destroyed so it no longer drives the panel's
            // position. Then the UIPanel three levels up gets fixed values, which assumes the grid
            // sits at exactly that depth.
            DestroyImmediate(grid.transform.parent.parent.GetComponent<SpringPanel>());
            // Each board pairs a clip offset y with a position y of roughly the opposite sign: -63
            // with 62 here, 33 with -34 for single damage, and -26 with 25 for family damage.
            grid.transform.parent.parent.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0, -63);
            grid.transform.parent.parent.parent.localPosition = new Vector3(111.8f, 62f, 0f);
        }
        else if (index == 2)
        {
            mSingleDamageGrid.gameObject.SetActive(true);
            grid = mSingleDamageGrid;

            int itemCount = grid.transform.childCount;
            // Ten rows are filled, so SingleDamage must hold at least ten entries.
            for (int i = 0; i < 10; i++)
            {
                ListItem_FamilyDungeonSingleRankRes item = null;
                if (i < itemCount)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_FamilyDungeonSingleRankRes>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_FamilyDungeonSingleRankRes>(grid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
                }
                item.gameObject.SetActive(true);
                item.Init(mManager.SingleDamage[i]);
            }
            grid.Reposition();

            DestroyImmediate(grid.transform.parent.parent.GetComponent<SpringPanel>());
            grid.transform.parent.parent.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0, 33);
            grid.transform.parent.parent.parent.localPosition = new Vector3(111.8f, -34f, 0f);
        }
        else if (index == 3)
        {
            mFamilyDamageGrid.gameObject.SetActive(true);
            grid = mFamilyDamageGrid;

            int itemCount = grid.transform.childCount;
            int index2 = 0;
            // Rows follow the enumeration order of the TotalDamage dictionary, with no sort by
            // rank. index2 counts the rows filled so far.
            foreach(int key in mManager.TotalDamage.Keys)
            {
                FamilyDungeonManager.DamageInfo info = mManager.TotalDamage[key];
                ListItem_FamilyDungeonTotalRankRes item = null;
                if (index2 < itemCount)
                {
                    item = grid.transform.GetChild(index2).GetComponent<ListItem_FamilyDungeonTotalRankRes>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_FamilyDungeonTotalRankRes>(grid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
                }
                item.gameObject.SetActive(true);
                item.Init(info);
                ++index2;
            }
            // Rows past the dictionary's size are hidden, so a shorter result does not leave stale
            // entries visible.
            for (; index2 < itemCount; ++index2)
                grid.transform.GetChild(index2).gameObject.SetActive(false);

            grid.Reposition();

            DestroyImmediate(grid.transform.parent.parent.GetComponent<SpringPanel>());
            grid.transform.parent.parent.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0, -26);
            grid.transform.parent.parent.parent.localPosition = new Vector3(111.8f, 25f, 0f);            
        }
    }

    IEnumerator DelayResetScrollView(UIGrid grid, Vector2 vec2, Vector3 vec3)
    {
        yield return new WaitForSeconds(0.2f);
        grid.transform.parent.parent.parent.GetComponent<UIPanel>().clipOffset = vec2;
        grid.transform.parent.parent.parent.localPosition = vec3;
    }

    public override void Refresh()
    {
        UI.ReleaseWait();
        // Modes 2 and 3 fill the bottom strip with the player's own record; every other mode hides
        // it.
        if (mMode == 2)
        {
            bottom.gameObject.SetActive(true);
            mLabels["MyName"].text = PLAYER.CurrentActorInfo.name;
            // A single-damage rank above 10 is shown as out of ranking. For example, Rank 11 shows
            // the JJCRankBeyond text and Rank 4 shows "4".
            if (mManager.MSingleHis.Rank <= 10)
            {
                mLabels["Desc"].text = TEXT.LABEL("ArenaMyRank") + mManager.MSingleHis.Rank;
            }
            else
            {
                mLabels["Desc"].text = TEXT.LABEL("ArenaMyRank") + TEXT.LABEL("JJCRankBeyond");
            }
            mLabels["History"].text = string.Format(TEXT.LABEL("FamilylDungeonMSingle"), mManager.MSingleHis.Damage);
            myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
        }
        else if (mMode == 3)
        {
            bottom.gameObject.SetActive(true);
            mLabels["MyName"].text = PLAYER.CurrentActorInfo.name;
            // The family board marks "not ranked" with -1 instead of using a threshold.
            if (mManager.MFamilyHis.Rank == -1)
            {
                mLabels["Desc"].text = TEXT.LABEL("ArenaMyRank") + TEXT.LABEL("JJCRankBeyond");
            }
            else
            {
                mLabels["Desc"].text = TEXT.LABEL("ArenaMyRank") + mManager.MFamilyHis.Rank;
            }
            mLabels["History"].text = string.Format(TEXT.LABEL("FamilylDungeonMTotal"), mManager.MFamilyHis.Damage);
            myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
            
        }
        else
        {
            bottom.gameObject.SetActive(false);
        }
        // This runs for every mode, after the bottom strip has been set.
        ChangeGrid(mMode);
    }
}
