using UnityEngine;
using System.Collections.Generic;
using DataProperty;

using System.Text;
/// <summary>
/// Entry panel for the family battle: it shows the four-family bracket, the two finalists and the
/// champion, and one action button whose look and handler follow FamilyBattleManager's current
/// state. OnOpen fills the fixed texts, OnInvalidate redraws the bracket and then calls
/// UpdateBtnState, and OnUpdate watches for state changes between refreshes.
/// </summary>
public class Panel_FamilyBattleEntry : IPanel
{
    /// <summary>
    /// Filled once by UI.GetUIElement and keyed by child object name; every lookup below uses a
    /// fixed key such as "Family1" or "Arrow3", so a renamed child in the scene makes the
    /// Dictionary indexer throw KeyNotFoundException.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    GameObject detailPanel;

    /// <summary>
    /// These sprite names also act as state markers: OnUpdate compares the Entry sprite's current
    /// name with StartBtnName to tell whether the start button is showing.
    /// </summary>
    string   StartBtnName = "StartBtn";
    string   GrayStartBtn = "GrayStartBtn";
    string   GrayViewFigthingBtn = "GrayViewFightingBtn";

    string   GreenBtnName1 = "greBtn";
    string   YellowBtnName = "YelBtn";

    string   ViewFighting = "viewFighting";
    string   GreenArrowName = "greenArrow";

    /// <summary>
    /// Assigned as the sprite name of LeftSecond and RightSecond on every refresh.
    /// </summary>
    string   ComeBG = "1";

    private FamilyBattleManager mManager;

    /// <summary>
    /// IsUpdateStartBtn is cleared in OnOpen and set by OnUpdate, so UpdateFamilyBattleEntry is
    /// requested at most once per opening. IsUpdateChoiceBtn is set the first time OnUpdate hides
    /// the Option button.
    /// </summary>
    private bool IsUpdateStartBtn;
    private bool IsUpdateChoiceBtn;

    /// <summary>
    /// oldwinner is hidden on every open; winnerFlag flips on each Champion click and decides
    /// whether that click shows or hides the list.
    /// </summary>
    private Transform oldwinner;
    private bool winnerFlag = false;
   
 
	/// <summary>
	/// Registers the panel with UI, caches its labels and sprites, and wires the click handlers.
	/// RewardPreview and GetReward handlers are added with +=, the others replace any handler with
	/// =.
	/// </summary>
	protected override void OnAwake(){
		
		UI.AddPanel<Panel_FamilyBattleEntry>( this );
		
		
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        // Transform.Find returns null for a missing child, so a scene without DetailPanel fails
        // here on the .gameObject access.
        detailPanel = transform.Find("DetailPanel").gameObject;
        oldwinner = transform.Find("OldWinner");

        UIEventListener.Get(mSprites["Info"].gameObject).onClick = OnInfoClick;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseHelp;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(mSprites["RewardPreview"].gameObject).onClick += OnRewardPreviewClick;
        UIEventListener.Get(mSprites["GetReward"].gameObject).onClick += OnGetRewardClick;
        UIEventListener.Get(mSprites["Champion"].gameObject).onClick = OnChampionClick;
        UIEventListener.Get(mSprites["Rank"].gameObject).onClick = OnRankClick;
        detailPanel.SetActive(false);

        // Cached manager; the rest of the class uses both mManager and FamilyBattleManager.inst,
        // which refer to the same object as long as inst is not replaced.
        mManager = FamilyBattleManager.inst;


        
    }


    /// <summary>
    /// Sets the static texts and resets per-opening state, then delegates everything that depends
    /// on battle data to OnInvalidate.
    /// </summary>
    protected override void OnOpen()
    {       
        mLabels["Title"].text = TEXT.LABEL("FamilyBattleTitle");
        mLabels["TitleLeft"].text = TEXT.LABEL("FamilyBattle1");

        mLabels["Rank"].text = TEXT.LABEL("FamilyBattleRank");

        mLabels["OW0"].text = TEXT.LABEL("OldWinner0");
        mLabels["OW1"].text = TEXT.LABEL("OldWinner1");
        mLabels["OW2"].text = TEXT.LABEL("OldWinner2");

        mLabels["FamilyName1"].text = TEXT.LABEL("RoyalNo1");
        mLabels["FamilyName2"].text = TEXT.LABEL("FreedomNo1");
        mLabels["FamilyName3"].text = TEXT.LABEL("FreedomNo2");
        mLabels["FamilyName4"].text = TEXT.LABEL("RoyalNo2");

        mLabels["Description"].text = TEXT.LABEL("FamilyBattleDesc");
        mLabels["RewardPreview"].text = TEXT.LABEL("RewardPreview");
        mLabels["GetReward"].text = TEXT.LABEL("AbtainReward");

        IsUpdateStartBtn = false;
        oldwinner.gameObject.SetActive(false);
        OnInvalidate();
    }

    /// <summary>
    /// Redraws the bracket in two passes: first every line, arrow and finalist label is reset to a
    /// default, then the branch for the current state overrides parts of it. A state outside the
    /// three branches keeps the defaults.
    /// </summary>
    protected override void OnInvalidate()
    {
        // familyDic keys 1 and 2 each hold up to two families. Key 1 index 1 goes to Family2 and
        // index 0 to Family3; key 2 index 0 goes to Family1 and index 1 to Family4. A missing key,
        // short list or empty name shows a placeholder, e.g. if familyDic[1] has one entry,
        // Family3 shows its name and Family2 shows FamilyBattleName1.
        mLabels["Family2"].text = FamilyBattleManager.inst.familyDic.ContainsKey(1) && FamilyBattleManager.inst.familyDic[1].Count > 1 && !string.IsNullOrEmpty(FamilyBattleManager.inst.familyDic[1][1].Name) ? FamilyBattleManager.inst.familyDic[1][1].Name : TEXT.LABEL("FamilyBattleName1");
        mLabels["Family3"].text = FamilyBattleManager.inst.familyDic.ContainsKey(1) && FamilyBattleManager.inst.familyDic[1].Count > 0 && !string.IsNullOrEmpty(FamilyBattleManager.inst.familyDic[1][0].Name) ? FamilyBattleManager.inst.familyDic[1][0].Name : TEXT.LABEL("FamilyBattleName2");
        mLabels["Family1"].text = FamilyBattleManager.inst.familyDic.ContainsKey(2) && FamilyBattleManager.inst.familyDic[2].Count > 0 && !string.IsNullOrEmpty(FamilyBattleManager.inst.familyDic[2][0].Name) ? FamilyBattleManager.inst.familyDic[2][0].Name : TEXT.LABEL("FamilyBattleName1");
        mLabels["Family4"].text = FamilyBattleManager.inst.familyDic.ContainsKey(2) && FamilyBattleManager.inst.familyDic[2].Count > 1 && !string.IsNullOrEmpty(FamilyBattleManager.inst.familyDic[2][1].Name) ? FamilyBattleManager.inst.familyDic[2][1].Name : TEXT.LABEL("FamilyBattleName2");

        // Default: no loser lines and no yellow highlights are shown.
        mSprites["Line1"].enabled = false;
        mSprites["Line2"].enabled = false;
        mSprites["Line3"].enabled = false;
        mSprites["Line4"].enabled = false;
        mSprites["Line5"].enabled = false;
        mSprites["Line6"].enabled = false;

        mSprites["Yellow1"].enabled = false;
        mSprites["Yellow2"].enabled = false;

        mSprites["Arrow1"].spriteName = mSprites["Arrow2"].spriteName = "greenLine";
        mSprites["Arrow3"].spriteName = mSprites["Arrow4"].spriteName = "greenLine";
        mSprites["LeftArrow"].spriteName = mSprites["RightArrow"].spriteName = "greenArrow";

        mLabels["PFamilyL"].text = TEXT.LABEL("PromotionFamily");
        mLabels["PFamilyR"].text = TEXT.LABEL("PromotionFamily");

        mLabels["ChampionFamily"].text = mLabels["Description1"].text = string.Empty;
        mSprites["LeftSecond"].spriteName = ComeBG;
        mSprites["RightSecond"].spriteName = ComeBG;

        // Semifinal states only change the finalist texts; the sprite names set here are the same
        // values already set above.
        if (FamilyBattleManager.inst.myState == FamilyBattleManager.State.SemiPrepare ||
            FamilyBattleManager.inst.myState == FamilyBattleManager.State.SemiEnter ||
            FamilyBattleManager.inst.myState == FamilyBattleManager.State.SemiProcess)
        {            
            mLabels["PFamilyL"].text = TEXT.LABEL("PromotionFamily1");
            mLabels["PFamilyR"].text = TEXT.LABEL("PromotionFamily1");
            mSprites["LeftSecond"].spriteName = ComeBG;
            mSprites["RightSecond"].spriteName = ComeBG;
            mSprites["LeftArrow"].spriteName = GreenArrowName;
            mSprites["RightArrow"].spriteName = GreenArrowName;
        }
        else if (FamilyBattleManager.inst.myState == FamilyBattleManager.State.FinalPrepare||
                 FamilyBattleManager.inst.myState == FamilyBattleManager.State.FinalEnter||
                 FamilyBattleManager.inst.myState == FamilyBattleManager.State.FinalProcess)
        {
            // For each bracket slot 1 to 4, the family name shown in that slot is matched against
            // winnerList. A match gets a yellow line at depth 6, drawn above the depth 5 green
            // lines; no match shows that slot's loser line. E.g. winners shown in Family1 and
            // Family4 light Arrow1 and Arrow4 yellow and enable Line2 and Line3.
            for (int i = 1; i < 5; ++i)
            {
                // Stays -1 only when no winner's name equals the slot's label text; the matching
                // relies on displayed text, so placeholder names take part in the comparison too.
                int index = -1;
                foreach (var item in FamilyBattleManager.inst.winnerList)
                {
                    if (item.Value == mLabels["Family" + i].text)
                    {
                        index = i;
                        mSprites["Line" + i].enabled = false;
                        mSprites["Arrow" + i].spriteName = "yellowLine";
                        mSprites["Arrow" + i].depth = 6;
                    }
                }
               
                if (index == -1)
                {
                    mSprites["Line" + i].enabled = true;
                    mSprites["Arrow" + i].spriteName = "greenLine";
                    mSprites["Arrow" + i].depth = 5;
                }
            }

            // Expects winnerList to hold at least two entries in the final states; with fewer, the
            // List indexer throws ArgumentOutOfRangeException.
            mLabels["PFamilyL"].text = FamilyBattleManager.inst.winnerList[0].Value;
            mLabels["PFamilyR"].text = FamilyBattleManager.inst.winnerList[1].Value;
            mSprites["Yellow1"].enabled = true;
            mSprites["Yellow2"].enabled = true;
            mLabels["Description1"].text = string.Empty;
            mLabels["ChampionFamily"].text = TEXT.LABEL("PromotionFamily1");
        }
        else if (FamilyBattleManager.inst.myState == FamilyBattleManager.State.Over)
        {
            // Same slot matching as the final branch, except that an unmatched slot still showing
            // a placeholder name gets its loser line only once winnerFamily is set.
            for (int i = 1; i < 5; ++i)
            {
                int index = -1;
                foreach (var item in FamilyBattleManager.inst.winnerList)
                {
                    if (item.Value == mLabels["Family" + i].text)
                    {
                        index = i;
                        mSprites["Line" + i].enabled = false;
                        mSprites["Arrow" + i].spriteName = "yellowLine";
                        mSprites["Arrow" + i].depth = 6;
                    }
                }

                if (index == -1)
                {
                    if (mLabels["Family" + i].text != TEXT.LABEL("FamilyBattleName1") && mLabels["Family" + i].text != TEXT.LABEL("FamilyBattleName2"))
                    {
                        mSprites["Line" + i].enabled = true;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(FamilyBattleManager.inst.winnerFamily))
                        {
                            mSprites["Line" + i].enabled = false;
                        }
                        else
                        {
                            mSprites["Line" + i].enabled = true;
                        }
                    }

                    mSprites["Arrow" + i].spriteName = "greenLine";
                    mSprites["Arrow" + i].depth = 5;
                }
            }

            // Guarded by count: with no winners both sides show PromotionFamily, with one winner
            // only the right side falls back.
            mLabels["PFamilyL"].text = FamilyBattleManager.inst.winnerList.Count == 0 || string.IsNullOrEmpty(FamilyBattleManager.inst.winnerList[0].Value) ? TEXT.LABEL("PromotionFamily") : FamilyBattleManager.inst.winnerList[0].Value;
            mLabels["PFamilyR"].text = FamilyBattleManager.inst.winnerList.Count <= 1 || string.IsNullOrEmpty(FamilyBattleManager.inst.winnerList[1].Value) ? TEXT.LABEL("PromotionFamily") : FamilyBattleManager.inst.winnerList[1].Value;

            // A finalist gets its loser line when it is not the champion; e.g. if winnerFamily
            // equals the left finalist's name, Line5 is off and Line6 is on. The next two lines
            // then hide the line on any side still showing the placeholder.
            mSprites["Line5"].enabled = FamilyBattleManager.inst.winnerFamily != mLabels["PFamilyL"].text;
            mSprites["Line6"].enabled = FamilyBattleManager.inst.winnerFamily != mLabels["PFamilyR"].text;

            if (mLabels["PFamilyL"].text == TEXT.LABEL("PromotionFamily")) mSprites["Line5"].enabled = false;
            if (mLabels["PFamilyR"].text == TEXT.LABEL("PromotionFamily")) mSprites["Line6"].enabled = false;

            mLabels["Description1"].text = string.Empty;

            mSprites["LeftArrow"].spriteName = mSprites["LeftArrow"].spriteName = "greenArrow";
            if (mLabels["PFamilyL"].text == TEXT.LABEL("PromotionFamily")) mSprites["LeftArrow"].spriteName = GreenArrowName;
            if (mLabels["PFamilyR"].text == TEXT.LABEL("PromotionFamily")) mSprites["RightArrow"].spriteName = GreenArrowName;

            // Empty when winnerFamily is empty, leaving the champion label blank.
            mLabels["ChampionFamily"].text = FamilyBattleManager.inst.winnerFamily;
        }

      

        // Must run after the bracket code: the branches above clear Description1, and
        // UpdateBtnState may then set it to the LookReward text; swapping the order would wipe
        // that text.
        UpdateBtnState();
    }

    /// <summary>
    /// Starts from a locked default: gray Entry button with its collider off so it takes no clicks,
    /// GetReward collider off and Option hidden. Each state branch then unlocks only what applies;
    /// a state matching no branch keeps everything locked.
    /// </summary>
    void UpdateBtnState()
    {
        mSprites["Entry"].spriteName = GrayStartBtn;
        mLabels["Entry"].text = TEXT.LABEL("StartMatch");

        mSprites["GetReward"].spriteName = GreenBtnName1;
        mSprites["GetReward"].GetComponent<BoxCollider>().enabled = false;

        mSprites["Entry"].GetComponent<BoxCollider>().enabled = false;
        mSprites["Option"].gameObject.SetActive(false);

        // During entry and fighting, Entry becomes clickable: spectators get the watch button and
        // handler, participants get the start button and Enter.
        if (mManager.myState == FamilyBattleManager.State.SemiEnter ||
            mManager.myState == FamilyBattleManager.State.SemiProcess ||
            mManager.myState == FamilyBattleManager.State.FinalEnter ||
            mManager.myState == FamilyBattleManager.State.FinalProcess)
        {
            mSprites["Entry"].GetComponent<BoxCollider>().enabled = true;       
            
            if (mManager.IsAudience)
            {
                mSprites["Entry"].spriteName = ViewFighting;
                mLabels["Entry"].text = TEXT.LABEL("SeeMatch");
                mLabels["Description1"].text = TEXT.LABEL("LookReward");
                UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnWatchClick;
            }
            else
            {
                mSprites["Entry"].spriteName = StartBtnName;
                mLabels["Entry"].text = TEXT.LABEL("StartMatch");
                UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnStartClick;
            }
        }
        else if (mManager.myState == FamilyBattleManager.State.SemiPrepare || mManager.myState == FamilyBattleManager.State.SelectEnd)
        {
            // In SemiPrepare and SelectEnd only semifinal members see Option: the leader gets the
            // set-team look, other members the check-team look. Entry stays gray and unclickable.
            if (FamilyBattleManager.inst.IsMemberofSemiCompetition())
            {
                mSprites["Option"].gameObject.SetActive(true);

                if (FamilyBattleManager.inst.IsLeaderOfSemiCompetition())
                {
                    mSprites["Option"].spriteName = GreenBtnName1;
                    mLabels["Option"].text = TEXT.LABEL("SetFamilyTeam");
                    // This uses =, so each refresh replaces the handler on the same button, and
                    // a click runs OpenOptMember once.
                    // The Entry handlers use = and are replaced likewise.
                    UIEventListener.Get(mSprites["Option"].gameObject).onClick = OnSetTeamClick;
                }
                else
                {
                    mSprites["Option"].spriteName = YellowBtnName;
                    mLabels["Option"].text = TEXT.LABEL("CheckFamilyTeam");
                    UIEventListener.Get(mSprites["Option"].gameObject).onClick = OnCheckTeamClick;
                }
            }
            else
            {
                mSprites["Option"].gameObject.SetActive(false);
            }
        }
        else if (mManager.myState == FamilyBattleManager.State.FinalPrepare )
        {
            // In FinalPrepare, members get the Option button as in the semifinal branch, while
            // non-members are offered the watch button.
            if (FamilyBattleManager.inst.IsMemberOfCompetition())
            {
                mSprites["Option"].gameObject.SetActive(true);

                if (FamilyBattleManager.inst.IsLeaderOfCompetition())
                {
                    mSprites["Option"].spriteName = GreenBtnName1;
                    mLabels["Option"].text = TEXT.LABEL("SetFamilyTeam");
                    UIEventListener.Get(mSprites["Option"].gameObject).onClick = OnSetTeamClick;
                }
                else
                {
                    mSprites["Option"].spriteName = YellowBtnName;
                    mLabels["Option"].text = TEXT.LABEL("CheckFamilyTeam");
                    UIEventListener.Get(mSprites["Option"].gameObject).onClick = OnCheckTeamClick;
                }
            }
            else
            {
                mSprites["Option"].gameObject.SetActive(false);

                mSprites["Entry"].spriteName = ViewFighting;
                mLabels["Entry"].text = "     "+TEXT.LABEL("SeeMatch");
                mLabels["Description1"].text = TEXT.LABEL("LookReward");
                mSprites["Entry"].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnWatchClick;
            }
        }
        else if (mManager.myState == FamilyBattleManager.State.Over && mManager.IsFamilyRewardEnable)
        {
            mSprites["GetReward"].spriteName = GreenBtnName1;
            mSprites["GetReward"].GetComponent<BoxCollider>().enabled = true;
        }
    }

	/// <summary>
	/// Runs every frame so changes made between refreshes still reach the buttons. UpdateBtnState
	/// never activates Option in entry or fighting states, so the second check only acts when the
	/// state moved on from a prepare state without OnInvalidate running.
	/// </summary>
	protected override void OnUpdate(){
        if (mManager.myState == FamilyBattleManager.State.SemiEnter ||
            mManager.myState == FamilyBattleManager.State.SemiProcess ||
            mManager.myState == FamilyBattleManager.State.FinalEnter ||
            mManager.myState == FamilyBattleManager.State.FinalProcess)
        {
            if (mSprites["Entry"].spriteName == StartBtnName && !IsUpdateStartBtn)
            {
                // IsUpdateStartBtn keeps this request from repeating every frame while the start
                // button is shown.
                mManager.UpdateFamilyBattleEntry();
                IsUpdateStartBtn = true;
            }

            if (mSprites["Option"].gameObject.activeSelf && !IsUpdateChoiceBtn)
            {
                mSprites["Option"].gameObject.SetActive(false);
                IsUpdateChoiceBtn = true;
            }
        }        
	}



    /// <summary>
    /// Reads row 1 of the FamilyConfig table; each of Reward1 to Reward3 is a '|'-separated list,
    /// and each part is parsed with PLAYER.ParseReward. A field with two parts yields two entries,
    /// and an empty field leaves its list empty.
    /// </summary>
    private void OnRewardPreviewClick(GameObject obj)
    {
        List<PLAYER.RewardInfo> Reward1 = new List<PLAYER.RewardInfo>();
        List<PLAYER.RewardInfo> Reward2 = new List<PLAYER.RewardInfo>();
        List<PLAYER.RewardInfo> Reward3 = new List<PLAYER.RewardInfo>();
        Data data = DataListManager.inst.GetData("FamilyConfig", 1);
        if (!string.IsNullOrEmpty(data.GetString("Reward1")))
        {
            string[] rewards = data.GetString("Reward1").Split('|');
            foreach (var s in rewards)
            {
                Reward1.Add(PLAYER.ParseReward(s));
            }
        }
        if (!string.IsNullOrEmpty(data.GetString("Reward2")))
        {
            string[] rewards = data.GetString("Reward2").Split('|');
            foreach (var s in rewards)
            {
                Reward2.Add(PLAYER.ParseReward(s));
            }
        }
        if (!string.IsNullOrEmpty(data.GetString("Reward3")))
        {
            string[] rewards = data.GetString("Reward3").Split('|');
            foreach (var s in rewards)
            {
                Reward3.Add(PLAYER.ParseReward(s));
            }
        }

        // The three lists are handed over through Init before the preview panel is made visible.
        Panel_FamilyBattleRewardPreview panel_familyreward = UI.GetPanel<Panel_FamilyBattleRewardPreview>();
        panel_familyreward.Init(Reward1, Reward2, Reward3);
        panel_familyreward.SetVisible(true);
    }

    /// <summary>
    /// Reachable only when UpdateBtnState enabled the collider, which needs the Over state and
    /// IsFamilyRewardEnable.
    /// </summary>
    private void OnGetRewardClick(GameObject obj)
    {
        FamilyBattleManager.inst.GetReward();
    }


    /// <summary>
    /// Set-team and check-team clicks both call OpenOptMember; the two handlers differ only in the
    /// sprite and text UpdateBtnState gives the Option button.
    /// </summary>
    private void OnSetTeamClick(GameObject obj)
    {
        FamilyBattleManager.inst.OpenOptMember();
    }

    private void OnCheckTeamClick(GameObject obj)
    {
        FamilyBattleManager.inst.OpenOptMember();
    }

    private void OnStartClick(GameObject obj)
    {
        FamilyBattleManager.inst.Enter();
    }

    /// <summary>
    /// OpenSelectPanel is passed as a callback, so the watch panel opens only if CheckWatch invokes
    /// it.
    /// </summary>
    private void OnWatchClick(GameObject obj)
    {
        FamilyBattleManager.inst.CheckWatch(OpenSelectPanel);
    }

    void OpenSelectPanel()
    {
        Panel_FamilyBattleWatch panel_watch = UI.GetPanel<Panel_FamilyBattleWatch>();
        panel_watch.SetVisible(true);
    }

    /// <summary>
    /// The flag flips even when the list is empty: a first click with no entries shows the
    /// ChampionIsNull message and sets the flag, a second click just hides, and a third shows the
    /// message again.
    /// </summary>
    void OnChampionClick(GameObject obj)
    {      
        winnerFlag = !winnerFlag;
        if (winnerFlag)
        {
            if (FamilyBattleManager.inst.oldWinnerList.Count > 0)
            {
                oldwinner.gameObject.SetActive(true);
                // Fills labels oldWinner0 to oldWinner2 and clears the rest, so it assumes at most
                // three entries; e.g. one entry fills oldWinner0 and blanks oldWinner1 and
                // oldWinner2.
                for (int i = 0; i < FamilyBattleManager.inst.oldWinnerList.Count; i++ )
                {
                    mLabels["oldWinner" + i].text = FamilyBattleManager.inst.oldWinnerList[i].Value;
                }
                for (int i = FamilyBattleManager.inst.oldWinnerList.Count; i < 3;i++ )
                {
                    mLabels["oldWinner" + i].text = string.Empty;
                }
            }
            else
            {
                oldwinner.gameObject.SetActive(false);
                UI.FloatingBox(TEXT.MESSAGE("ChampionIsNull"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
            }
        }
        else
        {
            oldwinner.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the rankings in weekly mode and selects the weekly tab for the player's camp; any camp
    /// other than Freedom or Royal keeps the panel's default selection.
    /// </summary>
    void OnRankClick(GameObject obj)
    {
        Panel_Ranks panel_ranks =  UI.GetPanel<Panel_Ranks>();
        panel_ranks.SetMode(Panel_Ranks.Mode.Week);
        panel_ranks.SetVisible(true);
        if (PLAYER.campType == Util.CampType.Freedom)
        {
            panel_ranks.SetSelect("Week", "WeekFreedom", "Week");
        }
        else if (PLAYER.campType == Util.CampType.Royal)
        {
            panel_ranks.SetSelect("Week", "WeekRoyal", "Week");
        }
    }

    /// <summary>
    /// The help texts are reassigned on every opening of the detail panel.
    /// </summary>
    private void OnInfoClick(GameObject go)
    {
        detailPanel.SetActive(true);
        mLabels["DetailTitle"].text = TEXT.LABEL("FamilyBattleDetailTitle");
        mLabels["Detail"].text = TEXT.LABEL("FamilyBattleDetail");

    }

    /// <summary>
    /// Bound to the Mask sprite, so clicking the mask closes the help.
    /// </summary>
    private void OnCloseHelp(GameObject go)
    {
        detailPanel.SetActive(false);
    }

    /// <summary>
    /// Only hides this panel; no battle state is reset.
    /// </summary>
    void OnCloseBtnClick(GameObject go)
    {
        SetVisible(false);
    }
}
