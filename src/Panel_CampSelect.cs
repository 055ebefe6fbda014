/*
 * Shows a dialog for joining one of two camps or switching to the other one, and Init lays it out
 * in one of three modes: a switch mode for players already in a camp, a guide-only note, or
 * first-time selection with left and right picks plus a random option. Each choice opens a yes/no
 * message box, and the callback sends the request through CampManager. selCampIdx carries the
 * chosen camp (1 or 2) from the click to that callback. Replies arrive in OnChangeCamp or
 * OnSelect, which on success rebuild and open the camp panel, show a tip, update the actor's camp
 * icon and hide this panel. The static guide wrappers let outside code react when a join is sent
 * or the panel is closed.
 */
using UnityEngine;
using System;
using Share;
using System.Collections.Generic;

using Message.Server.Game.Protocol.ZC;
using DataProperty;
using Util;
public class Panel_CampSelect : IPanel
{
   

    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Two icon slots for the two camps, filled from Bg/Icon1 and Bg/Icon2 in OnAwake, so OnAwake
    /// must run before Init.
    /// </summary>
    UITexture[] iconAry = new UITexture[2];

    Transform changeGroup;
    Transform selectGroup;
    Transform guideNote;
    Transform arrow;

    /// <summary>
    /// -1 means no camp chosen yet, which OnClickOk refuses; 1 and 2 are set by the left and right
    /// picks, by Init in switch mode, or by a toggle in SelectCamp.
    /// </summary>
    int selCampIdx = -1;
    UIToggle[] togAry;

    /// <summary>
    /// Set after a random join is sent so that ShowTip adds the random reward to the success text;
    /// OnSelect clears it whatever the result.
    /// </summary>
    bool mIsRandom;

    /// <summary>
    /// Done is invoked, when set, right after a join or random-join request is sent.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    /// <summary>
    /// Back is invoked with 1, when set, after the panel is closed by its close button.
    /// </summary>
    public static GuideCallBackWrapper GuideBackList = new GuideCallBackWrapper();

    /// <summary>
    /// Already joined takes priority over isGuide, so a player in a camp always gets the switch
    /// layout even when called from a guide; the background height differs per mode (580, 600,
    /// 650).
    /// </summary>
    public void Init(bool isGuide = false)
    {
        iconAry[0].material = ResManager.inst.ResLoad("UI/Texture/Camp/" + CampManager.campAry[0].IconName, typeof(Material)) as Material;
        iconAry[1].material = ResManager.inst.ResLoad("UI/Texture/Camp/" + CampManager.campAry[1].IconName, typeof(Material)) as Material;

        mLabels["Detail1"].text = CampManager.campAry[0].Detail;
        mLabels["Detail2"].text = CampManager.campAry[1].Detail;

        if (PLAYER.IsAlreadyJoin)
        {
            transform.Find("Bg").GetComponent<UISprite>().height = 580;

            mLabels["Cost"].text = "x" + CampManager.ChangeCost;

            selectGroup.gameObject.SetActive(false);
            changeGroup.gameObject.SetActive(true);
            guideNote.gameObject.SetActive(false);
            arrow.gameObject.SetActive(false);


            mSprites["selectR"].gameObject.SetActive(false);
            mSprites["selectL"].gameObject.SetActive(false);

            // Switch mode targets the camp the player is not in: Hex gives 2, any other type gives
            // 1. The Change button and Msg1 label are mirrored on opposite sides at x = ±175.
            if (PLAYER.campType == CampType.Hex)
            {
                selCampIdx = 2;
                mSprites["Change"].transform.localPosition = new Vector3(175f, -150f, 0f);
                mSprites["Change"].spriteName = "campselect_hjwd";
                mLabels["Ok"].color = new Color(45.0f / 255f, 77.0f / 255f, 133.0f / 255f);
                mLabels["Msg1"].transform.localPosition = new Vector3(-175f, -192f, 0f);
            }
            else
            {
                selCampIdx = 1;
                mSprites["Change"].transform.localPosition = new Vector3(-175f, -150f, 0f);
                mSprites["Change"].spriteName = "campselect_zylm";
                mLabels["Ok"].color = new Color(153f / 255f, 52f / 255f, 52f / 255f);
                mLabels["Msg1"].transform.localPosition = new Vector3(175f, -192f, 0f);
            }
        }
        else if (isGuide)
        {

            transform.Find("Bg").GetComponent<UISprite>().height = 600;

            mSprites["selectR"].gameObject.SetActive(false);
            mSprites["selectL"].gameObject.SetActive(false);

            selectGroup.gameObject.SetActive(false);
            changeGroup.gameObject.SetActive(false);
            guideNote.gameObject.SetActive(true);
            arrow.gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Bg").GetComponent<UISprite>().height = 650;

            mLabels["Reward"].text = "x" + CampManager.RandomReward;

            mSprites["selectR"].gameObject.SetActive(true);
            mSprites["selectL"].gameObject.SetActive(true);

            selectGroup.gameObject.SetActive(true);
            changeGroup.gameObject.SetActive(false);
            guideNote.gameObject.SetActive(false);
            arrow.gameObject.SetActive(true);
        }
    }

    public void SelectCamp()
    {
        // Only reacts to the toggle being switched on, so the toggle turning off does not
        // overwrite the choice.
        if (UIToggle.current.value)
        {
            // Takes the last character of the toggle's object name as the index, so a toggle
            // ending in "2" selects camp 2; names must end in exactly one digit.
            selCampIdx = ZALVEROUtil.ToInt(UIToggle.current.gameObject.name.Substring(UIToggle.current.gameObject.name.Length - 1, 1));
        }
    }
    /// <summary>
    /// Looks up labels and sprites by object name, so every key used later (Close, Change, Random,
    /// selectL, selectR, Detail1, Cost and so on) must exist under this transform.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CampSelect>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        changeGroup = transform.Find("Change");
        selectGroup = transform.Find("bg1");
        guideNote = transform.Find("Note");
        arrow = transform.Find("Bg/arrow");

        iconAry[0] = transform.Find("Bg/Icon1").GetComponent<UITexture>();
        iconAry[1] = transform.Find("Bg/Icon2").GetComponent<UITexture>();

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Change"].gameObject).onClick = OnClickChange;

        UIEventListener.Get(mSprites["Random"].gameObject).onClick = OnClickRandom;

        UIEventListener.Get(mSprites["selectL"].gameObject).onClick = OnSelectL;
        UIEventListener.Get(mSprites["selectR"].gameObject).onClick = OnSelectR;
    }


    protected override void OnOpen()
    {
        // Shows the resources panel with this one; OnClickClose hides it again.
        UI.GetPanel<Panel_Resources>().SetVisible(true,false);
    }

    #region Event
    void OnClickClose(GameObject go)
    {
        UI.GetPanel<Panel_Resources>().SetVisible(false, false);
        SetVisible(false, false);

        if (null != GuideBackList.Back)
        {
            GuideBackList.Back(1);
        }
    }

    /// <summary>
    /// Changing camp is refused while in a team. During honor battle time an extra warning box
    /// comes first, and its yes leads to the same cost confirmation as the normal path, both ending
    /// in MsgBoxCallback.
    /// </summary>
    void OnClickChange(GameObject go)
    {
        if (TeamManager.myTeam != null)
        {
            UI.FloatingBox(TEXT.MESSAGE("ChangeCampInTeam"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        if (Singleton<HonorBattleManager>.inst.InBattleTime)
        {
            string msg = TEXT.MESSAGE("HonorChangeCamp");
            UI.MessageBoxInfo1(msg, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", new MessageCallback_YesNo(MsgBoxInHonor));
        }
        else
        {
            string msg = string.Format(TEXT.MESSAGE("ChangeCampCost"), CampManager.ChangeCost);
            UI.MessageBoxInfo1(msg, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", new MessageCallback_YesNo(MsgBoxCallback));
        }
    }

    void MsgBoxInHonor(bool isYes)
    {
        if (isYes)
        {
            string msg = string.Format(TEXT.MESSAGE("ChangeCampCost"), CampManager.ChangeCost);
            UI.MessageBoxInfo1(msg, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", new MessageCallback_YesNo(MsgBoxCallback));
        }
    }

    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // Sends the switch with the selCampIdx that Init chose, with OnChangeCamp handling the
            // reply.
            CampManager.ChangeCamp(selCampIdx,OnChangeCamp);
        }
    }

    /// <summary>
    /// Only the OK result closes the panel and applies the new camp; leader, diamond, family and
    /// other failures each show their own message and leave the panel open.
    /// </summary>
    void OnChangeCamp(PKS_ZC_REPLACE_CAMP msg)
    {
     
        if (msg.Result == PKS_ZC_REPLACE_CAMP.RESULT.OK)
        {
            // The server's CampId is cast to CampType; Hex gets the "zylm" gauge icon and every
            // other type gets "hjwd".
            CampType campType = (CampType)msg.CampId;
            ShowPanelCamp(campType);
            ShowTip(msg.CampId);
            string resName = string.Empty;
            if (campType == CampType.Hex)
            {
                resName = "zylm";
            }
            else
            {
                resName = "hjwd";
            }
            PLAYER.CurrentActor.m_gaugeBar.UpdateCampIcon(resName);
            SetVisible(false,false);
        }
        else if (msg.Result == PKS_ZC_REPLACE_CAMP.RESULT.IS_LEADER)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampLeaderCantReplace"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
        else if (msg.Result == PKS_ZC_REPLACE_CAMP.RESULT.NO_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", null, SOUND_PATH.BuyFaild);
        }
        else if (msg.Result == PKS_ZC_REPLACE_CAMP.RESULT.IN_FAMILY)
        {
            UI.FloatingBox(TEXT.MESSAGE("QuitFamilyFir"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("JoinFail"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    void OnClickRandom(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        // The random join also goes through a confirmation box, with the "Guide" layer like the
        // left and right picks.
        UI.MessageBoxInfo1(TEXT.MESSAGE("JoinCampRandom"), "MESSAGE_YES", "MESSAGE_NO", false, "Guide", new MessageCallback_YesNo(MsgBoxCallback_SelectdRandom));
    }

    void MsgBoxCallback_SelectdRandom(bool isYes)
    {
        if (isYes)
        {
            // The reply goes to OnSelect, the same handler as a normal join.
            CampManager.Random(OnSelect);

            mIsRandom = true;

            if (null != GuideDoneList.Done)
            {
                GuideDoneList.Done();
            }
        }
    }

    /// <summary>
    /// Collects the energy counts of the first four totems of the current camp, or four zeros when
    /// there is none, so totemList must hold at least four entries. It re-initialises CampManager
    /// with the new camp type and those counts, then opens Panel_Camp at tab 0.
    /// </summary>
    void ShowPanelCamp(CampType campType)
    {
        List<int> adeicnt = new List<int>();
        if (CampManager.CurCamp != null)
        {
            List<CampTotem> totemList = CampManager.CurCamp.totemList;
            adeicnt.Add(totemList[0].EnergyCnt);
            adeicnt.Add(totemList[1].EnergyCnt);
            adeicnt.Add(totemList[2].EnergyCnt);
            adeicnt.Add(totemList[3].EnergyCnt);
        }
        else
        {
            adeicnt.Add(0);
            adeicnt.Add(0);
            adeicnt.Add(0);
            adeicnt.Add(0);
        }
        CampManager.Init(campType, adeicnt);
        Panel_Camp panel_camp = UI.GetPanel<Panel_Camp>();
        panel_camp.Init(0);
        panel_camp.SetVisible(true,false);
    }

    void ShowTip(int id)
    {
        string campName = string.Empty;
        // Id 1 names ZYLM and any other id names HJWD.
        if (id == 1)
        {
            campName = TEXT.LABEL("ZYLM");
        }
        else
        {
            campName = TEXT.LABEL("HJWD");
        }

        string randTip = string.Empty;
        // For a random join the reward text is prefixed with a comma and appended to the camp
        // name. For example, name "A" becomes "A,<reward text>" before being formatted into
        // JoinSuccess.
        if (mIsRandom)
        {
            randTip = string.Format(TEXT.MESSAGE("RandomReward"), CampManager.RandomReward);
            randTip = "," + randTip;
        }

        string msg = string.Format(TEXT.MESSAGE("JoinSuccess"), campName + randTip);

        UI.FloatingBox(msg, 100, default(Color), 400, "UI", "Sound/system/button_click_2");
    }

    void OnSelectL(GameObject go)
    {
        // The left pick is camp 1, shown in red; the right pick below is camp 2, shown in blue.
        // The [rrggbb]…[-] wrappers are NGUI colour tags.
        selCampIdx = 1;
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        string msg = string.Format(TEXT.MESSAGE("JoinCampConfirm"), "[ff4f4f]" + TEXT.LABEL("ZYLM") + "[-]");
        UI.MessageBoxInfo1(msg, "MESSAGE_YES", "MESSAGE_NO", false, "Guide", new MessageCallback_YesNo(MsgBoxCallback_Selectd));
    }

    void MsgBoxCallback_Selectd(bool isYes)
    {
        if (isYes)
        {
            // Joins the camp stored by OnSelectL or OnSelectR, then tells the guide the step is
            // done without waiting for the reply.
            CampManager.CampJoin(selCampIdx, OnSelect);
            if (null != GuideDoneList.Done)
            {
                GuideDoneList.Done();
            }
        }
    }

    void OnSelectR(GameObject go)
    {
        selCampIdx = 2;
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        string msg = string.Format(TEXT.MESSAGE("JoinCampConfirm"), "[79a1e7]" + TEXT.LABEL("HJWD") + "[-]");
        UI.MessageBoxInfo1(msg, "MESSAGE_YES", "MESSAGE_NO", false, "Guide", new MessageCallback_YesNo(MsgBoxCallback_Selectd));
    }

    void OnClickOk(GameObject go)
    {
        // Guards against joining before any camp was picked (selCampIdx still -1).
        if (selCampIdx == -1)
        {
            UI.FloatingBox(TEXT.MESSAGE("SelectCamp"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        CampManager.CampJoin(selCampIdx, OnSelect);

        if (null != GuideDoneList.Done)
        {
            GuideDoneList.Done();
        }
    }

    void MsgBoxCallback1(bool isYes)
    {
        if (isYes)
        {
            // Same join as MsgBoxCallback_Selectd but without notifying the guide.
            CampManager.CampJoin(selCampIdx, OnSelect);
        }
    }

    void OnSelect(PKS_ZC_JOININ_CAMP msg)
    {
        // Success rebuilds the camp panel and hides this one, like OnChangeCamp.
        if (msg.Result)
        {
            CampType campType = (CampType)msg.CampId;
            ShowPanelCamp(campType);
            ShowTip(msg.CampId);
            string resName = string.Empty;
            if (campType == CampType.Hex)
            {
                resName = "zylm";
            }
            else
            {
                resName = "hjwd";
            }
            PLAYER.CurrentActor.m_gaugeBar.UpdateCampIcon(resName);
            SetVisible(false,false);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("JoinFail"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }

        mIsRandom = false;
    }

    #endregion
}
