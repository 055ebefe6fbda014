/*
 * Runs the VIP screen and its card message popup. Panel_VIP switches through State between three
 * views: recharge content, a VIP preview and a purchase record. UpdateBtn toggles which child
 * objects are active, and OnInvalidate refreshes the active one. UpdateVIPInfo derives the level
 * and the progress bar from VIPManager's experience. MsgPanel is a child popup that Panel_VIP
 * opens through ShowMsgPanel; on each activation it rebuilds its texts and rebinds its OK button
 * from the item type and the "Permanent" gift pack's state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup for one card-type recharge item. Init must set the item before the object is activated,
/// because Refresh runs from OnEnable.
/// </summary>
public class MsgPanel : MonoBehaviour
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    UILabel mBtnLabel;
    RechargeItem myItem;
    public void Init(RechargeItem item)
    {
        myItem = item;
    }

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnClickOk;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnClickOk;
        mBtnLabel = mSprites["OK"].transform.FindChild("Label").GetComponent<UILabel>();
    }

    void Start()
    {
        // Start runs only once, after Awake and the first OnEnable, and deactivates the popup.
        gameObject.SetActive(false);
    }

    void Refresh()
    {
        if (myItem == null)
        {
            return;
        }

        // The caption and handler are reset to plain close first. This stops a handler bound on an
        // earlier showing, such as renewal, from carrying over when no branch below rebinds.
        mBtnLabel.text = TEXT.LABEL("OK");
        UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnClickOk;

        // Each type uses one index into the "Permanent" gift pack's stateList and giftList: the
        // month card uses 1, the week card 0, and the permanent card 2.
        if (myItem.Type == 5005)//monthCard
        {
            GiftPack7 timeLimitG = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
            mLabels["Text1"].text = string.Format(TEXT.LABEL("MonthCardMsg1"), VIPManager.Inst.MonthCardDiamondPerDay);
            // Text2 gets the player's remaining DiamondObtainFreq count as its first format
            // argument.
            mLabels["Text2"].text = string.Format(TEXT.LABEL("MonthCardRestDay"), PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq], 30);
            mLabels["Text3"].text = string.Format(TEXT.MESSAGE("CardTip"), VIPManager.Inst.MonthCardNotifyDays);

            // State 1 turns the button into a claim. If the remaining count is also at or under
            // MonthCardNotifyDays, Text3 switches to the renewal hint. For example, with 3 left
            // and a notify value of 5, the button claims and Text3 shows RenewalAfterObtain.
            if (timeLimitG.stateList[1] == 1)//Can Recv Month
            {
                mBtnLabel.text = TEXT.LABEL("BtnObtain");
                UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnMonthRewardClick;
                if (PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq] <= VIPManager.Inst.MonthCardNotifyDays)
                {
                    mLabels["Text3"].text = string.Format(TEXT.LABEL("RenewalAfterObtain"));
                }
            }
            else if (timeLimitG.stateList[1] == 2)
            {
                // In state 2, the button becomes a renewal payment only when the remaining count
                // is at or under the notify value. Otherwise the button keeps closing the popup.
                if (PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq] <= VIPManager.Inst.MonthCardNotifyDays)
                {
                    mBtnLabel.text = TEXT.LABEL("Pay");
                    UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnMonthRenewalClick;
                    mLabels["Text3"].text = string.Empty;
                }
            }
        }
        else if (myItem.Type == 5001)//WeekCard
        {
            // Same flow as the month card, using index 0 and the week-card count and settings.
            GiftPack7 timeLimitG = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
            mLabels["Text1"].text = string.Format(TEXT.LABEL("WeekCardMsg1"), VIPManager.Inst.WeekCardDiamondPerDay);
            mLabels["Text2"].text = string.Format(TEXT.LABEL("MonthCardRestDay"), PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq], 7);
            mLabels["Text3"].text = string.Format(TEXT.MESSAGE("CardTip"), VIPManager.Inst.WeekCardNotifyDays);

            if (timeLimitG.stateList[0] == 1)//Can Recv Week
            {
                mBtnLabel.text = TEXT.LABEL("BtnObtain");
                UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnWeekRewardClick;
                if (PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq] <= VIPManager.Inst.WeekCardNotifyDays)
                {
                    mLabels["Text3"].text = string.Format(TEXT.LABEL("RenewalAfterObtain"));
                }
            }
            else if (timeLimitG.stateList[0] == 2)
            {
                if (PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq] <= VIPManager.Inst.WeekCardNotifyDays)
                {
                    mBtnLabel.text = TEXT.LABEL("Pay");
                    UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnWeekRenewalClick;
                    mLabels["Text3"].text = string.Empty;
                }
            }
        }
        else if (myItem.Type == 5010)//Permanent
        {
            // The permanent card shows no counts and offers no renewal. Its button claims only in
            // state 1.
            GiftPack7 timeLimitG = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
            mLabels["Text1"].text = string.Format(TEXT.LABEL("ForeverCardMsg1"), VIPManager.Inst.PermanentCardDiamondPerDay);
            mLabels["Text2"].text = string.Empty;
            mLabels["Text3"].text = string.Empty;

            if (timeLimitG.stateList[2] == 1)
            {
                mBtnLabel.text = TEXT.LABEL("BtnObtain");
                UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnForeverRewardClick;
            }
        }
    }

    void OnEnable()
    {
        Refresh();
    }

    void OnClickOk(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void OnMonthRewardClick(GameObject go)
    {
        GiftPack7 timeLimitG = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
        // Claims the gift at the same index the month branch of Refresh checked, then closes the
        // popup.
        timeLimitG.GetReward(timeLimitG.giftList[1].ID);
        gameObject.SetActive(false);
    }
    void OnWeekRewardClick(GameObject go)
    {
        GiftPack7 timeLimitG = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
        timeLimitG.GetReward(timeLimitG.giftList[0].ID);
        gameObject.SetActive(false);
    }
    void OnForeverRewardClick(GameObject go)
    {
        GiftPack7 timeLimitG = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
        timeLimitG.GetReward(timeLimitG.giftList[2].ID);
        gameObject.SetActive(false);
    }
    void OnMonthRenewalClick(GameObject go)
    {
        // Renewal looks up the recharge item by its type key and starts a purchase with its cost
        // and the player's diamond count.
        RechargeItem item = VIPManager.Inst.RechargeItems[5005];
        VIPManager.Inst.PayForProduct(
            item.Type.ToString(),
            item.Type.ToString(),
            item.Cost,
            PLAYER.PayServerID.ToString(),
            PLAYER.Currrencise[CurrenciesType.Diamond],
            string.Empty,
            0, 0, 1, "Diamond", 10
          );
        gameObject.SetActive(false);
    }

    void OnWeekRenewalClick(GameObject go)
    {
        RechargeItem item = VIPManager.Inst.RechargeItems[5001];
        VIPManager.Inst.PayForProduct(
            item.Type.ToString(),
            item.Type.ToString(),
            item.Cost,
            PLAYER.PayServerID.ToString(),
            PLAYER.Currrencise[CurrenciesType.Diamond],
            string.Empty,
            0, 0, 1, "Diamond", 10
          );
        gameObject.SetActive(false);
    }
}
public class Panel_VIP : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    UISlider mSlider;
    VIPManager mManager;
    VIPContent mContent;
    VIPPreview mPreview;
    VIPRecord mRecord;

    /// <summary>
    /// Static callback that runs once when the panel closes and is then cleared, so each
    /// registration fires at most once.
    /// </summary>
    public static PayBoxFinish OnPayFinish;
    public delegate void PayBoxFinish();

    /// <summary>
    /// Selects which child view is shown. The values start at 1.
    /// </summary>
    public enum State
    {
        Normal = 1,

        Preview = 2,

        Record = 3,
    }

    MsgPanel msgPanel;
    Panel_VIP.State mState = Panel_VIP.State.Normal;
    /// <summary>
    /// Records whether Panel_Resources was already visible when Init ran, so closing hides that
    /// panel only if it was not.
    /// </summary>
    bool isResOpen;

    public Panel_VIP()
    {

    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_VIP>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mContent = transform.FindChild("Content").GetComponent<VIPContent>();
        
        UIEventListener.Get(mSprites["Power"].gameObject).onClick = OnPowerClick;
        UIEventListener.Get(mSprites["Record"].gameObject).onClick = OnRecordClick;
        UIEventListener.Get(mSprites["Return"].gameObject).onClick = OnReturnClick;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;

        mSlider = transform.GetComponentInChildren<UISlider>();
        mManager = VIPManager.Inst;
        mContent = transform.FindChild("Content").GetComponent<VIPContent>();
        mPreview = transform.FindChild("VIPPreview").GetComponent<VIPPreview>();
        mRecord = transform.FindChild("Record").GetComponent<VIPRecord>();

        msgPanel = transform.FindChild("MsgPanel").GetComponent<MsgPanel>();
        
        mContent.gameObject.SetActive(true);
    }

    protected override void OnOpen()
    {
        Panel_Resources res = UI.GetPanel<Panel_Resources>();
        
        // Shows the resources panel on every open. OnCloseClick reverses this only when isResOpen
        // is false.
        UI.SetVisiblePanel<Panel_Resources>(true);
    }

    protected override void OnInvalidate()
    {
        UpdateVIPInfo();

        // The level text and slider refresh in every state, but only the view matching mState is
        // rebuilt.
        if (mState == State.Normal)
        {
            mContent.Init();
        }
        else if (mState == State.Preview)
        {
            mPreview.UpdateTitle(-1);
        }
        else if(mState == State.Record)
        {
            mRecord.Init();
        }
    }

    public void SetPowerEvent(bool enable)
    {
        // Toggles the sprite named "Event" under the Power button.
        mSprites["Power"].transform.FindChild("Event").GetComponent<UISprite>().enabled = enable;
    }

    #region 按鈕事件
    public void OnPowerClick(GameObject obj)
    {
        mState = State.Preview;
        UpdateBtn();
        // The state changes first; UpdateBtn then activates the preview objects, and OnInvalidate
        // refreshes the view that is now active.
        OnInvalidate();
    }

    private void OnRecordClick(GameObject obj)
    {
        mState = State.Record;
        UpdateBtn();
        OnInvalidate();
    }

    private void OnReturnClick(GameObject obj)
    {
        mState = State.Normal;
        // Returning only switches visibility and does not rebuild the content list.
        UpdateBtn();
    }

    private void OnCloseClick(GameObject obj)
    {
        if (OnPayFinish != null)
        {
            OnPayFinish();
            OnPayFinish = null;
        }

        if (!isResOpen)
        {
            UI.SetVisiblePanel<Panel_Resources>(false);
        }
        SetVisible(false);
    }
    #endregion

    private void UpdateVIPInfo()
    {
        // vip基本信息
        int lower;
        // Calc.GetVIPLevelByExp returns the level and fills lower, upper and obtain, and the level
        // is written back to the manager. For example, lower 100, upper 300 and obtain 50 give a
        // slider of 50 / 200 = 0.25 and restExp of 200 - 50 = 150.
        int upper;
        int obtain = 0;
        mManager.VIPLevel = Calc.GetVIPLevelByExp(mManager.VIPExp, out lower, out upper, out obtain);
        mLabels["VIP"].text = "VIP" + mManager.VIPLevel;
        mSlider.value = (float)obtain / (upper - lower);
        int restExp = (upper - lower)-obtain;
        int newVipLevel = 0;
        // At or above MaxLevel, the tip shows the max-level text. Otherwise it shows restExp and
        // the next level number.
        if (mManager.VIPLevel >= mManager.MaxLevel)
        {
            mLabels["Ptip"].text = TEXT.LABEL("AlreadyMaxLevel");
        }
        else
        {
            newVipLevel = mManager.VIPLevel + 1;
            mLabels["Ptip"].text = string.Format(TEXT.LABEL("VIPRest"), restExp, newVipLevel);
        }
    }

    private void UpdateBtn()
    {
        if (mState == State.Normal)
        {
            mSprites["Power"].gameObject.SetActive(true);
            mSprites["Record"].gameObject.SetActive(true);
            mSprites["Return"].gameObject.SetActive(false);
            mContent.gameObject.SetActive(true);
            mPreview.gameObject.SetActive(false);
            mRecord.gameObject.SetActive(false);
        }
        else
        {
            mSprites["Power"].gameObject.SetActive(false);
            mSprites["Record"].gameObject.SetActive(false);
            mSprites["Return"].gameObject.SetActive(true);

            if (mState == State.Record)
            {
                mContent.gameObject.SetActive(false);
                mPreview.gameObject.SetActive(false);
                mRecord.gameObject.SetActive(true);
                // Entering the record view resets the page counter and clears the manager's held
                // records before requesting the next page.
                mManager.curRecPage = 0;
                mManager.Clear();
                mManager.RequestNextPage();
            }
            else if (mState == State.Preview)
            {
                mContent.gameObject.SetActive(false);
                mPreview.gameObject.SetActive(true);
                mRecord.gameObject.SetActive(false);
                // The preview is initialized on entry, and OnInvalidate then calls UpdateTitle(-1)
                // on it.
                mPreview.Init();
            }
        }
    }

    /// <summary>
    /// The item is set before activation, because activation triggers MsgPanel's Refresh through
    /// OnEnable.
    /// </summary>
    public void ShowMsgPanel(RechargeItem item)
    {
        msgPanel.Init(item);
        msgPanel.gameObject.SetActive(true);
    }

    public void Init(Panel_VIP.State state = State.Normal)
    {
        // Captured before anything else so OnCloseClick can restore the resources panel's earlier
        // visibility.
        isResOpen = UI.IsPanelVisible<Panel_Resources>();

        mState = state;
        // Sets the view and the level info but does not call OnInvalidate, so no view is rebuilt
        // here.
        UpdateBtn();
        UpdateVIPInfo(); 
    }

    public void UpdateRecord()
    {
        // Activates and refills the record view whatever mState is.
        mRecord.gameObject.SetActive(true);
        mRecord.Init();
    }    
}
