/*
 * Runs a four-tab pet panel: the first tab sells pet treasure draws, the second and fourth list
 * the player's pets and pet pieces, and the third only closes the draw preview. OnAwake caches
 * elements by name and wires the toggles and buttons; Init sets the starting tab before OnOpen
 * refreshes that tab and hides tabs whose unlock condition fails. On the first tab, UpdatePage1
 * computes fruitTS and crystalTS, and ShowFruitBuy and ShowCrystalBuy either offer a free draw or
 * start a DoTimer countdown. cDic holds those countdowns, and DoTimer calls the same Show method
 * by name when it ends. Purchases check the currency, block the UI and send the request after a
 * short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataProperty;

public class Panel_Pet : IPanel
{
    //label
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    //container
    Transform tabGroup;
    /// <summary>
    /// Holds Page1 to Page4, which OnAwake reorders so that GetChild(i) is the page for toggle i.
    /// </summary>
    Transform pageGroup;
    /// <summary>
    /// Shows the three equipped-pet slots; UpdateSelPet turns it on and the first and third tab
    /// handlers turn it off.
    /// </summary>
    Transform selGroup;

    //table
    UITable table1;
    /// <summary>
    /// Pet-piece list on Page4, refilled by UpdatePage4.
    /// </summary>
    UITable table2;

    /// <summary>
    /// Selected tab, 0 to 3; it indexes togAry and pageGroup's children, and OnOpen and
    /// OnInvalidate use it to pick which page to refresh.
    /// </summary>
    public int tabIndex = 0;

    /// <summary>
    /// Time left until the next free fruit draw, computed in UpdatePage1; when a countdown ends,
    /// DoTimer sets it back to zero.
    /// </summary>
    public System.TimeSpan fruitTS = new System.TimeSpan();
    /// <summary>
    /// Time left until the next free crystal draw, computed in UpdatePage1; when a countdown ends,
    /// DoTimer sets it back to zero.
    /// </summary>
    public System.TimeSpan crystalTS = new System.TimeSpan();

    //running timer coroutines, kept so they can be stopped
    public Dictionary<int, Coroutine> cDic = new Dictionary<int, Coroutine>();


    /// <summary>
    /// Raised by the close button after the panel is hidden.
    /// </summary>
    public static event System.Action CloseEvent;

    //GuideCallBackWrapper=========
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    /// <summary>
    /// The four tab toggles, in child order; OnAwake uses indices 0 to 3, so the tab group needs at
    /// least four toggles.
    /// </summary>
    UIToggle[] togAry;
    /// <summary>
    /// item1 and item2 are the collapsed fruit and crystal entries; item11 and item21 are the
    /// expanded buy views that replace them.
    /// </summary>
    Transform item1;
    Transform item11;
    Transform item2;
    Transform item21;
    Transform previewGrid;

    Transform bg1Texture;
    Transform bg2Texture;
    /// <summary>
    /// Ten-draw discount badge; while it is active, OnUpdate refreshes the remaining discount time
    /// every frame.
    /// </summary>
    GameObject mTenDiscount;

    /// <summary>
    /// Call before opening, because OnOpen reads tabIndex.
    /// </summary>
    public void Init(int tabIndex)
    {
        // While the current guide step has ID 109, 110 or 115, the argument is overridden and the
        // panel opens on the second tab.
        if (Singleton<GuideManager>.inst.CurGuideInfo != null)
        {
            if (Singleton<GuideManager>.inst.CurGuideInfo.ID == 109 || Singleton<GuideManager>.inst.CurGuideInfo.ID == 110 ||
                 Singleton<GuideManager>.inst.CurGuideInfo.ID == 115)
            {
                tabIndex = 1;
            }
        }

        this.tabIndex = tabIndex;

    }

    /// <summary>
    /// Each of the three slots is gated by its own verification condition and shows the pet at the
    /// same index in PLAYER.m_pet_list; a slot index past the end of the list gets null.
    /// </summary>
    private void UpdateSelPet()
    {
        selGroup.gameObject.SetActive(true);

        bool isOpen = Util.Verification.Verify(75, PLAYER.CurrentActor);
        PetInfoNew petInfo = PLAYER.m_pet_list.Count >= 1 ? PLAYER.m_pet_list[0] : null;
        CheckOpen(isOpen, mSprites["Icon1"], mSprites["Border1"], mLabels["Unlock1"], 0, petInfo);

        isOpen = Util.Verification.Verify(76, PLAYER.CurrentActor);
        petInfo = PLAYER.m_pet_list.Count >= 2 ? PLAYER.m_pet_list[1] : null;
        CheckOpen(isOpen, mSprites["Icon2"], mSprites["Border2"], mLabels["Unlock2"], 1, petInfo);

        isOpen = Util.Verification.Verify(77, PLAYER.CurrentActor);
        petInfo = PLAYER.m_pet_list.Count >= 3 ? PLAYER.m_pet_list[2] : null;
        CheckOpen(isOpen, mSprites["Icon3"], mSprites["Border3"], mLabels["Unlock3"], 2, petInfo);
    }

    /// <summary>
    /// Three outcomes: a locked slot shows only the unlock text; an open slot shows the icon and
    /// quality border only when petInfo is equipped; an open slot with no pet or an unequipped pet
    /// hides everything. The icon's collider follows its visibility, so hidden icons cannot be
    /// clicked.
    /// </summary>
    private void CheckOpen(bool isOpen, UISprite icon, UISprite border, UILabel label, int equipIdx, PetInfoNew petInfo = null)
    {
        if (isOpen)
        {
            if (petInfo == null)
            {
                icon.enabled = false;
                icon.collider.enabled = false;
                border.enabled = false;
                label.enabled = false;
            }
            else
            {
                if (petInfo != null && petInfo.IsEquip)
                {
                    icon.enabled = true;
                    icon.collider.enabled = true;
                    UI.UpdateItemIconSprite(icon, petInfo.AtlasName, petInfo.IconName);
                    border.enabled = true;
                    border.spriteName = petInfo.QualityBorder;
                    label.enabled = false;
                }
                else
                {
                    icon.enabled = false;
                    icon.collider.enabled = false;
                    label.enabled = false;
                    border.enabled = false;
                }
            }
        }
        else
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // equipIdx is 0-based and selects the unlock level placed into the localized format
            // string.
            sb.AppendFormat(TEXT.LABEL("PetUnLock"), PLAYER.GetPetSlotUnlockLevel(equipIdx));

            icon.enabled = false;
            icon.collider.enabled = false;
            border.enabled = false;
            label.enabled = true;
            label.text = sb.ToString();
        }
    }

    // -- callback
    public void ShowPage1()
    {
        // Written before the toggle state is checked, so deselecting the first tab also sets
        // tabIndex to 0.
        tabIndex = 0;
        pageGroup.GetChild(0).gameObject.SetActive(UIToggle.current.value);
        selGroup.gameObject.SetActive(false);

        // The tab's plain label shows only while its toggle is off.
        mLabels["Tab1"].enabled = !UIToggle.current.value;

        if (UIToggle.current.value)
        {
            tabIndex = 0;
            UpdatePage1();
        }
    }

    public void ShowPage2()
    {
        pageGroup.GetChild(1).gameObject.SetActive(UIToggle.current.value);
        mLabels["Tab2"].enabled = !UIToggle.current.value;

        if (UIToggle.current.value)
        {
            tabIndex = 1;
            UpdatePage2();

            // Reaching the pet list counts as completing the current guide step.
            if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
        }
    }

    public void ShowPage3()
    {
        pageGroup.GetChild(2).gameObject.SetActive(UIToggle.current.value);
        mLabels["Tab3"].enabled = !UIToggle.current.value;
        selGroup.gameObject.SetActive(false);
        if (UIToggle.current.value)
        {
            tabIndex = 2;
            UpdatePage3();
        }
    }
    public void ShowPage4()
    {
        pageGroup.GetChild(3).gameObject.SetActive(UIToggle.current.value);
        mLabels["Tab4"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            tabIndex = 3;
            UpdatePage4();
        }
    }


    /// <summary>
    /// The loop below assumes at least four toggles and child pages named Page1 to Page4.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Pet>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        tabGroup = this.transform.Find("TabGroup");
        pageGroup = this.transform.Find("PageGroup");
        selGroup = this.transform.Find("Selected");

        table1 = pageGroup.Find("Page2/Scroll View/Table").GetComponent<UITable>();
        table2 = pageGroup.Find("Page4/Scroll View/Table").GetComponent<UITable>();

        togAry = tabGroup.GetComponentsInChildren<UIToggle>();
        // Putting all four toggles in one group makes them act as radio buttons; setting the
        // sibling index keeps pageGroup.GetChild(i) in line with togAry[i].
        for (int i = 0; i < 4; i++) { togAry[i].group = 11; pageGroup.Find("Page" + (i + 1)).SetSiblingIndex(i); }
        EventDelegate.Add(togAry[0].onChange, ShowPage1);
        EventDelegate.Add(togAry[1].onChange, ShowPage2);
        EventDelegate.Add(togAry[2].onChange, ShowPage3);
        EventDelegate.Add(togAry[3].onChange, ShowPage4);
        item1 = transform.Find("PageGroup/Page1/item1");
        item2 = transform.Find("PageGroup/Page1/item2");
        item11 = transform.Find("PageGroup/Page1/item11");
        item21 = transform.Find("PageGroup/Page1/Bg2_Texture/item21");
        previewGrid = transform.Find("PageGroup/Page1/bg/Scroll View/Scroll View/Grid");

        bg1Texture = transform.Find("PageGroup/Page1/Bg1_Texture");
        bg2Texture = transform.Find("PageGroup/Page1/Bg2_Texture");

        mTenDiscount = bg2Texture.Find("item21/Sprite_TenDiscount").gameObject;
        mTenDiscount.SetActive(false);

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Handbook"].gameObject).onClick = OnClickHandbook;

        UIEventListener.Get(mSprites["CheckBtn1"].gameObject).onClick = OnClickCB1;
        UIEventListener.Get(mSprites["CheckBtn2"].gameObject).onClick = OnClickCB2;

        UIEventListener.Get(mSprites["PetPreview"].gameObject).onClick = OnClickPetPreview;
        UIEventListener.Get(mSprites["Close1"].gameObject).onClick = OnClickClose1;

        UIEventListener.Get(mSprites["Icon1"].gameObject).onClick = OnClickEquipPet;
        UIEventListener.Get(mSprites["Icon2"].gameObject).onClick = OnClickEquipPet;
        UIEventListener.Get(mSprites["Icon3"].gameObject).onClick = OnClickEquipPet;

        // The handbook button is shown only when pet collection is enabled in the config.
        if (CFG.IsPetCollectEnable())
        {
            mSprites["Handbook"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Handbook"].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both scroll views get depths above the panel's own, so their clipped lists draw over the
    /// panel; Page4 sits one level above Page2.
    /// </summary>
    protected override void OnSetDepth()
    {
        int depth = GetComponent<UIPanel>().depth + 2;

        pageGroup.Find("Page2/Scroll View").GetComponent<UIPanel>().depth = depth;
        pageGroup.Find("Page4/Scroll View").GetComponent<UIPanel>().depth = depth + 1;
    }

    void UnOpenClick(GameObject go)
    {
        UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
    }

    /// <summary>
    /// A tab whose condition fails has its toggle and page deactivated, and its click is routed to
    /// UnOpenClick; a tab that passes is shown again and its click handler is cleared.
    /// </summary>
    void SetTabStatus(int toggleIndex, int conditioIndex)
    {
        if (!Util.Verification.Verify(conditioIndex, PLAYER.CurrentActor))
        {
            togAry[toggleIndex].gameObject.SetActive(false);
            UIEventListener.Get(togAry[toggleIndex].gameObject).onClick = UnOpenClick;
            pageGroup.GetChild(toggleIndex).gameObject.SetActive(false);
        }
        else
        {
            togAry[toggleIndex].gameObject.SetActive(true);
            UIEventListener.Get(togAry[toggleIndex].gameObject).onClick = null;
        }
    }

    protected override void OnOpen()
    {
        // Selects the stored tab's toggle; the switch below then refreshes that page directly.
        togAry[tabIndex].value = true;

        switch (tabIndex)
        {
            case 0:
                {
                    UpdatePage1();
                }
                break;
            case 1:
                {
                    UpdatePage2();
                }
                break;
            case 2:
                {
                    UpdatePage3();
                }
                break;
            case 3:
                {
                    UpdatePage4();
                }
                break;
        }
        // The tab visibility checks run after the page refresh, so a locked tab still gets
        // refreshed before it is hidden.
        SetTabStatus(0, 78);
        SetTabStatus(1, 80);
        SetTabStatus(2, 81);
        SetTabStatus(3, 82);
        UI.GetPanel<Panel_Resources>().SetVisible(true);

        // Re-lays out the tab row after hidden tabs are removed from it.
        tabGroup.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 更新是否显示红点
    /// </summary>
    public void UpdateRedDot(string str, bool enable)
    {
        // Keys "OP", "PetPiece" and "FreePet" map to the dots on tabs 2, 4 and 1; any other key is
        // ignored.
        if (str == "OP")
        {
            mSprites["TabRedDot2"].enabled = enable;
        }
        else if (str == "PetPiece")
        {
            mSprites["TabRedDot4"].enabled = enable;
        }
        else if (str == "FreePet")
        {
            mSprites["TabRedDot1"].enabled = enable;
        }
    }


    /// <summary>
    /// 是否显示红点
    /// </summary>
    void UpdateTabRedDot()
    {
        // The first tab's dot is on when either free draw is available.
        mSprites["TabRedDot1"].enabled = PLAYER.FruitRedDot || PLAYER.CrystalRedDot;
        // The second tab's dot is on for the fight-pet flag, or for any of the four flag/list
        // pairs whose flag is true and whose list is non-empty.
        mSprites["TabRedDot2"].enabled = PLAYER.FightPetRedDot || (PLAYER.QualityRedDot.Value && PLAYER.QualityRedDot.Key.Count > 0) ||
                                            (PLAYER.LevelRedDot.Value && PLAYER.LevelRedDot.Key.Count > 0) ||
                                            (PLAYER.StarRedDot.Value && PLAYER.StarRedDot.Key.Count > 0) ||
                                            (PLAYER.HatchRedDot.Value && PLAYER.HatchRedDot.Key.Count > 0);
        mSprites["TabRedDot4"].enabled = PLAYER.PieceRedDot.Count > 0;
    }

    /// <summary>
    /// Only the page for the current tab is rebuilt.
    /// </summary>
    protected override void OnInvalidate()
    {
        if (tabIndex == 0)
        {
            UpdatePage1();
        }
        if (tabIndex == 1)
        {
            UpdatePage2();
        }
        if (tabIndex == 2)
        {
            UpdatePage3();
        }

        if (tabIndex == 3)
        {
            UpdatePage4();
        }
    }

    protected override void OnUpdate()
    {
        // Runs only while the badge is active, so once CheckDiscount hides it after expiry, this
        // per-frame work stops.
        if (mTenDiscount.activeSelf)
        {
            System.DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            System.DateTime closeTime = GetDiscountCloseTime();

            System.TimeSpan laveTime = closeTime - curTime;

            string strTimeInfo = string.Empty;

            if (laveTime.Ticks > 0)
            {
                // Example: 1 day 5 hours left shows the days and hours, such as "1" DAYS "5"
                // HOURS; under one day, hours and minutes are shown instead.
                if (laveTime.Days > 0)
                {
                    strTimeInfo = laveTime.Days + TEXT.LABEL("DAYS") + laveTime.Hours + TEXT.LABEL("HOURS");
                }
                else
                {
                    strTimeInfo = laveTime.Hours + TEXT.LABEL("HOURS") + laveTime.Minutes + TEXT.LABEL("MINUTES1");
                }
            }
            else
            {
                strTimeInfo = 0 + TEXT.LABEL("HOURS") + 0 + TEXT.LABEL("MINUTES1");
                // 折扣时间结束  检查是否需要启动 打折显示效果
                CheckDiscount();
            }


            mLabels["RestTime"].text = strTimeInfo;
        }
    }

    /// <summary>
    /// Parses the server's opening time, adds the configured PetTreasureDay days, and truncates the
    /// result to midnight. Example: opening at 10:30 with 7 days gives 00:00 at the start of the
    /// seventh day after opening.
    /// </summary>
    System.DateTime GetDiscountCloseTime()
    {
        var openTime = System.DateTime.Parse(ServerManager.Instance.CurServer.OpenTime);
        DataProperty.Data constData = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
        int days = constData.GetInt("PetTreasureDay");
        openTime = openTime.AddDays(days);
        System.DateTime closeData = new System.DateTime(openTime.Year, openTime.Month, openTime.Day, 0, 0, 0);
        return closeData;
    }

    /// <summary>
    /// Inside the discount window, this shows the badge and the discounted ten-draw price; outside
    /// it, the coin icon is hidden and the plain label text is shown. Example: a discount of 0.5
    /// and CrystalCostTen of 1000 gives a displayed price of 500 and a badge value of 5.
    /// </summary>
    void CheckDiscount()
    {
        System.DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
        System.DateTime closeTime = GetDiscountCloseTime();

        DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
        float mDiscount = petData.GetFloat("PetTreasureDiscount");

        // Converts the multiplier into the figure placed in the PetDiscount text; for example, 0.8
        // becomes 8.
        int discount = (int)(mDiscount * 10);

        if (curTime < closeTime)
        {
            mTenDiscount.SetActive(true);
            mSprites["2Buy10"].transform.FindChild("coin").gameObject.SetActive(true);
            mLabels["2Buy10"].text = ((int)(PLAYER.CrystalCostTen * mDiscount)).ToString();
            mSprites["Discount"].enabled = true;
        }
        else
        {
            mTenDiscount.SetActive(false);
            mSprites["2Buy10"].transform.FindChild("coin").gameObject.SetActive(false);
            mLabels["2Buy10"].text = TEXT.LABEL("PetCallTen");
            mSprites["Discount"].enabled = false;
        }
        mLabels["TenDiscount"].text = string.Format(TEXT.LABEL("PetDiscount"), discount);
    }

    void UpdatePage1()
    {
        // Leaving the preview open would keep its spawned items; closing it with null snaps the
        // preview back without sound or tween.
        if (previewGrid.gameObject.activeSelf)
        {
            OnClickClose1(null);
        }

        Data constData = DataListManager.inst.GetData("PetConfig", 1);
        // Used draws = maximum minus remaining; 0 or 1 used both read FruitFreeInterval1. Example:
        // FruitFreeNum 5 and fruitFreeNum 3 give 2 and read FruitFreeInterval2.
        int num = PLAYER.FruitFreeNum - PLAYER.fruitFreeNum;
        num = (num == 0 || num == 1) ? 1 : num;
        int costCD = constData.GetInt("FruitFreeInterval" + num);

        // Rebuilt from its date and time fields down to whole seconds.
        System.DateTime fruitT = new System.DateTime(PLAYER.fruitTime.Year, PLAYER.fruitTime.Month, PLAYER.fruitTime.Day,
                                                    PLAYER.fruitTime.Hour, PLAYER.fruitTime.Minute, PLAYER.fruitTime.Second);

        // Positive while the cooldown is still running; zero or negative once it has passed.
        fruitTS = fruitT.AddSeconds(costCD) - Singleton<RefreshTimer>.inst.GetSyncTime();

        costCD = constData.GetInt("CrystalFreeInterval");

        System.DateTime crystalT = new System.DateTime(PLAYER.crystalTime.Year, PLAYER.crystalTime.Month, PLAYER.crystalTime.Day,
                                                        PLAYER.crystalTime.Hour, PLAYER.crystalTime.Minute, PLAYER.crystalTime.Second);

        crystalTS = crystalT.AddSeconds(costCD) - Singleton<RefreshTimer>.inst.GetSyncTime();

        // The buy view is shown when the span is exactly zero with free draws left, or when it is
        // already open; otherwise the panel falls back to the collapsed entry.
        if ((fruitTS.Ticks == 0 && PLAYER.fruitFreeNum > 0) || item11.gameObject.activeSelf)
        {
            ShowFruitBuy();
            item1.gameObject.SetActive(false);
            
        }
        else
        {
            item1.gameObject.SetActive(true);
            item11.gameObject.SetActive(false);
        }

        // Unlike the fruit check, this one does not look at a remaining free count.
        if (crystalTS.Ticks == 0 || item21.gameObject.activeSelf)
        {
            ShowCrystalBuy();
            item2.gameObject.SetActive(false);
        }
        else
        {
            item2.gameObject.SetActive(true);
            item21.gameObject.SetActive(false);
        }

        mSprites["TabRedDot1"].enabled = PLAYER.FruitRedDot || PLAYER.CrystalRedDot;
        CheckDiscount();
    }

    void UpdatePage2()
    {
        // Reuses existing rows, creates rows only when pets outnumber them, and hides the
        // leftovers. Example: 3 rows and 5 pets reuse 3 and create 2; 3 rows and 2 pets reuse 2
        // and hide 1.
        int childCount = table1.transform.childCount;
        int i = 0;

        for (; i < PLAYER.m_pet_list.Count; ++i)
        {
            if (i < childCount)
            {
                ListItem_Pet listItem = table1.transform.GetChild(i).GetComponent<ListItem_Pet>();
                listItem.gameObject.SetActive(true);
                listItem.Init(PLAYER.m_pet_list[i]);
            }
            else
            {
                ListItem_Pet listItem = UI.CreateListItem<ListItem_Pet>(table1.transform, Vector3.zero, null, null);
                listItem.Init(PLAYER.m_pet_list[i]);
            }
        }

        for (; i < childCount; ++i)
        {
            GameObject go = table1.transform.GetChild(i).gameObject;
            go.SetActive(false);
        }

        table1.Reposition();

        UpdateSelPet();

        // Runs after this frame's layout so the scroll reset applies to the repositioned table.
        StartCoroutine(Page2RePosition());
    }

    /// <summary>
    /// Resets the scroll view's local y and its clip offset y to 0; changing only one of them would
    /// shift the visible content.
    /// </summary>
    IEnumerator Page2RePosition()
    {
        yield return new WaitForSeconds(0.01f);

        Vector3 pos = table1.transform.parent.transform.localPosition;
        table1.transform.parent.transform.localPosition = new Vector3(pos.x, 0, pos.z);

        Vector2 clipPos = table1.transform.parent.GetComponent<UIPanel>().clipOffset;
        table1.transform.parent.GetComponent<UIPanel>().clipOffset = new Vector2(clipPos.x, 0);
    }

    /// <summary>
    /// This page only closes the preview.
    /// </summary>
    void UpdatePage3()
    {
        if (previewGrid.gameObject.activeSelf)
        {
            OnClickClose1(null);
        }
    }

    void UpdatePage4()
    {
        // Uses the same reuse, create and hide pass as UpdatePage2, over PLAYER.pet_piece_list.
        int childCount = table2.transform.childCount;
        int i = 0;

        for (; i < PLAYER.pet_piece_list.Count; ++i)
        {
            if (i < childCount)
            {
                ListItem_PetPiece listItem = table2.transform.GetChild(i).GetComponent<ListItem_PetPiece>();
                listItem.gameObject.SetActive(true);
                listItem.Init(PLAYER.pet_piece_list[i]);
            }
            else
            {
                ListItem_PetPiece listItem = UI.CreateListItem<ListItem_PetPiece>(table2.transform, Vector3.zero, null, null);
                listItem.Init(PLAYER.pet_piece_list[i]);
            }
        }

        for (; i < childCount; ++i)
        {
            GameObject go = table2.transform.GetChild(i).gameObject;
            go.SetActive(false);
        }

        table2.Reposition();

        UpdateSelPet();
    }



    /// <summary>
    /// DestroyImmediate is needed because Destroy is deferred to the end of the frame, so
    /// childCount would never drop and the loop would not end.
    /// </summary>
    void ClearTable(Transform table)
    {
        while (table.childCount > 0)
        {
            DestroyImmediate(table.transform.GetChild(0).gameObject);
        }
    }


    protected override void OnClose()
    {
        UI.GetPanel<Panel_Resources>().SetVisible(false);
        // Has the simple player-info panel run its character event check when this panel closes.
        UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
    }

    void OnClickClose(GameObject go)
    {
        // Stops the countdowns, and also any SendOpenTreasure still waiting out its 0.6 s delay.
        StopAllCoroutines();

        if (previewGrid.gameObject.activeSelf)
        {
            OnClickClose1(null);
        }

        SetVisible(false);

        UI.GetPanel<Panel_Resources>().SetVisible(false);

        if (CloseEvent != null)
            CloseEvent();
    }

    void OnClickEquipPet(GameObject go)
    {
    }

    /// <summary>
    /// When verification condition 88 passes, this opens Panel_Mount; otherwise it shows the
    /// "function closed" message.
    /// </summary>
    void OnClickHandbook(GameObject go)
    {
        if (!Util.Verification.Verify(88, PLAYER.CurrentActor))
        {
            UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
        }
        else
        {
            Panel_Mount panel = UI.GetPanel<Panel_Mount>();
            panel.Init();
            panel.SetVisible(true);
        }
    }

    /// <summary>
    /// Swaps the collapsed fruit entry for its buy view; OnClickCB2 below does the same for
    /// crystal.
    /// </summary>
    void OnClickCB1(GameObject go)
    {
        item1.gameObject.SetActive(false);
        ShowFruitBuy();
    }

    void OnClickCB2(GameObject go)
    {
        item2.gameObject.SetActive(false);
        ShowCrystalBuy();
    }

    /// <summary>
    /// Uses DestroyImmediate for the same reason as ClearTable.
    /// </summary>
    void ClearPreviewGrid()
    {
        while (previewGrid.childCount > 0)
        {
            DestroyImmediate(previewGrid.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Sets the off-screen start positions first, then tweens the background and grid into view
    /// over 0.3 s. Hiding the PetPreview button while the preview is open keeps this from running
    /// twice.
    /// </summary>
    void OnClickPetPreview(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        mSprites["PreviewBG"].transform.localPosition = new Vector2(0, 112);
        previewGrid.transform.localPosition = new Vector2(-376, 127);

        mSprites["PetPreview"].gameObject.SetActive(false);
        mSprites["Close1"].gameObject.SetActive(true);

        previewGrid.gameObject.SetActive(true);

        foreach (var id in PLAYER.OrangeList)
        {
            // Builds a display-only pet for each id in PLAYER.OrangeList; the collider of the
            // whole item is disabled, so only the icon reacts to clicks.
            PetInfoNew pet = new PetInfoNew(id, 1, 1);
            ListItem_PetItem item = UI.CreateListItem<ListItem_PetItem>(previewGrid, Vector3.zero, null, null);
            item.Init(pet, 0);
            item.transform.localScale = new Vector2(1.3f, 1.3f);
            item.DisableCollider();
            UIEventListener.Get(item.Icon.gameObject).onClick = OnItemPreview;
        }

        previewGrid.GetComponent<UIGrid>().Reposition();

        TweenPosition.Begin(mSprites["PreviewBG"].gameObject, 0.3f, new Vector2(0, -15));
        TweenPosition.Begin(previewGrid.gameObject, 0.3f, new Vector2(-376, 0));
    }

    /// <summary>
    /// 预览宠物详细信息
    /// </summary>
    void OnItemPreview(GameObject go)
    {
        // go is the icon, and its direct parent is expected to hold the ListItem_PetItem.
        ListItem_PetItem item = go.transform.parent.GetComponent<ListItem_PetItem>();

        Panel_PetPreviewNew panelPreview = UI.GetPanel<Panel_PetPreviewNew>();
        panelPreview.Init(item.petInfo, false, true, false);
        panelPreview.SetVisible(true);
    }

    /// <summary>
    /// 关闭预览
    /// </summary>
    void OnClickClose1(GameObject go)
    {
        mSprites["PetPreview"].gameObject.SetActive(true);
        mSprites["Close1"].gameObject.SetActive(false);

        ClearPreviewGrid();

        if(go != null)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick1);

            TweenPosition.Begin(mSprites["PreviewBG"].gameObject, 0.3f, new Vector2(0, 112));
            TweenPosition.Begin(previewGrid.gameObject, 0.3f, new Vector2(-376, 127));
        }
        else
        {
            mSprites["PreviewBG"].transform.localPosition = new Vector2(0, 112);
            previewGrid.transform.localPosition = new Vector2(-376, 127);
        }


        previewGrid.gameObject.SetActive(false);
    }

    /// <summary>
    /// Counts down once per second of Time.time, polling every frame, and shows the time as HH : mm
    /// : ss. Only the Hours, Minutes and Seconds parts of ts are read. Example: 1:00:05 reaches
    /// 1:00:00 after five ticks, then the next tick gives 0:59:59.
    /// </summary>
    IEnumerator DoTimer(System.TimeSpan ts, UILabel label, string finishCall)
    {
        float lastTime = Time.time;

        int hour = ts.Hours;
        int minute = ts.Minutes;
        int second = ts.Seconds;

        System.DateTime dateNow = System.DateTime.Now;
        // A DateTime is used only so the format string can render the time with zero padding.
        System.DateTime dt = new System.DateTime(dateNow.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, minute, second);

        string str = string.Format("{0:HH : mm : ss}", dt);
        label.text = PLAYER.PROPADD_Color + str + "[-]" + TEXT.LABEL("FreeCnt2");

        while (hour > 0 || minute > 0 || second > 0)
        {
            if (Time.time - lastTime >= 1f)
            {
                second -= 1;

                if (second < 0)
                {
                    second = 59;
                    minute -= 1;
                }
                if (minute < 0)
                {
                    minute = 59;
                    hour -= 1;
                }

                if (hour < 0)
                {
                    hour = 0;
                }

                lastTime = Time.time;

                dt = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, minute, second);

                str = string.Format("{0:HH : mm : ss}", dt);
                label.text = PLAYER.PROPADD_Color + str + "[-]" + TEXT.LABEL("FreeCnt2");
            }

            yield return new WaitForEndOfFrame();

        }

        // The label's GameObject name decides which stored span is set back to zero.
        if (label.name == "Label_FreeCnt1")
        {
            fruitTS = new System.TimeSpan();
        }
        else if (label.name == "Label_FreeCnt2")
        {
            crystalTS = new System.TimeSpan();
        }

        // Calls ShowFruitBuy or ShowCrystalBuy by name; because the span is now zero, no new
        // countdown is started.
        Invoke(finishCall, 0f);
    }

    /// <summary>
    /// With a free draw ready, the green button calls OnFruitFree. Otherwise the yellow button
    /// calls OnFruitBuy at FruitCostOne, and if free draws remain with time left, the countdown in
    /// cDic slot 0 is restarted.
    /// </summary>
    void ShowFruitBuy()
    {
        item11.gameObject.SetActive(true);

        if (PLAYER.FruitRedDot)
        {
            // Shows remaining and maximum free draws, for example "3/5".
            mLabels["FreeCnt1"].text = TEXT.LABEL("FreeCnt1") + PLAYER.fruitFreeNum + "/" + PLAYER.FruitFreeNum;
            mLabels["Text1"].enabled = true;
            mLabels["Cost1"].gameObject.SetActive(false);

            UIEventListener.Get(mSprites["1Buy1"].gameObject).onClick = OnFruitFree;
            mSprites["1Buy1"].transform.Find("redDot").GetComponent<UISprite>().enabled = true;
            mSprites["1Buy1"].spriteName = "greenBtn";
            mLabels["1Buy1"].alpha = 0;
        }
        else
        {
            mLabels["Text1"].enabled = false;
            mLabels["Cost1"].gameObject.SetActive(true);
            mLabels["Cost1"].text = PLAYER.FruitCostOne.ToString();

            UIEventListener.Get(mSprites["1Buy1"].gameObject).onClick = OnFruitBuy;

            mSprites["1Buy1"].transform.Find("redDot").GetComponent<UISprite>().enabled = false;
            mSprites["1Buy1"].spriteName = "yelBtn";
            mLabels["1Buy1"].alpha = 1;


            if (PLAYER.fruitFreeNum == 0)
            {
                mLabels["FreeCnt1"].text = string.Empty;
            }
            else
            {
                if (fruitTS.Ticks > 0)
                {
                    if (cDic.ContainsKey(0) && cDic[0] != null)
                    {
                        StopCoroutine(cDic[0]);

                        cDic.Remove(0);
                    }

                    Coroutine coroutine = StartCoroutine(DoTimer(fruitTS, mLabels["FreeCnt1"], "ShowFruitBuy"));
                    cDic.Add(0, coroutine);
                }
            }              
        }

        // The ten-draw button is rewired on every redraw, in both states.
        mLabels["1Cost10"].text = PLAYER.FruitCostTen.ToString();
        UIEventListener.Get(mSprites["1Buy10"].gameObject).onClick = OnFruitBuy10;
    }

    void OnFruitBuy(GameObject go)
    {
        // UI.Wait blocks input before the request is sent; isCostDiamond is set first so the
        // request's handling can see which currency was used.
        if (PLAYER.Currrencise[CurrenciesType.GOLD, null] >= PLAYER.FruitCostOne)
        {
            UI.Wait(true);
            PLAYER.isCostDiamond = false;
            StartCoroutine(SendOpenTreasure(1, false, false));

            SOUND.PlaySound("Sound/system/pet_chest_start");

            GameObject effect = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwubaozang1", bg1Texture);
            Destroy(effect, 0.7f);
        }
        else
        {
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), MsgBoxCallback);
        }
    }

    /// <summary>
    /// Opens the coin purchase panel only when the player answers yes.
    /// </summary>
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            var panelBuy = UI.GetPanel<Panel_BuyCoin>();
            panelBuy.Init();
            panelBuy.SetVisible(true);
        }
    }

    void OnFruitBuy10(GameObject go)
    {
        if (PLAYER.Currrencise[CurrenciesType.GOLD, null] >= PLAYER.FruitCostTen)
        {
            UI.Wait(true);
            PLAYER.isCostDiamond = false;
            StartCoroutine(SendOpenTreasure(10, false, false));

            SOUND.PlaySound("Sound/system/pet_chest_start");

            GameObject effect = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwubaozang1", bg1Texture);
            Destroy(effect, 0.7f);
        }
        else
        {
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), MsgBoxCallback);
        }
    }

    void OnFruitFree(GameObject go)
    {
        UI.Wait(true);
        PLAYER.isCostDiamond = false;

        StartCoroutine(SendOpenTreasure(1, false, true));

        SOUND.PlaySound("Sound/system/pet_chest_start");

        GameObject effect = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwubaozang1", bg1Texture);
        Destroy(effect, 0.7f);
    }

    /// <summary>
    /// The 0.6 s delay lets the 0.7 s chest effect play before the request goes out.
    /// </summary>
    IEnumerator SendOpenTreasure(int count, bool isDiamond, bool isFree)
    {
        yield return new WaitForSeconds(0.6f);
        NET.GAME_REQ.Request_PetTreasure(count, isDiamond, isFree);
    }

    /// <summary>
    /// Mirrors ShowFruitBuy with the diamond prices, the OnCrystalFree and OnCrystalBuy handlers,
    /// and cDic slot 1.
    /// </summary>
    void ShowCrystalBuy()
    {
        item21.gameObject.SetActive(true);

        if (PLAYER.CrystalRedDot)
        {
            mLabels["FreeCnt2"].enabled = false;
            mLabels["Text2"].enabled = true;
            mLabels["Cost2"].gameObject.SetActive(false);

            UIEventListener.Get(mSprites["2Buy1"].gameObject).onClick = OnCrystalFree;
            mSprites["2Buy1"].transform.Find("redDot").GetComponent<UISprite>().enabled = true;
            mSprites["2Buy1"].spriteName = "greenBtn";
            mLabels["2Buy1"].alpha = 0;
        }
        else
        {
            mLabels["FreeCnt2"].text = string.Empty;
            mLabels["FreeCnt2"].enabled = true;
            mLabels["Text2"].enabled = false;
            mLabels["Cost2"].gameObject.SetActive(true);
            mLabels["Cost2"].text = PLAYER.CrystalCostOne.ToString();


            UIEventListener.Get(mSprites["2Buy1"].gameObject).onClick = OnCrystalBuy;
            mSprites["2Buy1"].transform.Find("redDot").GetComponent<UISprite>().enabled = false;
            mSprites["2Buy1"].spriteName = "yelBtn";
            mLabels["2Buy1"].alpha = 1;
            // The old countdown is always stopped and removed first, so Add below cannot hit a
            // duplicate key.
            if (cDic.ContainsKey(1))
            {
                if (cDic[1] != null)
                    StopCoroutine(cDic[1]);

                cDic.Remove(1);
            }
            // Restarted on every non-free redraw while the span is positive. With a zero or
            // negative span, no countdown is started.
            if (crystalTS.Ticks > 0)
            {
                Coroutine coroutine = StartCoroutine(DoTimer(crystalTS, mLabels["FreeCnt2"], "ShowCrystalBuy"));
                cDic.Add(1, coroutine);
            }
        }

        // The ten-draw caption uses the first-time text until OnCrystalBuy10 clears
        // PLAYER.firstCrystalTen.
        if (!PLAYER.firstCrystalTen)
        {
            mLabels["B10"].text = TEXT.MESSAGE("Crystal");
        }
        else
        {
            mLabels["B10"].text = TEXT.MESSAGE("FirstCrystal");
        }
        mLabels["2Cost10"].text = PLAYER.CrystalCostTen.ToString();
        UIEventListener.Get(mSprites["2Buy10"].gameObject).onClick = OnCrystalBuy10;
    }

    void OnCrystalBuy(GameObject go)
    {
        if (PLAYER.Currrencise[CurrenciesType.Diamond, null] >= PLAYER.CrystalCostOne)
        {
            UI.Wait(true);
            PLAYER.isCostDiamond = true;
            StartCoroutine(SendOpenTreasure(1, true, false));

            SOUND.PlaySound("Sound/system/pet_chest_start");

            GameObject effect = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwubaozang2", bg2Texture);
            Destroy(effect, 0.7f);

            if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
        }
        else
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
        }
    }

    void OnCrystalBuy10(GameObject go)
    {
        // Repeats CheckDiscount's price so the balance check matches the displayed price. Example:
        // 1000 at 0.5 requires 500 diamonds inside the window and 1000 after it.
        int num = PLAYER.CrystalCostTen;

        System.DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
        System.DateTime closeTime = GetDiscountCloseTime();

        if (curTime < closeTime)
        {
            DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
            float mDiscount = petData.GetFloat("PetTreasureDiscount");
            num = (int)(mDiscount * num);
        }

        if (PLAYER.Currrencise[CurrenciesType.Diamond, null] >= num)
        {
            UI.Wait(true);
            PLAYER.isCostDiamond = true;
            // Cleared before the request is sent, so the caption switches to the normal text on
            // the next ShowCrystalBuy.
            PLAYER.firstCrystalTen = false;

            StartCoroutine(SendOpenTreasure(10, true, false));

            SOUND.PlaySound("Sound/system/pet_chest_start");

            GameObject effect = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwubaozang2", bg2Texture);
            Destroy(effect, 0.7f);
        }
        else
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
        }
    }

    /// <summary>
    /// The free crystal draw is sent with both isDiamond and isFree set, and also completes the
    /// current guide step.
    /// </summary>
    void OnCrystalFree(GameObject go)
    {
        UI.Wait(true);
        PLAYER.isCostDiamond = true;

        StartCoroutine(SendOpenTreasure(1, true, true));

        SOUND.PlaySound("Sound/system/pet_chest_start");

        GameObject effect = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwubaozang2", bg2Texture);
        Destroy(effect, 0.7f);

        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
    }

}
