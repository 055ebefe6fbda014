/*
 * Shows a scrolling carousel of benefit dungeons for one mode (6, 7 or 8), along with arrow
 * buttons, remaining-entry and energy labels, and purchase prompts for extra entries and physical
 * energy. OnAwake caches widgets by name, wires the click handlers and registers UpdateRestTime as
 * PLAYER's benefit-rest refresh callback. Init(mode) fills the grid from PLAYER.DungeonList and
 * stores mMode and mItemCnt, which OnUpdate, the arrows and OnAddClick read later. Buying entries
 * takes two steps: OnAddClick works out the price and sets mIsDiamondEnough, and then the confirm
 * box calls MessageBoxCallback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
public class Panel_BenefitDungeonItem : IPanel
{
    /// <summary>
    /// Widgets under this panel keyed by object name, looked up as "Close", "Add", "Rest", "Energy"
    /// and so on.
    /// </summary>
    Dictionary<string, UILabel>     mLabels;
    Dictionary<string, UISprite>    mSprites;

    UIScrollView mScrollView;
    UIGrid mGrid;
    UICenterOnChild mCenter;
    /// <summary>
    /// Number of dungeon entries in the current mode, written by Init and used by OnUpdate as the
    /// upper bound for centering.
    /// </summary>
    int mItemCnt;
    int mMode;
    /// <summary>
    /// Glow effect under the Add sprite, looked up again on each UpdateRestTime call.
    /// </summary>
    GameObject effObj;
    /// <summary>
    /// Set by OnAddClick from the diamond balance at click time and read later by
    /// MessageBoxCallback, so it reflects the balance when the button was pressed, not when the
    /// purchase is confirmed.
    /// </summary>
    bool mIsDiamondEnough = false;
    /// <summary>
    /// Exchange result from OnEnergyAddClick, kept so MessageBoxCallback_physical can check and
    /// complete it.
    /// </summary>
    Ask<PKS_ZC_EXCHANGERESULTLIST> ask;
    protected override void OnAwake()
    {
        UI.AddPanel(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);


        mScrollView = transform.Find("ScrollView").GetComponent<UIScrollView>();
        mGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        mCenter = mGrid.GetComponent<UICenterOnChild>();

        UIEventListener.Get(mSprites["Close"].gameObject).onClick += OnCloseClick;
        UIEventListener.Get(mSprites["Add"].gameObject).onClick += OnAddClick;
        UIEventListener.Get(mSprites["EnergyAdd"].gameObject).onClick += OnEnergyAddClick;
        UIEventListener.Get(mSprites["I"].gameObject).onClick += OnDescriptionClick;
        UIEventListener.Get(mSprites["Left"].gameObject).onClick += OnLeftClick;
        UIEventListener.Get(mSprites["Right"].gameObject).onClick += OnRightClick;

        // Plain assignment replaces any earlier delegate, so only the most recently awakened
        // instance receives PLAYER's refreshes.
        PLAYER.ReflushBenefitRest = new PLAYER.ReflushBenefitRestCB(UpdateRestTime);
    }

    protected override void OnOpen()
    {
        // Removing before adding keeps a single UpdateEnergy subscription however many times the
        // panel is opened.
        PLAYER.RefreshCurrenciesTask -= UpdateEnergy;
        PLAYER.RefreshCurrenciesTask += UpdateEnergy;

        StartCoroutine(DelayCenterOn());
    }

    protected override void OnSetDepth()
    {
        mScrollView.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
    }

    IEnumerator DelayCenterOn()
    {
        // Waiting until the end of the frame lets the grid layout from Init settle before
        // centering; child 1 is the lowest index that OnUpdate accepts.
        yield return new WaitForEndOfFrame();
        mCenter.CenterOn(mGrid.transform.GetChild(1));
    }

    protected override void OnUpdate()
    {
        #region CenterItem
        // Runs every frame to keep the centered item within indices 1 to mItemCnt-2 and to hide
        // the arrow at either end. For example, with 6 entries, index 1 hides Left, and index 4 or
        // 5 snaps to child 4 and hides Right, so children 0 and 5 are never left centered.
        if (mCenter.centeredObject != null)
        {
            // Index is the value Init passed to OnInvalidate, which equals the child's position in
            // the grid.
            int index = mCenter.centeredObject.GetComponent<ListItem_BenefitDungeonItem>().Index;

            if (index <= 1)
            {
                mSprites["Left"].gameObject.SetActive(false);
                mCenter.CenterOn(mGrid.transform.GetChild(1));
            }
            else
            {
                mSprites["Left"].gameObject.SetActive(true);
            }

            if (index >= mItemCnt - 2)
            {
                // mItemCnt counts only the active entries of this mode, so this clamp targets a
                // visible item.
                mCenter.CenterOn(mGrid.transform.GetChild(mItemCnt - 2));
                mSprites["Right"].gameObject.SetActive(false);
            }
            else
            {
                mSprites["Right"].gameObject.SetActive(true);
            }
        }
        #endregion
    }

    public void Init(int mode)
    {
        mMode = mode;

        int childCount = mGrid.transform.childCount;
        int i = 0;

        // Each of modes 6, 7 and 8 enables exactly one title; any other mode leaves the titles as
        // they were.
        switch (mode)
        {
            case 6:
                mLabels["TypeTitle1"].enabled = true;
                mLabels["TypeTitle2"].enabled = false;
                mLabels["TypeTitle3"].enabled = false;
                break;

            case 7:
                mLabels["TypeTitle1"].enabled = false;
                mLabels["TypeTitle2"].enabled = true;
                mLabels["TypeTitle3"].enabled = false;
                break;

            case 8:
                mLabels["TypeTitle1"].enabled = false;
                mLabels["TypeTitle2"].enabled = false;
                mLabels["TypeTitle3"].enabled = true;
                break;
        }

        // Existing grid children are reused first, and new list items are created only when the
        // list is longer than the child count; i carries on into the hiding loop below.
        for (; i < PLAYER.DungeonList[mode].List.Count;i++ )
        {
            int key = PLAYER.DungeonList[mode].List[i];
            DungeonInfo info = PLAYER.TotalDungeonInfo[mode][key];
            if (i < childCount)
            {
                mGrid.transform.GetChild(i).gameObject.SetActive(true);
                ListItem_BenefitDungeonItem item = mGrid.transform.GetChild(i).GetComponent<ListItem_BenefitDungeonItem>();
                item.OnInvalidate(info,i);
            }
            else
            {
                // New items are parented to the grid, and the Reposition call below sets their
                // final placement.
                ListItem_BenefitDungeonItem item = UI.CreateListItem<ListItem_BenefitDungeonItem>(mGrid.transform, new Vector3(0, 15, 0), null);
                item.OnInvalidate(info,i);
            }
        }
        // Hides leftover children past this mode's list, so a shorter list shown after a longer
        // one shows no stale entries.
        for (; i < childCount; i++)
        {
            mGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        mGrid.Reposition();
        // Counts only the entries of this mode; hidden leftovers are not counted.
        mItemCnt = PLAYER.DungeonList[mode].List.Count;
        UpdateRestTime(mode);
        UpdateEnergy();
    }

    /// <summary>
    /// Refreshes all three benefit timers, then shows the remaining entries for the given mode and
    /// toggles a glow on the Add button. PLAYER also calls this through ReflushBenefitRest.
    /// </summary>
    void UpdateRestTime(int mode)
    {
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_GOLD);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_EXP);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_TREASURE);

        if (mode == 6)
        {
            mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.CoinDungeonCount]);
        }
        else if (mode == 7)
        {
            mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.ExpDungeonCount]);
        }
        else if (mode == 8)
        {
            mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.TreasureDungeonCount]);
        }

        // The glow is taken to be the Add sprite's first child, if it has one.
        if (mSprites["Add"].transform.childCount > 0)
        {
            effObj = mSprites["Add"].transform.GetChild(0).gameObject;
        }
        else
        {
            effObj = null;
        }

        // The glow appears only when no free entries remain and VIP purchases are still allowed;
        // count is the VIP limit minus purchases so far, for example limit 3 and 1 bought gives 2.
        if (mode == 6)
        {
            int count = PLAYER.CurrentActorInfo.VIPData.GetInt("CoinDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.CoinDungeonBuyFreq];
            if (PLAYER.Currrencise[CurrenciesType.CoinDungeonCount] == 0
                    && count > 0)
            {
                // An existing effect is kept, so repeated refreshes show a single glow.
                if (!effObj) effObj = CreateEff("Effect/Guide/UI_effect_Circle_100", mSprites["Add"].transform);
            }
            else if (effObj)
            {
                // DestroyImmediate removes the object at once, so a later childCount check in the
                // same frame no longer finds it.
                Object.DestroyImmediate(effObj);
            }
        }
        else if (mode == 7)
        {
            int count = PLAYER.CurrentActorInfo.VIPData.GetInt("ExpDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.ExpDungeonBuyFreq];
            if (PLAYER.Currrencise[CurrenciesType.ExpDungeonCount] == 0
                && count > 0)
            {
                if (!effObj) effObj = CreateEff("Effect/Guide/UI_effect_Circle_100", mSprites["Add"].transform);
            }
            else if (effObj)
            {
                Object.DestroyImmediate(effObj);
            }
        }
        else if (mode == 8)
        {
            int count = PLAYER.CurrentActorInfo.VIPData.GetInt("TreasureDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.TreasureDungeonBuyFreq];
            if (PLAYER.Currrencise[CurrenciesType.TreasureDungeonCount] == 0
                && count > 0)
            {
                if (!effObj) effObj = CreateEff("Effect/Guide/UI_effect_Circle_100", mSprites["Add"].transform);
            }
            else if (effObj)
            {
                Object.DestroyImmediate(effObj);
            }
        }
    }

    void UpdateEnergy()
    {
        mLabels["Energy"].text = TEXT.LABEL("Physical")+":"+PLAYER.CurrentActorInfo.currencies[CurrenciesType.Physical].ToString();
    }

    /// <summary>
    /// Centers the neighbour to the left; OnUpdate then clamps the result into range. This needs a
    /// centered object.
    /// </summary>
    void OnLeftClick(GameObject go)
    {
        int index = mCenter.centeredObject.GetComponent<ListItem_BenefitDungeonItem>().Index;
        mCenter.CenterOn(mGrid.transform.GetChild(index - 1));
    }

    void OnRightClick(GameObject go)
    {
        int index = mCenter.centeredObject.GetComponent<ListItem_BenefitDungeonItem>().Index;
        mCenter.CenterOn(mGrid.transform.GetChild(index + 1));
    }

    /// <summary>
    /// Shows the coin-dungeon instruction text in every mode.
    /// </summary>
    void OnDescriptionClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        Panel_Instruction panel = UI.GetPanel<Panel_Instruction>();
        string title = TEXT.LABEL("CoinDungeonInstruction");
        string text = TEXT.LABEL("CoinDungeonInstructionDetail");

        panel.SetVisible(true,false);
        panel.Init(title, text);
    }

    /// <summary>
    /// Prices the next entry purchase from the DungeonCost row numbered purchases-so-far plus one,
    /// using a column chosen by mode; after two purchases, for example, row 3 is read.
    /// </summary>
    public void OnAddClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        int resetCount = 0;
        int diamondCount = 0;
        int restCount = 0;
        string messageStr = string.Empty;

        // The buy-count timers are refreshed before the counters below are read.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.CoinDungeonBuyFreq);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.ExpDungeonBuyFreq);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TreasureDungeonBuyFreq);

        if (mMode == 6)
        {
            restCount = PLAYER.CurrentActorInfo.VIPData.GetInt("CoinDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.CoinDungeonBuyFreq];
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.CoinDungeonBuyFreq] +1);
            if (data != null)
            {
                diamondCount = data.GetInt("Coin_stage");
                messageStr = string.Format(TEXT.MESSAGE("CoinDungeonBuy"), diamondCount);
            }
        }
        else if (mMode == 7)
        {
            restCount = PLAYER.CurrentActorInfo.VIPData.GetInt("ExpDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.ExpDungeonBuyFreq];
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.ExpDungeonBuyFreq] + 1);
            if (data != null)
            {
                diamondCount = data.GetInt("Exp_stage");
                messageStr = string.Format(TEXT.MESSAGE("ExpDungeonBuy"), diamondCount);
            }
        }
        else if (mMode == 8)
        {
            restCount = PLAYER.CurrentActorInfo.VIPData.GetInt("TreasureDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.TreasureDungeonBuyFreq];
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.TreasureDungeonBuyFreq] +1);
            if (data != null)
            {
                diamondCount = data.GetInt("Gem_stage");
                messageStr = string.Format(TEXT.MESSAGE("TreasureDungeonBuy"), diamondCount);
            }
        }

        // A positive restCount asks for confirmation with the price, zero offers the pay box, and
        // a negative value shows nothing. If the DungeonCost row is missing, the price stays 0 and
        // the message stays empty.
        if (restCount > 0)
        {
            UI.MessageBoxInfo1(messageStr, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", MessageBoxCallback);
        }
        else if (restCount == 0)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("WonderLandTimeNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, null);
        }

        // The diamond check runs whichever box was shown; with a price of 0 it always sets true.
        if (PLAYER.Currrencise[CurrenciesType.Diamond] >= diamondCount)
        {
            mIsDiamondEnough = true;
        }
        else
        {
            mIsDiamondEnough = false;
        }
    }

    //buy physical power
    void OnEnergyAddClick(GameObject go)
    {
        // The exchange is prepared up front; its args[2] and args[3] are passed to the message box
        // as the money and amount shown.
        ask = Exchanger.Exchange(CurrenciesType.Physical);

        int count = PLAYER.CurrentActor.Info.VIPData.GetInt("PhysicalBuyFreq")
                    - PLAYER.CurrentActor.Info.currencies[CurrenciesType.PhysicalBuyFreq];

        int money = (int)ask.args[2];
        int count1 = (int)ask.args[3];
        // count is the VIP physical-buy limit minus purchases so far; positive shows the offer,
        // zero shows the out-of-purchases box, and negative shows nothing.
        if (count > 0)
        {
            UI.MessageBoxInfo(MESSAGE_BUYTYPE.DIAMOND, MESSAGE_TARGETTYPE.STAMINA, money, count1, count, MessageBoxCallback_physical);
        }
        else
        {
            if(count == 0)
                UI.MessageBoxInfo1(TEXT.LABEL("WonderLandTimeNotEnough"), "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", UI.PayBoxCallBack);
        }
    }

    void OnCloseClick(GameObject go)
    {
        // With no close handler set, control returns to the Panel_BenefitDungeon list panel before
        // this panel hides.
        if (OnCloseEvent == null)
        {
            Panel_BenefitDungeon panel = UI.GetPanel<Panel_BenefitDungeon>();
            panel.Init();
            panel.SetVisible(true,false);
        }
        SetVisible(false,false);
    }

    /// <summary>
    /// Confirm-box callback: sends the buy request for mMode when diamonds sufficed at click time,
    /// or otherwise offers a diamond purchase.
    /// </summary>
    void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            if(mIsDiamondEnough)
                NET.GAME_REQ.Request_BenefitDungeonBuy(mMode);
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }
    }

    /// <summary>
    /// Shows the success box, completes the stored exchange through its callback and then refreshes
    /// the energy label, in that order, but only when the exchange can succeed.
    /// </summary>
    void MessageBoxCallback_physical(bool isYes)
    {
        if (isYes)
        {
            if (ask.CanBeTrue)
            {
                UI.TradeCompleteBox(TRADE_TYPE.BuySuccess , 100, COLOR.LightGreenColor );  
                ask.callback(isYes, null);
                UpdateEnergy();
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }
    }
}
