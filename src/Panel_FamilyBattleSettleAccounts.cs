/*
 * Shows the family battle result screen from the data in FamilyBattleManager.inst.Result: a win or
 * fail banner, both teams' names and scores, the player's own scores, and two reward grids.
 * OnAwake caches labels and sprites by object name and finds the rank and reward sub-panels.
 * OnOpen fills the text, starts a countdown coroutine, and builds the reward grids through
 * InitReward. The rank button switches between the rank panel, whose lists are filled on each
 * switch, and the reward panels. Both the end of the countdown and the Close button call
 * PLAYER.SendDungeonLeave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Panel_FamilyBattleSettleAccounts : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private GameObject root;

    /// <summary>
    /// Cached singleton; every Update method reads its Result when the panel opens or the rank
    /// panel is shown.
    /// </summary>
    FamilyBattleManager mManager;

    GameObject mRank;
    GameObject mFamilyReward;
    GameObject mScoreReward;

    /// <summary>
    /// True while the rank panel is showing; OnRankClick flips it on each click.
    /// </summary>
    bool isRankClick = false;
    /// <summary>
    /// Countdown start in seconds; TimerDown shows 15 down to 0, one second apart, so the leave
    /// request goes out about 16 seconds after opening.
    /// </summary>
    int StartTime = 15;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleSettleAccounts>(this);
        mLabels = UI.GetUIElement<UILabel>(base.transform);
        mSprites = UI.GetUIElement<UISprite>(base.transform);
        mRank = base.transform.Find("RankPanel").gameObject;
        mScoreReward = base.transform.Find("ChampionFamilyReward").gameObject;
        mFamilyReward = base.transform.Find("FamilyReward").gameObject;

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = new UIEventListener.VoidDelegate(OnLeaveClick);
        UIEventListener.Get(mSprites["Rank"].gameObject).onClick = this.OnRankClick;
        mManager = FamilyBattleManager.inst;
        // The rank panel starts hidden so the reward panels show first; OnRankClick is the only
        // code that shows it.
        mRank.gameObject.SetActive(false);
    }
    protected override void OnOpen()
    {
        mLabels["Close"].text = TEXT.LABEL("HaveRead");
        mLabels["MyBuffTotleScore"].text = TEXT.LABEL("MyBuffTotalScore");
        mLabels["Rank"].text = TEXT.LABEL("ShowRank");//查看排行
        UpdateWin();
        UpdateName();
        InitTimer();
        UpdateScoreReward();
        UpdateFamilyReward();
    }
    /// <summary>
    /// Sets the sprite name and toggles the "win" and "fail" children so that only the one matching
    /// IsWin is active.
    /// </summary>
    private void UpdateWin()
    {
        if (mManager.Result.IsWin)
        {
            mSprites["Victory"].spriteName = "win";
            mSprites["Victory"].transform.Find("win").gameObject.SetActive(true);
            mSprites["Victory"].transform.Find("fail").gameObject.SetActive(false);

        }
        else
        {
            mSprites["Victory"].spriteName = "fail";
            mSprites["Victory"].transform.Find("fail").gameObject.SetActive(true);
            mSprites["Victory"].transform.Find("win").gameObject.SetActive(false);

        }
    }
    private void UpdateRanks()
    {
        // All slots are blanked first so a list shorter than three leaves no names from an earlier
        // result; entries past the labels that exist would throw KeyNotFoundException from the
        // dictionary.
        mLabels["Name0"].text = string.Empty;
        mLabels["Name1"].text = string.Empty;
        mLabels["Name2"].text = string.Empty;
        mLabels["Score0"].text = string.Empty;
        mLabels["Score1"].text = string.Empty;
        mLabels["Score2"].text = string.Empty;
        mLabels["Score2"].text = string.Empty;

        mLabels["NameCollect0"].text = string.Empty;
        mLabels["NameCollect1"].text = string.Empty;
        mLabels["NameCollect2"].text = string.Empty;

        mLabels["CollectScore0"].text = string.Empty;
        mLabels["CollectScore1"].text = string.Empty;
        mLabels["CollectScore2"].text = string.Empty;

        for (int i = 0; i < mManager.Result.SourceRank.Count; i++)
        {
            FamilyBattleManager.BattleMemInfo info = mManager.Result.SourceRank[i];
            mLabels["Name" + i].text = info.Name;
            mLabels["Score" + i].text = info.Score.ToString();
        }

        for (int i = 0; i < mManager.Result.CollectRank.Count; i++)
        {
            FamilyBattleManager.BattleMemInfo info = mManager.Result.CollectRank[i];
            mLabels["NameCollect" + i].text = info.Name;
            mLabels["CollectScore" + i].text = info.Score.ToString();
        }
    }

    /// <summary>
    /// With no score rewards, the rank label is hidden and the no-reward text is shown in its
    /// place.
    /// </summary>
    private void UpdateScoreReward()
    {
        if (mManager.Result.ScoreReward.Count == 0)
        {
            mSprites["No"].spriteName = string.Empty;
            mLabels["ScoreRank"].gameObject.SetActive(false);
            mLabels["NotEnterRank"].gameObject.SetActive(true);
            mLabels["NotEnterRank"].text = TEXT.LABEL("FBNoSourceReward");
        }
        else
        {
            mLabels["ScoreRank"].gameObject.SetActive(true);
            mLabels["NotEnterRank"].gameObject.SetActive(false);

            // The player's rank is their 1-based position in SourceRank, matched by name; at index
            // 1 it is 2, giving the sprite "no.2". If the name is absent, rank stays -1 and both
            // fields are cleared.
            int rank = -1;
            for (int i = 0; i < mManager.Result.SourceRank.Count; i++)
            {
                Debug.Log("SourceRank name " + mManager.Result.SourceRank[i].Name);
                if (mManager.Result.SourceRank[i].Name == PLAYER.CurrentActorInfo.name)
                {
                    rank = i + 1;
                    break;
                }
            }

            if (rank > 0)
            {
                mSprites["No"].spriteName = "no." + rank;
                mLabels["ScoreRank"].text = PLAYER.CurrentActorInfo.name.ToString();
            }
            else
            {
                mSprites["No"].spriteName = string.Empty;
                mLabels["ScoreRank"].text = string.Empty;
            }
        }
    }

    private void UpdateFamilyReward()
    {
        // Score rewards are filled whether or not family rewards exist; an empty list clears the grid.
        InitReward(base.transform.Find("ChampionFamilyReward/Grid"), FamilyBattleManager.inst.Result.ScoreReward);
        if (mManager.Result.FamilyReward.Count == 0)
        {
            base.transform.Find("FamilyReward").gameObject.SetActive(false);
        }
        else
        {
            base.transform.Find("FamilyReward").gameObject.SetActive(true);

            // The reward heading depends on the stage and the outcome: in FinalProcess or
            // FinalCheck the winner gets FBFirReward and the loser FBSecReward; in any other state
            // they get FBSemiReward and FBAttendReward.
            if (mManager.myState == FamilyBattleManager.State.FinalProcess || mManager.myState == FamilyBattleManager.State.FinalCheck)
            {
                if (mManager.Result.IsWin)
                {
                    mLabels["MyTotleScore"].text = TEXT.LABEL("FBFirReward");//冠军的额外奖励：
                }
                else
                {
                    mLabels["MyTotleScore"].text = TEXT.LABEL("FBSecReward");//亚军的额外奖励：
                }

            }
            else
            {
                if (mManager.Result.IsWin)
                {
                    mLabels["MyTotleScore"].text = TEXT.LABEL("FBSemiReward");//四强的额外奖励：
                }
                else
                {
                    mLabels["MyTotleScore"].text = TEXT.LABEL("FBAttendReward");//参赛者的额外奖励：
                }
            }

            InitReward(base.transform.Find("FamilyReward/Grid"), FamilyBattleManager.inst.Result.FamilyReward);
        }
    }

    /// <summary>
    /// DestroyImmediate lowers childCount right away, which lets this loop end; Destroy is deferred
    /// to the end of the frame, so childCount would stay the same and the loop would not finish.
    /// </summary>
    void ClearGrid(Transform grid)
    {
        while (grid.transform.childCount > 0)
        {
            GameObject.DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }

    }

    /// <summary>
    /// Clears the grid, adds one list item per reward, then repositions the grid once. Each
    /// reward's numeric ID picks the item kind.
    /// </summary>
    void InitReward(Transform grid, List<PLAYER.RewardInfo> rewardList)
    {
        ClearGrid(grid);

        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);

            int id = 0;
            // "JOB" in an ID is replaced by the actor's JobItemId padded to two digits. For
            // example, JobItemId 3 gives "03", so "1JOB5" becomes "1035". The new ID is written
            // back into the list entry.
            if (rewardList[i].ID.Contains("JOB"))
            {
                string job = string.Empty;
                int d_jobId = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (d_jobId < 10)
                {
                    job = "0" + d_jobId;
                }
                else
                {
                    job = "" + d_jobId;
                }
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", job);
            }
            // int.Parse throws FormatException if the ID, after the replacement, is not a whole
            // number.
            id = int.Parse(rewardList[i].ID);

            // IDs below 1000 get the plain Init with a count. IDs strictly between 40000000 and
            // 50000000 are looked up in the "Pet" table. All other IDs are looked up in the "Card"
            // table.
            if (id < 1000)
            {
                item.Init(id, rewardList[i].Num.ToInt(), true);
            }
            else if (id > 40000000 && id < 50000000)
            {
                DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", id);
                Share.PetInfo pet = new Share.PetInfo(petData);

                item.Init(pet, 0);
                item.EnableDrag();
                // A pet reward with Num "0" or empty is shown, and stored back, as a count of 1.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                item.SetCount(rewardList[i].Num.ToInt());
            }
            else
            {
                DataProperty.Data cardData = DataProperty.DataListManager.inst.GetData("Card", id);
                Share.CardInfo card = new Share.CardInfo(cardData);
                item.Init(card);
                item.EnableDrag();
                item.SetCount(rewardList[i].Num.ToInt());
            }
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Fills the team names and totals and the player's own score and collect values from Result.
    /// </summary>
    void UpdateName()
    {
        mLabels["Team0TotleScore1"].text = mManager.Result.FName1;
        mLabels["Team1TotleScore1"].text = mManager.Result.FName2;

        mLabels["Team0TotleScore2"].text = TEXT.LABEL("FamilyBattleTeamScore");
        mLabels["Team1TotleScore2"].text = TEXT.LABEL("FamilyBattleTeamScore");

        mLabels["Team0TotleScoreValue"].text = mManager.Result.Score1.ToString();
        mLabels["Team1TotleScoreValue"].text = mManager.Result.Score2.ToString();

        mLabels["MyTotleScoreValue"].text = mManager.Result.OwnScore.ToString();
        mLabels["MyBuffTotleScoreValue"].text = mManager.Result.OwnCollect.ToString();
        mLabels["MyTotleScore1"].text = TEXT.LABEL("MyTotalScore");//我的总积分
        mLabels["MyTotleScore2"].text = TEXT.LABEL("FamilyBattleResTitle3") + ":";
    }
    void InitTimer()
    {
        mLabels["CountDown"].text = TEXT.LABEL("BackTimer");
        mLabels["CountDownValue"].text = StartTime.ToString();
        StartCoroutine(TimerDown(StartTime));
    }
    void UpdateTimer(int time)
    {
        mLabels["CountDownValue"].text = time + "";
    }
    /// <summary>
    /// Each pass shows the current count, then waits one second. After the pass that shows 0, count
    /// drops to -1, the loop ends and the leave request is sent.
    /// </summary>
    IEnumerator TimerDown(int count)
    {
        while (count >= 0)
        {
            UpdateTimer(count);
            count--;
            yield return new WaitForSeconds(1f);
        }
        PLAYER.SendDungeonLeave();
    }
    /// <summary>
    /// Showing ranks hides both reward panels and refills the rank lists each time. Going back
    /// always shows the score reward panel again.
    /// </summary>
    void OnRankClick(GameObject go)
    {
        isRankClick = !isRankClick;
        if (isRankClick)
        {
            mLabels["Rank"].text = TEXT.LABEL("BackReward");//返回奖励
            mRank.SetActive(true);
            mFamilyReward.SetActive(false);
            mScoreReward.SetActive(false);
            UpdateRanks();
        }
        else
        {
            mLabels["Rank"].text = TEXT.LABEL("ShowRank");//查看排行
            mRank.SetActive(false);
            mScoreReward.SetActive(true);
            // Family rewards reappear only when they exist, as UpdateFamilyReward decided.
            if (mManager.Result.FamilyReward.Count > 0)
            {
                mFamilyReward.SetActive(true);
            }
        }
    }
   /// <summary>
   /// Leaves at once, without waiting for the countdown.
   /// </summary>
   void OnLeaveClick(GameObject go)
    {
        PLAYER.SendDungeonLeave();
    }
}
