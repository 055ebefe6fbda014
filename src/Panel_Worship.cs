/*
 * Builds a camp worship panel from a server open message. Init fills the name, level and peerage
 * labels and rebuilds the reward grids from CampConfig row 1. It then shows either the leader
 * section or the member section, depending on whether the message's uid is the current character.
 * Init must run before OnOpen, because OnOpen lays out the grids and builds the preview model from
 * the actorInfoAry and jobId that Init stores. Button clicks send requests through
 * CampManager.Worship, and the result callbacks hide the used button and show a tip. Closing hides
 * the panel and destroys the preview model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Share;

public class Panel_Worship : IPanel
{
    /// <summary>
    /// Filled in OnAwake by UI.GetUIElement and read by string key, such as "Tip" or "MemberGold",
    /// throughout the panel.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    UIGrid leaderGrid;
    UIGrid goldGrid;
    UIGrid diamondGrid;
    Transform leader;
    Transform member;
    Transform leaderBtns;
    /// <summary>
    /// Equipment ids for the preview model, indexed by EQUIP_ITEM_INDEX and handed to
    /// ZooUtil.MakePreviewCharacter in CreateCharacter.
    /// </summary>
    int[] actorInfoAry = new int[10];
    string jobId;

    /// <summary>
    /// Position and uniform scale applied to the preview model after it is created under MainModel.
    /// </summary>
    Vector3 localPos = new Vector3(0f, -113f, 0f);
    float scaleFactor = 280f;

    /// <summary>
    /// Set in CreateCharacter on each open and destroyed in OnClickClose.
    /// </summary>
    GameObject characterObj;

    public void Init(Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_CAMP_WORSHIP msg)
    {
        mLabels["Name"].text = msg.Info.name;
        // For example, a level of 35 shows as "Lv35".
        mLabels["Level"].text = "Lv" + msg.Info.level;
        mLabels["Peerage"].text = CampManager.GetPeerage(msg.Info.prestige);
        // Grids are emptied first so that a repeated Init does not stack new reward items on top
        // of old ones.
        ClearGrid(leaderGrid.transform);
        ClearGrid(goldGrid.transform);
        ClearGrid(diamondGrid.transform);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.CampCount);
        // The leader branch runs when the viewed camp info belongs to the player's own character.
        if (msg.Info.uid == PLAYER.current_character_uid)
        {
            ///队长
            leader.gameObject.SetActive(true);
            member.gameObject.SetActive(false);

            DataProperty.Data campData = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
            string rewardStr = campData.GetString("LeaderReward");
            // The reward string is split on '|' and each piece goes through PLAYER.ParseReward,
            // giving one grid item per piece.
            string[] rItemStringAry = rewardStr.Split('|');
            List<PLAYER.RewardInfo> leaderRewardList = new List<PLAYER.RewardInfo>();
            foreach (string rItemS in rItemStringAry)
            {
                PLAYER.RewardInfo rInfo = PLAYER.ParseReward(rItemS);
                leaderRewardList.Add(rInfo);
            }
            InitReward(leaderRewardList, leaderGrid);
            mLabels["LeaderCost"].text = campData.GetInt("LeaderCost").ToString();
            // Both leader buttons show only while the gold count and the diamond count are each
            // below their limit. If either limit is reached, the whole button group hides and Tip
            // shows. For example, a CampWorship count of 1 against a limit of 1 hides both
            // buttons.
            if (PLAYER.Currrencise[CurrenciesType.CampWorship] < CampManager.CampWorshipCount && PLAYER.Currrencise[CurrenciesType.CampDiamondWorship] < CampManager.CampDiamondWorshipCount)
            {
                leaderBtns.gameObject.SetActive(true);
                mLabels["Tip"].enabled = false;
            }
            else
            {
                leaderBtns.gameObject.SetActive(false);
                mLabels["Tip"].enabled = true;
            }
        }
        else
        {
            ///成员
            member.gameObject.SetActive(true);
            leader.gameObject.SetActive(false);

            DataProperty.Data campData = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
            string rewardStr = campData.GetString("MemberGoldReward");
            string[] rItemStringAry = rewardStr.Split('|');
            List<PLAYER.RewardInfo> goldRewardList = new List<PLAYER.RewardInfo>();
            foreach (string rItemS in rItemStringAry)
            {
                PLAYER.RewardInfo rInfo = PLAYER.ParseReward(rItemS);
                goldRewardList.Add(rInfo);
            }
            InitReward(goldRewardList, goldGrid);

            rewardStr = campData.GetString("MemberDiamondReward");
            rItemStringAry = rewardStr.Split('|');
            // The list is reused for diamond rewards. This works because InitReward has already
            // created the gold grid items from it.
            goldRewardList.Clear();
            foreach (string rItemS in rItemStringAry)
            {
                PLAYER.RewardInfo rInfo = PLAYER.ParseReward(rItemS);
                goldRewardList.Add(rInfo);
            }
            InitReward(goldRewardList, diamondGrid);

            mLabels["Gold"].text = campData.GetInt("GoldCost").ToString();
            mLabels["Diamond"].text = campData.GetInt("DiamondCost").ToString();
            // Members are checked separately for each currency, so the gold button can be hidden
            // while the diamond button stays active.
            if (PLAYER.Currrencise[CurrenciesType.CampWorship] < CampManager.CampWorshipCount)
            {
                ///可以膜拜
                mSprites["MemberGold"].gameObject.SetActive(true);
                mLabels["Tip1"].enabled = false;
            }
            else
            {
                ///不能膜拜 了
                mSprites["MemberGold"].gameObject.SetActive(false);
                mLabels["Tip1"].enabled = true;
            }

            if (PLAYER.Currrencise[CurrenciesType.CampDiamondWorship] < CampManager.CampDiamondWorshipCount)
            {
                mSprites["MemberDiamond"].gameObject.SetActive(true);
                mLabels["Tip2"].enabled = false;
            }
            else
            {
                mSprites["MemberDiamond"].gameObject.SetActive(false);
                mLabels["Tip2"].enabled = true;
            }
        }

        // Only the back, hair, face and pet slots come from the message. Weapons, head, armor and
        // boots are zeroed for the preview.
        actorInfoAry[(int)EQUIP_ITEM_INDEX.WEAPON_L] = 0;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.WEAPON_L_VARIATION] = 0;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.WEAPON_R] = 0;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.BACK] = msg.Info.dummyBLWeapon;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.HEAD] = 0;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.HAIR] = msg.Info.dummyHeadTop;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.FACE] = msg.Info.dummyHeadMiddle;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.ARMOR] = 0;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.BOOTS] = 0;
        actorInfoAry[(int)EQUIP_ITEM_INDEX.PET] = msg.Info.dummyRoot;

        // Kept for CreateCharacter, which runs later in OnOpen.
        jobId = msg.Info.jobId;
    }

    /// <summary>
    /// Creates one ListItem_ItemNew at 0.9 scale per reward and picks how to initialise it from the
    /// numeric value of the reward's ID.
    /// </summary>
    void InitReward(List<PLAYER.RewardInfo> rewardList, UIGrid grid)
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid.transform);
            item.inPackage = false;
            item.transform.localScale = new Vector2(0.9f, 0.9f);
            int rewardItemType = 0;
            // A "JOB" placeholder in the ID is replaced by the current actor's JobItemId padded to
            // two digits, so 3 becomes "03" and 12 stays "12". The replaced ID is written back
            // into the list entry.
            if (rewardList[i].ID.Contains("JOB"))
            {
                string jobItemIndex = string.Empty;
                int actorJob = 0;
                actorJob = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (actorJob < 10)
                {
                    jobItemIndex = "0" + actorJob;
                }
                else
                {
                    jobItemIndex = actorJob.ToString();
                }
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", jobItemIndex);
            }
            // int.Parse throws if the ID, after any replacement, is not a plain integer.
            rewardItemType = int.Parse(rewardList[i].ID);
            // IDs below 1000 are initialised as a plain item with a count. IDs from 40000001 to
            // 49999999 are pets. Every other value, including exactly 40000000 and 50000000, is
            // loaded from the Card table.
            if (rewardItemType < 1000)
            {
                item.Init(int.Parse(rewardList[i].ID), ZALVEROUtil.ToInt(rewardList[i].Num), true);
            }
            else if (rewardItemType > 40000000 && rewardItemType < 50000000)
            {
                DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", rewardItemType);
                PetInfo info = new PetInfo(petData);
                item.Init(info);
                item.EnableDrag();
                // A pet with a missing count or a count of "0" is shown as 1.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
            else
            {
                DataProperty.Data cardData = DataProperty.DataListManager.inst.GetData("Card", rewardItemType);
                CardInfo info = new CardInfo(cardData);
                item.Init(info, false, false, true);
                item.EnableDrag();
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
        }
    }

    /// <summary>
    /// Waits until the end of the frame before calling Reposition so the grid can lay out the items
    /// created in Init.
    /// </summary>
    IEnumerator GridRepos(UIGrid grid)
    {
        yield return new WaitForEndOfFrame();
        grid.Reposition();
    }

    /// <summary>
    /// Caches labels, sprites and the child transforms by path, so the Leader and Member hierarchy
    /// with Grid and Btns children must exist in the prefab.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        leaderGrid = transform.Find("Leader/Grid").GetComponent<UIGrid>();
        goldGrid = transform.Find("Member/Gold/Grid").GetComponent<UIGrid>();
        diamondGrid = transform.Find("Member/Diamond/Grid").GetComponent<UIGrid>();
        leader = transform.Find("Leader");
        member = transform.Find("Member");
        leaderBtns = leader.Find("Btns");

        // Clicking the background Mask sprite closes the panel. The four buttons are sprites whose
        // clicks send worship requests.
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["LeaderGold"].gameObject).onClick = OnLeaderGoldClick;
        UIEventListener.Get(mSprites["LeaderDiamond"].gameObject).onClick = OnLeaderDiamondClick;
        UIEventListener.Get(mSprites["MemberGold"].gameObject).onClick = OnMemberGoldClick;
        UIEventListener.Get(mSprites["MemberDiamond"].gameObject).onClick = OnMemberDiamondClick;
    }

    void OnLeaderGoldClick(GameObject go)
    {
        CampManager.Worship(false, OnWorshipSelf);
    }

    void OnLeaderDiamondClick(GameObject go)
    {
        CampManager.Worship(true, OnWorshipSelf);
    }

    /// <summary>
    /// Shared by both leader buttons. On OK it hides the button group and shows Tip. A lack of
    /// diamonds opens a yes/no box with no callback, and a lack of remaining times shows a floating
    /// message.
    /// </summary>
    void OnWorshipSelf(Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP msg)
    {
        if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.OK)
        {
            leaderBtns.gameObject.SetActive(false);
            mLabels["Tip"].enabled = true;
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.NO_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.NO_TIMES)
        {
            UI.FloatingBox(TEXT.MESSAGE("DUNGEONFAILED_RESTTIME"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    void OnMemberGoldClick(GameObject go)
    {
        // Gold is checked on the client against the cost shown in the Gold label before any
        // request is sent. The diamond click has no such check and relies on the server's
        // NO_DIAMOND result.
        if (PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] < ZALVEROUtil.ToInt(mLabels["Gold"].text))
        {
            string text = TEXT.LABEL("NOT_ENOUGH_GOLD");
            UI.MessageBox_YesNo(text, "MESSAGE_YES", "MESSAGE_NO", new MessageCallback_YesNo(MsgBoxCallback));
            return;
        }

        CampManager.Worship(false, OnGoldWorship);
    }

    /// <summary>
    /// Choosing yes opens the coin purchase panel and moves it to z -400.
    /// </summary>
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            Panel_BuyCoin p = UI.GetPanel<Panel_BuyCoin>();
            p.Init();
            p.SetVisible(true);
            p.transform.localPosition = Vector3.forward * -400;
        }
    }

    void OnMemberDiamondClick(GameObject go)
    {
        CampManager.Worship(true, OnDiamondWorship);
    }

    /// <summary>
    /// Handles OK by hiding the gold button and showing Tip1, and handles NO_TIMES with a floating
    /// message. Other results give no feedback.
    /// </summary>
    void OnGoldWorship(Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP msg)
    {
        if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.OK)
        {
            mSprites["MemberGold"].gameObject.SetActive(false);
            mLabels["Tip1"].enabled = true;
            UI.TradeCompleteBox(TRADE_TYPE.WorshipSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.NO_TIMES)
        {
            UI.FloatingBox(TEXT.MESSAGE("DUNGEONFAILED_RESTTIME"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    /// <summary>
    /// Same pattern as the gold result, using the diamond button and Tip2, and also handles
    /// NO_DIAMOND.
    /// </summary>
    void OnDiamondWorship(Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP msg)
    {
        if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.OK)
        {
            mSprites["MemberDiamond"].gameObject.SetActive(false);
            mLabels["Tip2"].enabled = true;
            UI.TradeCompleteBox(TRADE_TYPE.WorshipSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.NO_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP.RESULT.NO_TIMES)
        {
            UI.FloatingBox(TEXT.MESSAGE("DUNGEONFAILED_RESTTIME"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    void OnClickClose(GameObject go)
    {
        SetVisible(false);
        // The preview model is destroyed here, and OnOpen creates a new one each time the panel
        // opens.
        GameObject.DestroyImmediate(characterObj);
    }

    void ClearGrid(Transform grid)
    {
        // Always removes child 0. DestroyImmediate detaches it at once so childCount falls; a
        // deferred Destroy would leave the count unchanged inside this loop.
        while (grid.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Runs after Init has filled the grids and stored the equipment and jobId used for the preview
    /// model.
    /// </summary>
    protected override void OnOpen()
    {
        StartCoroutine(GridRepos(leaderGrid));
        StartCoroutine(GridRepos(goldGrid));
        StartCoroutine(GridRepos(diamondGrid));
        CreateCharacter();
    }

    protected override void OnInvalidate()
    {
        
    }

    /// <summary>
    /// Builds the model under MainModel, then sets its position, a -11/-180 degree rotation and a
    /// scale of 280. It removes the BoxCollider, hides the weapons, and starts the animation after
    /// 0.2 seconds.
    /// </summary>
    void CreateCharacter()
    {
        characterObj = ZooUtil.MakePreviewCharacter(jobId, actorInfoAry, transform.Find("MainModel"), true);

        characterObj.transform.localPosition = localPos;
        characterObj.transform.rotation = Quaternion.Euler(-11f, -180f, 0f);
        characterObj.transform.localScale = Vector3.one * scaleFactor;
        UnityEngine.Object.DestroyImmediate(characterObj.GetComponent<BoxCollider>());
        Actor a = characterObj.transform.GetComponent<Actor>();
        a.PreviewHideWeapon();
        StartCoroutine(playAnim(0.2f));
    }

    /// <summary>
    /// After the delay, crossfades the first child Animator to the "leader" state over a normalized
    /// duration of 0.03.
    /// </summary>
    IEnumerator playAnim(float delay)
    {
        yield return new WaitForSeconds(delay);
        Animator animator = characterObj.transform.GetComponentInChildren<Animator>();
        animator.CrossFade("leader", 0.03f);
    }
}
