/*
 * Shows the player's camp celebrity status and lets them claim its reward. Init fills name, title,
 * rank and description from CampManager, sets the claim button from the CampCelebrity currency,
 * loads the portrait, then parses FamousReward from CampConfig row 1 and rebuilds the reward grid
 * through ClearGrid and InitReward. The claim button calls CampManager.Celebrity with OnGet as
 * callback, and a successful reply switches the button to its claimed look. OnAwake must run first
 * to fill the element dictionaries and the grid and texture fields.
 */
using DataProperty;
using System.Collections.Generic;
using UnityEngine;

public class Panel_CampCelebrity : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    UIGrid grid;
    UITexture myTexture;

    public Panel_CampCelebrity() : base() { }

    public void Init(Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_CAMP_CELEBRITY msg)
    {
        mLabels["Name"].text = PLAYER.CurrentActorInfo.name;
        mLabels["Peerage"].text = CampManager.CampLvName;
        string desc = string.Empty;
        // A celebrity gets the plain message; others get their gap to the list when ranked, or a
        // no-rank message when celebrityRank is 0 or below.
        if(CampManager.isCelebrity)
        {
            desc = string.Format(TEXT.MESSAGE("CampFamousT"));
        }
        else
        {
            if (CampManager.celebrityRank > 0)
                desc = string.Format(TEXT.MESSAGE("CampFamousF"), CampManager.celebrityOffset);
            else
                desc = string.Format(TEXT.MESSAGE("CampFamousF1"));
        }

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.CampCount);
        // The button stays clickable while the currency is below CampCelebrityCount; otherwise it
        // shows the same claimed state OnGet sets on success.
        if (PLAYER.Currrencise[CurrenciesType.CampCelebrity] < CampManager.CampCelebrityCount)
        {
            mSprites["Get"].collider.enabled = true;
            mSprites["Get"].spriteName = "redBtn";
            mLabels["Get"].text = TEXT.LABEL("PetWay1Go");
            mLabels["Get"].effectStyle = UILabel.Effect.Outline;
            mLabels["Get"].effectColor = COLOR.EffColor_Red;
            mLabels["Get"].spacingX = 3;
        }
        else
        {
            mSprites["Get"].collider.enabled = false;
            mSprites["Get"].spriteName = "ranktex_bg";
            mLabels["Get"].text = "[e7d9c7]" + TEXT.LABEL("AlreadyGet") + "[-]";
            mLabels["Get"].effectStyle = UILabel.Effect.None;
            mLabels["Get"].spacingX = 0;
        }
        mLabels["Desc"].text = desc;
        if (CampManager.celebrityRank > 0)
        {
            mLabels["RankLevel"].text = "NO." + CampManager.celebrityRank;
        }
        else
        {
            mLabels["RankLevel"].text = TEXT.LABEL("JJCRankBeyond");
        }
        myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;

        Data data = DataListManager.inst.GetData("CampConfig", 1);
        string awardStr = data.GetString("FamousReward");
        // Split yields one section per '|' separator plus one, and each section becomes one
        // RewardInfo.
        string[] allAward = awardStr.Split('|');
        List<PLAYER.RewardInfo> reward_list = new List<PLAYER.RewardInfo>();
        foreach(string award in allAward)
        {
            PLAYER.RewardInfo rewardInfo = PLAYER.ParseReward(award);
            reward_list.Add(rewardInfo);
        }
        // Old items are destroyed first so repeated Init calls don't stack rewards in the grid.
        ClearGrid();
        InitReward(reward_list);
    }

    void InitReward(List<PLAYER.RewardInfo> rewardList)
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew newItem = UI.CreateListItem<ListItem_ItemNew>(grid.transform, Vector3.zero);
            int id = 0;
            // The "JOB" placeholder is replaced by the current job's JobItemId padded to two
            // digits, so job 7 becomes "07"; the new ID is written back into the list entry.
            if (rewardList[i].ID.Contains("JOB"))
            {
                string str = string.Empty;
                int jobid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (jobid < 10)
                {
                    str = "0" + jobid;
                }
                else
                {
                    str = jobid.ToString();
                }
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", str);
            }
            // The ID must be numeric here or int.Parse throws. Below 1000 goes in as an id with a
            // count; strictly between 40000000 and 50000000 is a Pet row; everything else, both
            // bounds included, is a Card row.
            id = int.Parse(rewardList[i].ID);
            if (id < 1000)
            {
                newItem.Init(id, ZALVEROUtil.ToInt(rewardList[i].Num), true);
            }
            else if (id > 40000000 && id < 50000000)
            {
                Data data = DataListManager.inst.GetData("Pet", id);
                Share.PetInfo info = new Share.PetInfo(data);
                newItem.Init(info, 0);
                newItem.EnableDrag();
                // A missing or zero pet count is shown as 1.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                newItem.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));

            }
            else
            {
                Data data = DataListManager.inst.GetData("Card", id);
                Share.CardInfo info = new Share.CardInfo(data);
                newItem.Init(info, false, false, true);
                newItem.EnableDrag();
                newItem.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
        }
    }

    void OnRankClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        Panel_RankList panel = UI.GetPanel<Panel_RankList>();
        panel.SetVisible(true);
    }

    void OnGetClick(GameObject go)
    {
        CampManager.Celebrity(OnGet);
    }

    void OnGet(Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_CELEBRITY msg)
    {
        // Only SUCCESS and NO_TIMES get a response; any other result leaves the button unchanged.
        if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_CELEBRITY.RESULT.SUCCESS)
        {
            CampManager.isGetCelebrityReward = true;
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess,100,COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
            mSprites["Get"].collider.enabled = false;
            mSprites["Get"].spriteName = "ranktex_bg";
            mLabels["Get"].text = "[e7d9c7]" + TEXT.LABEL("AlreadyGet") + "[-]";
            mLabels["Get"].effectStyle = UILabel.Effect.None;
            mLabels["Get"].spacingX = 0;
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_CELEBRITY.RESULT.NO_TIMES)
        {
            UI.FloatingBox(TEXT.MESSAGE("DUNGEONFAILED_RESTTIME"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
        }
        
    }
    void OnClickClose(GameObject go)
    {
        SetVisible(false);
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CampCelebrity>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("Grid").GetComponent<UIGrid>();
        myTexture = transform.Find("Texture").GetComponent<UITexture>();
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Get"].gameObject).onClick = OnGetClick;
        UIEventListener.Get(mSprites["Rank"].gameObject).onClick = OnRankClick;
    }

    private void ClearGrid()
    {
        // DestroyImmediate removes the child at once so childCount shrinks each pass; Unity's
        // deferred Destroy would keep the count and the loop would not end.
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
    }


    protected override void OnOpen()
    {
        // Reward items are laid out only here, so the items Init added are arranged when the panel
        // opens.
        grid.Reposition();
    }

    protected override void OnInvalidate()
    {
    }
}
