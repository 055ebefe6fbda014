/*
 * Shows received rewards in three sections, each with its own grid and text label. Init clears
 * every grid on each call and fills it from the matching list through InitReward. An empty list
 * leaves the grid empty and enables the section's text label instead, while a non-empty list
 * disables it. InitReward turns each reward into an item icon, choosing the plain item, pet or
 * card form by ID range.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Share;

public class Panel_FamilyDungeonRewardReceive : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyDungeonRewardReceive>(this);
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseBtnClick;
    }

    public void Init(List<PLAYER.RewardInfo> list1, List<PLAYER.RewardInfo> list2, List<PLAYER.RewardInfo> list3)
    {
        // The labels are looked up on each Init and are shown only when their section has no
        // rewards.
        UILabel harf1 = transform.Find("Sprite_Item1/Label_Text1").GetComponent<UILabel>();
        UILabel harf2 = transform.Find("Sprite_Item2/Label_Text2").GetComponent<UILabel>();
        UILabel harf3 = transform.Find("Sprite_Item3/Label_Text3").GetComponent<UILabel>();
        
        if (list1.Count > 0)
        {
            harf1.enabled = false;
            ClearGrid(transform.Find("Sprite_Item1/Grid1"));
            InitReward(list1, transform.Find("Sprite_Item1/Grid1"));
        }
        else
        {
            harf1.enabled = true;
            ClearGrid(transform.Find("Sprite_Item1/Grid1"));
        }

        if (list2.Count > 0)
        {
            harf2.enabled = false;
            ClearGrid(transform.Find("Sprite_Item2/Grid2"));
            InitReward(list2, transform.Find("Sprite_Item2/Grid2"));
        }
        else
        {
            harf2.enabled = true;
            ClearGrid(transform.Find("Sprite_Item2/Grid2"));
        }

        if (list3.Count > 0)
        {
            harf3.enabled = false;
            ClearGrid(transform.Find("Sprite_Item3/Grid3"));
            InitReward(list3, transform.Find("Sprite_Item3/Grid3"));
        }
        else
        {
            harf3.enabled = true;
            ClearGrid(transform.Find("Sprite_Item3/Grid3"));
        }
    }

    /// <summary>
    /// Appends one icon per reward, so the caller clears the grid first. An ID containing JOB has
    /// it replaced by the job item ID padded to two digits: 12 stays "12" and 3 becomes "03". The
    /// replaced ID is stored back into the list entry. IDs below 1000 use the plain item form with
    /// the count, IDs above 40000000 and below 50000000 are pets, and all others are cards.
    /// </summary>
    private void InitReward(List<PLAYER.RewardInfo> rewardList, Transform grid)
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew ii = UI.CreateListItem<ListItem_ItemNew>(grid);

            int ID = 0;
            if (rewardList[i].ID.Contains("JOB"))
            {
                string tmpStr = string.Empty;
                int jid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (jid < 10)
                    tmpStr = "0" + jid;
                else
                    tmpStr = jid.ToString();
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", tmpStr);
            }
            // Throws when the ID is not a whole number after the JOB replacement.
            ID = int.Parse(rewardList[i].ID);
            if (ID < 1000)
            {
                ii.Init(ID, ZALVEROUtil.ToInt(rewardList[i].Num));
            }
            else if (ID > 40000000 && ID <50000000)
            {
                    DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Pet", ID);

                PetInfo info = new PetInfo(data);
                ii.Init(info, 0);
                ii.EnableDrag();
                // A pet with no count or a count of "0" is shown and stored as 1.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                ii.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                ii.setEff(true);
            }
            else
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Card", ID);

                CardInfo info = new CardInfo(data);
                ii.Init(info);
                ii.EnableDrag();
                ii.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                // Only cards of type 4 or quality above 5 call setEff(false).
                if (info.Type == 4 || info.Quality > 5)
                {
                    ii.setEff(false);
                }
            }
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void ClearGrid(Transform grid)
    {
        // Child 0 is destroyed each pass until none remain, since DestroyImmediate detaches it at
        // once.
        while (grid.childCount > 0)
        {
            GameObject.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }

    void OnCloseBtnClick(GameObject go)
    {
        // Closing only hides the panel; the grids keep their icons until the next Init.
        SetVisible(false);
    }
}
