/*
 * Shows a reward popup for one activity quest and picks its look and button action from the
 * quest's ActiveType: 1 is a timed physical pickup, 2 a plain claim, and 3 and 4 are month and
 * week cards with remaining-day counts. Init must be called with the quest before the panel opens,
 * because OnOpen reads myInfo throughout. The button either asks the quest for its reward, whose
 * reply passes through GetResResult and DoReward to Panel_Activity, or, for a finished card near
 * its end, goes to the VIP panel through OnContinueRecharge. After each open, the reward row of
 * text, icon and count is laid out left to right.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Message.Server.Game.Protocol.ZC;
using Message.Server.Game.Protocol.CZ;

public class Panel_ActivityReward : IPanel
{
    /// <summary>
    /// Labels and sprites under this panel, keyed by the strings the code looks up, such as "Btn",
    /// "Icon" and "Description".
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    /// <summary>
    /// Quest being shown, set by Init; OnOpen and the click handlers dereference it without a null
    /// check.
    /// </summary>
    IActivityQuest myInfo;

    /// <summary>
    /// color1 is the label outline used with the red button, color2 with the green Pay button and
    /// color3 with the gray disabled button.
    /// </summary>
    [SerializeField]
    public Color color1;

    [SerializeField]
    public Color color2;

    [SerializeField]
    public Color color3;

    bool isPackFull = false;

    /// <summary>
    /// height1 is the background height for types 3 and 4 and height2 for type 2; posY1 is the
    /// button's Y for types 1, 3 and 4 and posY2 for type 2.
    /// </summary>
    int height1 = 400;
    int height2 = 246;
    float posY1 = -75;
    float posY2 = -45;

    protected override void OnAwake()
    {
        // Registers the panel so other code can fetch it through UI.GetPanel.
        UI.AddPanel<Panel_ActivityReward>(this);

        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;

    }
    protected override void OnOpen()
    {
        this.gameObject.SetActive(true);
        mLabels["Text"].text = TEXT.LABEL("Reward");
        mLabels["Num"].text = myInfo.ResCnt;

        // The button is shown again first because a finished card may have hidden it on an earlier
        // open.
        mSprites["Btn"].gameObject.SetActive(true);
        if (myInfo.ActiveType == 1)
        {
            mLabels["Already"].gameObject.SetActive(false);
            // Each branch reassigns the click handler because a finished-card open may have left
            // OnContinueRecharge attached.
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
            mSprites["Icon"].spriteName = "m004";
            mSprites["Bg"].spriteName = "bg_blue";
            mLabels["Title"].text = TEXT.LABEL("ActivityDPWC");
            mSprites["L"].spriteName = mSprites["R"].spriteName = "bian2";
            // Starts with the current pickup window; if pickup is not available yet, the next
            // window is shown instead, and the button turns gray with its collider off so it can't
            // be clicked.
            DateTime[] timeAry = myInfo.GetCurTimeAry();
            if (myInfo.CanGetPhysical)
            {
                mSprites["Btn"].spriteName = "Btn_Red";
                mSprites["Btn"].collider.enabled = true;
                mLabels["Btn"].text = TEXT.LABEL("ReceivePhysical");
                mLabels["Btn"].effectColor = color1;
            }
            else 
            {
                timeAry = myInfo.GetNextTimeAry();
                mSprites["Btn"].spriteName = "Btn_Gray";
                mSprites["Btn"].collider.enabled = false;
                mLabels["Btn"].text = TEXT.LABEL("NotTime");
                mLabels["Btn"].effectColor = color3;
            }

            // The "HH : mm" format turns 12:30 into "12 : 30"; the description takes the start,
            // the end and the amount.
            string time1 = string.Format("{0:HH : mm}", timeAry[0]);
            string time2 = string.Format("{0:HH : mm}", timeAry[1]);
            string description = string.Format(TEXT.LABEL("ActivityPhyDes"), time1, time2, myInfo.ResCnt);
            mLabels["Description"].text = description;
            Vector3 pos = mSprites["Btn"].transform.localPosition;
            pos.y = posY1;
            mSprites["Btn"].transform.localPosition = pos;
        }
        else if (myInfo.ActiveType == 2)
        {
            mLabels["Already"].gameObject.SetActive(false);
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
            mSprites["Bg"].spriteName = "bg2";
            mSprites["Icon"].spriteName = "wipe";
            mLabels["Title"].text = TEXT.LABEL("ReceiveReward");
            mSprites["L"].spriteName = mSprites["R"].spriteName = "bian2";

            mSprites["Btn"].collider.enabled = true;
            mSprites["Btn"].spriteName = "Btn_Red";
            mLabels["Btn"].text = TEXT.LABEL("PetWay1Go");
            mLabels["Btn"].effectColor = color1;

            // The plain claim has no description, so it uses the shorter background and raises the
            // button to posY2.
            mLabels["Description"].text = string.Empty;
            mSprites["Bg"].height = height2;
            Vector3 pos = mSprites["Btn"].transform.localPosition;
            pos.y = posY2;
            mSprites["Btn"].transform.localPosition = pos;
        }
        else if (myInfo.ActiveType == 3)
        {
            mLabels["Already"].gameObject.SetActive(false);
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
            mSprites["Btn"].collider.enabled = true;
            mSprites["Bg"].spriteName = "hBg";
            mSprites["Icon"].spriteName = "diamond1";
            mSprites["Icon"].SetDimensions(50, 50);
            mLabels["Title"].text = TEXT.LABEL("Card");
            mSprites["L"].spriteName = mSprites["R"].spriteName = "bian1";
            // For a finished card, RestDay above the notify threshold hides the button and shows
            // the "Already" label; otherwise a green Pay button goes to recharge. With a threshold
            // of 3, RestDay 5 gives "Already" and RestDay 3 gives Pay.
            if (myInfo.MyState == ActivityState.Finish)
            {
                if (myInfo.RestDay > VIPManager.Inst.MonthCardNotifyDays)
                {
                    mSprites["Btn"].gameObject.SetActive(false);
                    mLabels["Already"].gameObject.SetActive(true);
                }
                else 
                {
                    mSprites["Btn"].gameObject.SetActive(true);
                    mSprites["Btn"].spriteName = "Btn_Green";
                    mLabels["Btn"].text = TEXT.LABEL("Pay");
                    mLabels["Btn"].effectColor = color2;
                    UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnContinueRecharge;
                }
            }
            else
            {
                mSprites["Btn"].gameObject.SetActive(true);
                mSprites["Btn"].spriteName = "Btn_Red";
                mLabels["Btn"].text = TEXT.LABEL("PetWay1Go");
                mLabels["Btn"].effectColor = color1;
            }

            // Remaining days at or below the threshold are wrapped in an NGUI color tag that "[-]"
            // closes, so RestDay 2 with a threshold of 3 becomes "[ff0000]2[-]".
            string red = string.Empty;
            if (myInfo.RestDay <= VIPManager.Inst.MonthCardNotifyDays)
            {
                red = "[ff0000]";
            }

            string description = string.Format(TEXT.LABEL("ActivityCardDes"), red+ myInfo.RestDay + "[-]", ActivityManager.CardDays);
            mLabels["Description"].text = description;

            mSprites["Bg"].height = height1;
            Vector3 pos = mSprites["Btn"].transform.localPosition;
            pos.y = posY1;
            mSprites["Btn"].transform.localPosition = pos;
        }
        else if (myInfo.ActiveType == 4)
        {
            mLabels["Already"].gameObject.SetActive(false);
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
            mSprites["Btn"].collider.enabled = true;
            mSprites["Bg"].spriteName = "hBg";
            mSprites["Icon"].spriteName = "diamond2";
            mLabels["Title"].text = TEXT.LABEL("WeekCard");
            mSprites["L"].spriteName = mSprites["R"].spriteName = "bian1";
            if (myInfo.MyState == ActivityState.Finish)
            {
                if (myInfo.WeekRestDay > VIPManager.Inst.WeekCardNotifyDays)
                {
                    mSprites["Btn"].gameObject.SetActive(false);
                    mLabels["Already"].gameObject.SetActive(true);
                }
                else
                {
                    mSprites["Btn"].gameObject.SetActive(true);
                    mSprites["Btn"].spriteName = "Btn_Green";
                    mLabels["Btn"].text = TEXT.LABEL("Pay");
                    mLabels["Btn"].effectColor = color2;
                    UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnContinueRecharge;
                }
            }
            else
            {
                mSprites["Btn"].gameObject.SetActive(true);
                mSprites["Btn"].spriteName = "Btn_Red";
                mLabels["Btn"].text = TEXT.LABEL("PetWay1Go");
                mLabels["Btn"].effectColor = color1;
            }
            string red = string.Empty;
            if (myInfo.WeekRestDay <= VIPManager.Inst.WeekCardNotifyDays)
            {
                red = "[FF3838]";
            }
            // The week card's total length is fixed at 7 here, while the month card uses
            // ActivityManager.CardDays.
            string description = string.Format(TEXT.LABEL("WeekCardDes"), red + myInfo.WeekRestDay + "[-]", 7);
            mLabels["Description"].text = description;
            mSprites["Bg"].height = height1;
            Vector3 pos = mSprites["Btn"].transform.localPosition;
            pos.y = posY1;
            mSprites["Btn"].transform.localPosition = pos;
        }


        // GetComponentsInChildren also returns Bg1's own widget, so subtracting Bg1's width leaves
        // the summed width of its active children. The row is then centred: each element is placed
        // at the previous centre plus two half-widths plus a 5 px gap. For Text 100, Icon 50 and
        // Num 40, addWidth is 190, so Text goes to -45, Icon to 35 and Num to 85.
        int addWidth=0;
        UIWidget[] childs = mSprites["Bg1"].transform.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget child in childs)
        {
            addWidth += child.width;
        }
        addWidth -= mSprites["Bg1"].width;

        Vector3 spanPos = mLabels["Text"].transform.localPosition;
        spanPos.x = -addWidth * 0.5f + mLabels["Text"].width * 0.5f;
        mLabels["Text"].transform.localPosition = spanPos;

        spanPos = mSprites["Icon"].transform.localPosition;
        spanPos.x = mLabels["Text"].transform.localPosition.x + mLabels["Text"].width * 0.5f + mSprites["Icon"].width * 0.5f + 5;
        mSprites["Icon"].transform.localPosition = spanPos;

        spanPos = mLabels["Num"].transform.localPosition;
        spanPos.x = mSprites["Icon"].transform.localPosition.x + mSprites["Icon"].width * 0.5f + mLabels["Num"].width * 0.5f + 5;
        mLabels["Num"].transform.localPosition = spanPos;

    }

    /// <summary>
    /// Opens the VIP panel and hides this one.
    /// </summary>
    void OnContinueRecharge(GameObject obj)
    {
        OpenVIP();
        SetVisible(false);
    }

    /// <summary>
    /// For every type, this records the quest in ActivityManager.curQuest and requests its reward,
    /// with GetResResult as the callback. Card types then also hide the panel: with no days left
    /// they offer to buy the card, and while Active they send the DiamondMonth or DiamondWeek
    /// reward request.
    /// </summary>
    void OnBtnClick(GameObject go)
    {
        ActivityManager.curQuest = myInfo;
        myInfo.GetRes(GetResResult);
        if (myInfo.ActiveType == 3)
        {
            SetVisible(false);

            if (myInfo.RestDay <= 0)
            {
                UI.MessageBoxInfo1(TEXT.MESSAGE("BuyMonthCard"), "MESSAGE_YES", "MESSAGE_NO", false, "UI", MessageBoxBuyMonthCard);
            }
            else if (myInfo.MyState == ActivityState.Active)
            {
                NET.GAME_REQ.Request_ActivityGetReward(PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondMonth);
            }

        }
        
        if (myInfo.ActiveType == 4)
        {
            SetVisible(false);

            if (myInfo.WeekRestDay <= 0)
            {
                // The week card reuses the month-card callback, since both only open the VIP
                // panel.
                UI.MessageBoxInfo1(TEXT.MESSAGE("BuyWeekCard"), "MESSAGE_YES", "MESSAGE_NO", false, "UI", MessageBoxBuyMonthCard);
            }
            else if(myInfo.MyState == ActivityState.Active)
            {
                NET.GAME_REQ.Request_ActivityGetReward(PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondWeek);
            }

        }
    }

    /// <summary>
    /// Only a "yes" answer opens the VIP panel; "no" does nothing.
    /// </summary>
    void MessageBoxBuyMonthCard(bool isYes)
    {
        if (isYes)
        {
            OpenVIP();
        }
    }

    void OpenVIP()
    {
        Panel_VIP panel = UI.GetPanel<Panel_VIP>();
        // The VIP panel is put into its Normal state before it is shown.
        panel.Init(Panel_VIP.State.Normal);
        panel.SetVisible(true);
    }

    void GetResResult(PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        // Refreshes the dungeon entry panel only if it exists and is visible, then passes the
        // reply on.
        Panel_DungeonEntry baseMapTask = UI.GetPanelExist<Panel_DungeonEntry>();
        if (baseMapTask && baseMapTask.IsVisible())
            baseMapTask.Invalidate();
        DoReward(msg);
    }
    /// <summary>
    /// 关闭自己，并发打开物品获得
    /// </summary>
    void DoReward(PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        // Hands the quest and the server reply to Panel_Activity, then hides this popup.
        Panel_Activity baseMapTask = UI.GetPanel<Panel_Activity>();
        baseMapTask.GetResResult(myInfo, msg);
        SetVisible(false);
    }
    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
    public void Init(IActivityQuest myInfo)
    {
        this.myInfo = myInfo;
    }

    protected override void OnSetDepth()
    {
        // Sets the position outright to (0, 0, -400), which also clears any X and Y offset.
        transform.localPosition = Vector3.forward * -400;
    }
}
