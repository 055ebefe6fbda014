/*
 * Shows a popup that tells the player where to obtain something, in one of four layouts picked by
 * Init's type argument: dungeon drop rows for a material, three resource-gathering ways, two
 * monster-card ways, or a skill-book view. OnAwake must run before Init, because it looks up the
 * four layout roots and fills the label and sprite dictionaries, keyed by element name, that every
 * other method reads. Init stores the drop info and coin type that the click handlers use later.
 * Closing goes through OnBackBtnClick, which runs a one-shot close callback, may tween the panel
 * back to x = 0, and then fires OnClose or hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Message.Server.Game.Protocol.CZ;

public class Panel_GetMaterial : IPanel
{
    /// <summary>
    /// Raised by OnBackBtnClick and cleared right after. When it has no subscriber, the back button
    /// hides the panel directly.
    /// </summary>
    public event System.Action OnClose;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Drop info for the material layout, stored by Init. OnFuBenBtnClick and UpdateIcon index its
    /// DropPosition list by row.
    /// </summary>
    private DropInfo myMat;
    private Transform GetMaterial;
    private Transform GetResources;
    private Transform GetMonsterCard;
    private Transform SkillBook;
    /// <summary>
    /// Mask alpha used when Panel_EquipCombine is visible, which leaves the mask almost
    /// transparent. FullAlphaVal is used otherwise.
    /// </summary>
    private const float AlphaVal = 0.01f;
    private const float FullAlphaVal = 0.686f;

    /// <summary>
    /// Shared by every instance. Its Done action, if set, runs after each dungeon row click,
    /// whether or not the dungeon could be entered.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    public delegate void CloseCallback();
    /// <summary>
    /// Set through SetCloseCallBack. It is cleared after it runs once in OnBackBtnClick.
    /// </summary>
    private CloseCallback mCloseCallBack;

    /// <summary>
    /// Type 1 shows the material layout, 2 resources, 3 monster cards and 4 the skill book. Types 2
    /// to 4 return early, so myMat is stored and the drop rows filled only for type 1 or an
    /// unlisted value, and in that case myMat must not be null. The coin type is saved first for
    /// every type because OnWay3BtnClick reads it.
    /// </summary>
    public void Init(DropInfo myMat = null, CurrenciesType coinType = CurrenciesType.none, int type = 1)
    {
        myCoinType = coinType;
        mLabels["Back"].text = Mu3.TEXT.LABEL("BACK");
        // Both way buttons are refreshed on every Init, even for layouts that hide them, so their
        // state follows the current daily and unlock status.
        UpdateWay1();
        UpdateWay2();
        if (type == 1)
        {
            GetMaterial.gameObject.SetActive(true);
            GetResources.gameObject.SetActive(false);
            GetMonsterCard.gameObject.SetActive(false);
            SkillBook.gameObject.SetActive(false);

            // Over Panel_EquipCombine the mask gets alpha 0.01; otherwise it gets 0.686.
            if (UI.GetPanel<Panel_EquipCombine>().IsVisible()) mSprites["Mask"].alpha = AlphaVal;
            else mSprites["Mask"].alpha = FullAlphaVal;
        }
        else if (type == 2)
        {
            SkillBook.gameObject.SetActive(false);
            GetMonsterCard.gameObject.SetActive(false);
            GetMaterial.gameObject.SetActive(false);
            GetResources.gameObject.SetActive(true);
            return;
        }
        else if (type == 3)
        {
            GetMonsterCard.gameObject.SetActive(true);
            GetMaterial.gameObject.SetActive(false);
            GetResources.gameObject.SetActive(false);
            SkillBook.gameObject.SetActive(false);
            return;
        }
        else if (type == 4)
        {
            SkillBook.gameObject.SetActive(true);
            // The skill book component receives SkillBookGetClose, so closing it hides this whole
            // panel.
            SkillBook.GetComponent<SkillBookGet>().Init(SkillBookGetClose);
            GetMonsterCard.gameObject.SetActive(false);
            GetMaterial.gameObject.SetActive(false);
            GetResources.gameObject.SetActive(false);
            return;
        }
        this.myMat = myMat;
        UI.UpdateItemIconSprite(mSprites["MatIcon"], myMat.AtlasName, myMat.IconName);
        mLabels["MatName"].text = myMat.CNName;
        int curCount = 0;
        // Rows use a 1-based name suffix. For example, index 0 fills FuBenBG1, FuBenName1, TiShi1
        // and Icon1.
        for (int i = 0; i < myMat.DropPosition.Count; i++)
        {
            GameObject go = mSprites["FuBenBG" + (i + 1)].gameObject;
            UIEventListener.Get(go).onClick = OnFuBenBtnClick;
            // A row is shown as enterable only when the position is open and, cast to DungeonInfo,
            // CanEnter. Otherwise the name and hint turn red and the icon turns black.
            if (myMat.DropPosition[i].IsOpen && (myMat.DropPosition[i] as DungeonInfo).CanEnter)
            {
                mLabels["FuBenName" + (i + 1)].color = COLOR.BlackDarkColor;
                mLabels["TiShi" + (i + 1)].color = new Color(0f, 0.427f, 0.16f);
                mLabels["TiShi" + (i + 1)].text = Mu3.TEXT.LABEL("Get_QianWang");
                mSprites["Icon" + (i + 1)].color = Color.white;
            } 
            else
            {
                mLabels["FuBenName" + (i + 1)].color = COLOR.RedDarkColor;
                mLabels["TiShi" + (i + 1)].color = COLOR.RedDarkColor;
                mLabels["TiShi" + (i + 1)].text = Mu3.TEXT.LABEL("Get_GuanBi");
                mSprites["Icon" + (i + 1)].color = Color.black;
            }

            UpdateIcon(i);
            mLabels["FuBenName" + (i + 1)].text = myMat.DropPosition[i].CNName;
            mLabels["FuBenName" + (i + 1)].transform.parent.gameObject.SetActive(true);
            // curCount ends as the number of filled rows. For example, 2 drop positions leave
            // curCount at 2, so the loop below hides only row 3.
            curCount = i + 1;
        }

        for (int i = curCount; i < 3; i++) // The max number of dungoenInfo in a card is 3.
            mLabels["FuBenName" + (i + 1)].transform.parent.gameObject.SetActive(false);
    }

    private void SkillBookGetClose()
    {
        SetVisible(false);
    }

    /// <summary>
    /// Zeroes the four borders of the icon's current atlas sprite data while the icon is swapped.
    /// Afterwards it writes the saved values back onto that same UISpriteData object read before
    /// the update.
    /// </summary>
    private void UpdateIcon(int index)
    {
        UISpriteData sd = mSprites["Icon" + (index + 1)].GetAtlasSprite();
        int left = sd.borderLeft;
        int right = sd.borderRight;
        int bottom = sd.borderBottom;
        int top = sd.borderTop;
        sd.borderTop = 0;
        sd.borderLeft = 0;
        sd.borderRight = 0;
        sd.borderBottom = 0;
        UI.UpdateItemIconSprite(mSprites["Icon" + (index + 1)], myMat.DropPosition[index].Altas, myMat.DropPosition[index].Icon);
        sd.borderTop = top;
        sd.borderLeft = left;
        sd.borderRight = right;
        sd.borderBottom = bottom;
    }

    private void UpdateWay1()
    {
        // Way 1 is grayed and its collider disabled while PetTree.IsGetEveryday is true, so it
        // cannot be clicked. OnGetPetAssets calls this again after a claim.
        mSprites["Way1"].spriteName = PetTree.IsGetEveryday ? "Btn_Gray" : "yellowbtn";
         mSprites["Way1"].transform.collider.enabled = !PetTree.IsGetEveryday;

        mLabels["Way1Go"].effectColor = PetTree.IsGetEveryday ? COLOR.EffColor_Gray : COLOR.EffColor_Orange;
    }

    private void UpdateWay2()
    {
        // Way 2's look and clickability follow the same verification check that OnWay2BtnClick
        // repeats on click.
        bool isOpen = Util.Verification.Verify(VerifyStopType.PetGetMoney_xiaoyaoguSweep, PLAYER.CurrentActor);
        mSprites["Way2"].spriteName = isOpen ? "yellowbtn" : "Btn_Gray";
        mSprites["Way2"].transform.collider.enabled = isOpen;

        mLabels["Way2Go"].effectColor = isOpen ? COLOR.EffColor_Orange : COLOR.EffColor_Gray;
    }

    void Start()
    {
    }

    /// <summary>
    /// Registers the panel so UI.GetPanel and UI.SetVisiblePanel can find it, then binds the
    /// buttons of the three click-driven layouts. Each layout's mask and back buttons share the
    /// same two handlers.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_GetMaterial>(this);
        GetMaterial = transform.Find("GetMaterial");
        GetResources = transform.Find("GetResources");
        GetMonsterCard = transform.Find("GetMonsterCard");
        SkillBook = transform.Find("GetSkillBook");

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnMaskClick;
        UIEventListener.Get(mSprites["Back"].gameObject).onClick = OnBackBtnClick;

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mLabels["Way1"].text = Mu3.TEXT.LABEL("PetGetResWay1");
        mLabels["Way2"].text = Mu3.TEXT.LABEL("PetGetResWay2");
        mLabels["Way3"].text = Mu3.TEXT.LABEL("PetGetResWay3");
        mLabels["Way1Go"].text = Mu3.TEXT.LABEL("PetWay1Go");
        mLabels["Way2Go"].text = Mu3.TEXT.LABEL("PetWay2Go");
        mLabels["Way3Go"].text = Mu3.TEXT.LABEL("PetWay3Go");

        UIEventListener.Get(mSprites["Mask2"].gameObject).onClick = OnMaskClick;
        UIEventListener.Get(mSprites["Back2"].gameObject).onClick = OnBackBtnClick;
        UIEventListener.Get(mSprites["Way1"].gameObject).onClick = OnWay1BtnClick;
        UIEventListener.Get(mSprites["Way2"].gameObject).onClick = OnWay2BtnClick;
        UIEventListener.Get(mSprites["Way3"].gameObject).onClick = OnWay3BtnClick;

        UIEventListener.Get(mSprites["MonsterCardMask2"].gameObject).onClick = OnMaskClick;
        UIEventListener.Get(mSprites["MonsterCardBack2"].gameObject).onClick = OnBackBtnClick;
        UIEventListener.Get(mSprites["MonsterCardWay1"].gameObject).onClick = OnMonseterCardWay1Btn;
        UIEventListener.Get(mSprites["MonsterCardWay2"].gameObject).onClick = OnMonseterCardWay2Btn;
    }

    /// <summary>
    /// 设置关闭回调
    /// </summary>
    public void SetCloseCallBack(CloseCallback callBack)
    {
        mCloseCallBack = callBack;
    }

    /// <summary>
    /// Toggles the material layout's mask when that layout is active, and otherwise the resources
    /// layout's mask, even if the monster-card or skill-book layout is the one showing.
    /// </summary>
    public void SetMaskEnable(bool enable)
    {
        Transform t = null;
        if (GetMaterial.gameObject.activeSelf)
        {
            t = GetMaterial.FindChild("Sprite_Mask");
            t.gameObject.SetActive(enable);
        }
        else
        {
            t = GetResources.FindChild("Sprite_Mask2");
            t.gameObject.SetActive(enable);
        }        
    }

    public TweenPosition LayoutFadePos(float fadeTime, Vector3 pos)
    {
        // The tween is returned so the caller can attach a finish callback, as OnBackBtnClick
        // does.
        return TweenPosition.Begin(gameObject, fadeTime, pos);
    }

    protected override void OnOpen()
    {
        transform.localPosition = Vector3.forward * -400f;
    }

    void OnFuBenBtnClick(GameObject go)
    {
        // The row index comes from the last character of the clicked object's name, so FuBenBG3
        // gives 3 - 1 = 2. This relies on single-digit suffixes.
        int index = int.Parse(go.name.Substring(go.name.Length - 1, 1)) - 1;
        if (myMat.DropPosition[index].IsOpen && (myMat.DropPosition[index] as DungeonInfo).CanEnter)
        {
            myMat.DropPosition[index].Go();
            // After entering, the panel hides itself unless Panel_PetTreeChildren is visible, in
            // which case it stays open.
            if (!UI.GetPanel<Panel_PetTreeChildren>().IsVisible())
                UI.SetVisiblePanel<Panel_GetMaterial>(false);
        }
        else
        {
            // For a closed or unenterable row, the dungeon's limit information is shown instead.
            PLAYER.ShowLimitInfomation(myMat.DropPosition[index] as DungeonInfo);
        }

        if (GuideDoneList.Done != null)
            GuideDoneList.Done();
    }

    void OnMaskClick(GameObject go)
    {
        UI.SetVisiblePanel<Panel_GetMaterial>(false);
    }

    void OnTweenEnd()
    {
        UI.SetVisiblePanel<Panel_GetMaterial>(false);
    }

    /// <summary>
    /// 延迟消失
    /// </summary>
    IEnumerator DelayDisappear(float delayTime)
    {
        // Waits delayTime seconds of scaled game time before hiding the panel through UI.
        yield return new WaitForSeconds(delayTime);
        UI.SetVisiblePanel<Panel_GetMaterial>(false);
    }

    void OnBackBtnClick(GameObject go)
    {
        // The close sound depends on whether a pet tree or pet book child panel is open.
        if (UI.GetPanel<Panel_PetTreeChildren>().IsVisible() || UI.GetPanel<Panel_PetBookChildren>().IsVisible())
            SOUND.PlaySound("Sound/system/skill_window_close");
        else
            SOUND.PlaySound(SOUND_PATH.BtnClick1);

        // The callback is cleared after one call, so a later close does not run it again.
        if (mCloseCallBack != null)
        {
            mCloseCallBack();
            mCloseCallBack = null;
        }
        // The target keeps y and z and sets x to 0. A 0.2 second tween starts only when the panel
        // is away from that x, and its end calls OnTweenEnd, which hides the panel.
        Vector3 pos = new Vector3(0f, transform.localPosition.y, transform.localPosition.z);
        float fadeTime = 0.2f;
        if (transform.localPosition != pos)
        {
            TweenPosition tp = LayoutFadePos(fadeTime, pos);
            tp.eventReceiver = gameObject;
            tp.callWhenFinished = "OnTweenEnd";
        }
        // Without an OnClose subscriber the panel hides at once, even if a tween just started.
        // With one, hiding is left to the subscriber or the tween's end. OnClose is cleared either
        // way, so each subscription fires once.
        if (OnClose != null)
            OnClose();
        else
            OnTweenEnd();
        OnClose = null;
    }

    void OnMonseterCardWay1Btn(GameObject go)
    {
        // Opens the dungeon stage with SwitchTab(false), then hides this panel and the three
        // monster card panels.
        Panel_DungeonStage panel_DungeonStage = UI.GetPanel<Panel_DungeonStage>();
        panel_DungeonStage.SetVisible(true);
        panel_DungeonStage.SwitchTab(false);
        SetVisible(false);
        UI.SetVisiblePanel<Panel_OgreDetail>(false);
        UI.SetVisiblePanel<Panel_MonsterCardUpgrade>(false);
        UI.SetVisiblePanel<Panel_MonsterCardMain>(false);
        
    }

    void OnMonseterCardWay2Btn(GameObject go)
    {
        // The second monster card way only shows a floating message at depth 100.
        UI.FloatingBox(TEXT.LABEL("Pet_GetAssetsLock"), 100, new Color(), 400);
    }

    /// <summary>
    /// Set by Init. It selects IQ or virtue wording and the currency passed to Exchanger.Exchange
    /// in OnWay3BtnClick.
    /// </summary>
    CurrenciesType myCoinType;
    void OnWay1BtnClick(GameObject go)
    {
        bool ret = Util.Verification.Verify(VerifyStopType.PetGetMoney_GiveMoney, PLAYER.CurrentActor);

        if (ret)
        {
            PetTree.GetSomethingEveryDay(OnGetPetAssets);
        }
        else
        {
            // When the check fails, the required level is read from the Limit row whose id is the
            // VerifyStopType value. It is shown in a box two depths above this panel.
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Limit", (int)VerifyStopType.PetGetMoney_GiveMoney);
            int lv = data.GetInt("level");
            UI.FloatingBox(string.Format(TEXT.MESSAGE("FunctionOpenLevelLimit"), lv), GetComponent<UIPanel>().depth + 2, new Color(), 400);
        }
    }

    private void OnWay2BtnClick(GameObject go)
    {
        bool ret = Util.Verification.Verify(VerifyStopType.PetGetMoney_xiaoyaoguSweep, PLAYER.CurrentActor);
        if (ret)
        {
            Panel_WonderLandMap mMyWonderLandMap = UI.GetPanel<Panel_WonderLandMap>();
            mMyWonderLandMap.SetVisible(true);
            mMyWonderLandMap.OpenForPet();
            mMyWonderLandMap.Invalidate();
                 
        }
        else
        {
            // The Limit row here is read by the literal id 13.
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Limit", 13);
            int lv = data.GetInt("level");
            UI.FloatingBox(string.Format(TEXT.MESSAGE("FunctionOpenLevelLimit"), lv), GetComponent<UIPanel>().depth + 2, new Color(), 400);
        }
    }
    /// <summary>
    /// Kept from OnWay3BtnClick so MessageBoxCallback can act on the same exchange request after
    /// the dialog answers.
    /// </summary>
    Ask<PKS_ZC_EXCHANGERESULTLIST> ask1;
    void OnWay3BtnClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        ask1 = Exchanger.Exchange(myCoinType);
        string content1 = TEXT.LABEL("buy") + (myCoinType != CurrenciesType.VirtueValue ? TEXT.LABEL("IQ") : TEXT.LABEL("Virtue")) +
                        string.Format(TEXT.LABEL("ShopCanBuyCnt"), ask1.args[0]);
        string content2 = TEXT.LABEL("ShopConvert") + (myCoinType != CurrenciesType.VirtueValue ? TEXT.LABEL("IQ") : TEXT.LABEL("Virtue"));
        // args are read by position: [0] is formatted into the count text and passed as the flag 0
        // < args[0], [2] is cast to the cost currency, and [3] to the cost amount.
        RewardCurencise currency = (RewardCurencise)(int)ask1.args[2];
        int count = (int)ask1.args[3];
        Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
        panel.OpenBoxInfo(content1, content2, "diamond", myCoinType != CurrenciesType.VirtueValue ? "IQ" : "Virtue", currency, count, 0 < (int)ask1.args[0], MessageBoxCallback);
        panel.SetDepth(GetComponent<UIPanel>().depth + 2);
    }

    void MessageBoxCallback(bool isYes)
    {
        // Only a yes answer with args[0] above 0 acts. If ask1.CanBeTrue, the exchange callback
        // runs and a success box shows; otherwise a yes/no box with the BuyDiamond text opens.
        if (isYes)
        {
            if (0 < (int)ask1.args[0])
            {
                if (ask1.CanBeTrue)
                {
                    ask1.callback(isYes, null);
                    UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
                }
                else
                {
                    UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_YES", "MESSAGE_NO", MsgBoxCallback, SOUND_PATH.BuyFaild);
                }
            }
        }
    }

    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
        }
    }

    /// <summary>
    /// Reply to the daily claim. Way 1 is refreshed to the new daily state, then the received
    /// resources are shown in Panel_PetRewards.
    /// </summary>
    void OnGetPetAssets(PKS_ZC_PetResourcesList msg)
    {
        UpdateWay1();
        Panel_PetRewards panel = UI.GetPanel<Panel_PetRewards>();
        panel.SetVisible(true);
        panel.Init(msg.ResourcesList);
    }
}
