/*
 * Family victory result panel: Init fills the experience and gold labels and rebuilds the reward
 * grid, and opening the panel starts a countdown that ends by closing it. Closing, whether from
 * the close sprite or the countdown, calls OnFinish and then hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_FamilyVictory : IPanel
{
    Dictionary<string, UILabel> mLabels;
    UIGrid mGrid;

    public delegate void FinishEvent();
    public FinishEvent OnFinish;

    /// <summary>
    /// The countdown's start value, shown on the "Time" label down to 0 with one step after each
    /// interval longer than one second.
    /// </summary>
    public int waitSeconds = 15;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyVictory>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);

        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseBtnClick;

        mGrid = transform.FindChild("Grid").GetComponent<UIGrid>();
    }

    // Use this for initialization
    public void Init(List<PLAYER.RewardInfo> list1, int exp, int gold)
    {
        UILabel exp1 = transform.Find("Sprite_Exp/Label_ExpValue").GetComponent<UILabel>();
        UILabel gold1 = transform.Find("Sprite_Exp/Label_GoldValue").GetComponent<UILabel>();
        exp1.text = exp.ToString();
        gold1.text = gold.ToString();

        InitReward(list1, mGrid.transform);
    }

    protected override void OnOpen()
    {
        StartCoroutine(DoTimer());
    }
    IEnumerator DoTimer()
    {
        float lastTime = Time.time;
        int cnt = waitSeconds;
        // With waitSeconds at 15 the label shows 15 through 0, sixteen updates, and the loop exits
        // once cnt reaches -1, so the panel closes after more than 16 seconds.
        while (cnt >= 0)
        {
            if( Time.time - lastTime > 1)
            {
                mLabels["Time"].text = cnt.ToString();
                lastTime = Time.time;
                cnt--;
            }
            yield return new WaitForEndOfFrame();
        }

        OnCloseBtnClick(null);
    }

    /// <summary>
    /// Clears the grid, then adds one list item per reward, so calling Init again replaces the
    /// earlier rewards.
    /// </summary>
    void InitReward(List<PLAYER.RewardInfo> rewardList, Transform grid)
    {
        ClearGrid(grid);
        for (int i = 0; i < rewardList.Count; ++i)
        {
            ListItem_ItemNew newInfo = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);

            int type = 0;


            // A reward ID containing "JOB" gets the current job's JobItemId spliced in,
            // zero-padded to two digits (7 becomes "07"), and the entry in the caller's list is
            // overwritten.
            if (rewardList[i].ID.Contains("JOB"))
            {
                string tempstring = string.Empty;
                int tempid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");

                if (tempid < 10)
                {
                    tempstring = "0"+tempid;
                }
                else
                {
                    tempstring = tempid.ToString();
                }

                rewardList[i].ID=rewardList[i].ID.Replace("JOB",tempstring );
            }

            type = int.Parse(rewardList[i].ID);


            // IDs below 1000 are plain items; IDs strictly between 40000000 and 50000000 come from
            // the "Pet" table; all others are looked up in "Card".
            if (type < 1000)
                newInfo.Init(type, ZALVEROUtil.ToInt(rewardList[i].Num));
            else if (type > 40000000 && type < 50000000)//펫아이디
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Pet", type);

                Share.PetInfo petInfo = new Share.PetInfo(data);
                newInfo.Init(petInfo);
                newInfo.EnableDrag();
                // An empty or "0" pet count is written back to the list as "1" before it is shown.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                newInfo.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));

                newInfo.setEff(true, "UI_Overstory");
            }
            else
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Card", type);
                Share.CardInfo equipItem = new Share.CardInfo(data);
                newInfo.Init(equipItem, false, false, true);


                newInfo.EnableDrag();
                newInfo.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));

                if (equipItem.Type == 4 || equipItem.Quality > 5)//보석.초월무기공용방어구그리고 퀄리티제한
                {
                    newInfo.setEff(false, "UI_Overstory");
                }
            }
        }


        grid.GetComponent<UIGrid>().Reposition();
    }
    void ClearGrid(Transform grid)
    {
        // DestroyImmediate removes the child at once, so childCount falls on each pass; Destroy
        // waits until the end of the frame and would keep this loop from finishing.
        while (grid.childCount > 0)
        {
            DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }
    void OnCloseBtnClick(GameObject go)
    {
        // OnFinish runs before the panel hides, including when the countdown closes it.
        if (OnFinish != null)
        {
            OnFinish();
        }
        SetVisible( false );
    }
}
