/*
 * Drives the mount panel: it lists mounts in a scrolling grid, keeps one row selected, and fills a
 * detail area, a 3D preview and the action buttons for that row. OnAwake caches labels, sprites
 * and child transforms and wires the fixed buttons. OnOpen rebuilds the grid, picks the row to
 * select and scrolls to it. Selecting a row runs OnTogValueChanged, which stores the row in
 * curMount and PLAYER.curPetInfo and then calls OnInvalidate to redraw everything from
 * curMount.petInfo. OnInvalidate also rebinds the red button's click handler for each activation
 * case, so the click methods all read curMount and need a row to have been selected first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DataProperty;

public class Panel_MountNew : IPanel
{

    /// <summary>
    /// Labels and sprites under the panel, looked up by the key strings used below. Every lookup
    /// assumes its key exists, since the dictionary indexer throws on a missing one.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Parent of the list rows. ClearGrid empties it, OnOpen refills it, and DoSVPos scrolls by
    /// moving its parent UIPanel.
    /// </summary>
    public Transform grid;
    private Transform mainModel;
    private Transform detail;
    /// <summary>
    /// The row selected last. It is set only in OnTogValueChanged and is read by OnInvalidate and
    /// by every click handler.
    /// </summary>
    public ListItem_MountNew curMount;
    /// <summary>
    /// The single preview model under mainModel. Each preview method destroys the old one before it
    /// creates the next.
    /// </summary>
    private GameObject actorObj;
    /// <summary>
    /// A mount ID kept as a string. SetCurMount sets it, and on the next OnOpen GetCurItem consumes
    /// it to choose which row starts selected.
    /// </summary>
    private string specificMountID;
    
    /// <summary>
    /// Static, so it is shared by every instance. Its Done callback, when set, is invoked after an
    /// activation click passes its gates and after a ride toggle.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    
    /// <summary>
    /// Hides or shows the whole preview root, including whatever model actorObj currently holds.
    /// </summary>
    public void ShowModel(bool isVisible)
    {
        mainModel.gameObject.SetActive(isVisible);
    }
    
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_MountNew>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("Scroll View/Grid");
        detail = transform.Find("DetailPanel");
        mainModel = transform.Find("MainModel");
        // The help panel starts hidden. OnDetailBtnClick shows it and OnMaskClick hides it again.
        detail.gameObject.SetActive(false);
        
        // Only the fixed buttons are bound here. The red button's handler is bound in OnInvalidate
        // because it changes with the selected mount.
        UIEventListener.Get(mSprites["Exit"].gameObject).onClick      = OnClickClose;
        UIEventListener.Get(mSprites["I"].gameObject).onClick         = OnDetailBtnClick;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick      = OnMaskClick;
        UIEventListener.Get(mSprites["GreenBtn"].gameObject).onClick  = OnGreenBtnClick;
        UIEventListener.Get(mSprites["Upgrade"].gameObject).onClick = OnUpgradeClick;
        
        // The background texture is loaded by path once at awake and assigned to the UITexture on
        // the Texture child.
        Texture2D tex = Singleton<ResManager>.inst.ResLoad("UI/Texture/Barracks/texture_bg", typeof(Texture2D)) as Texture2D;
        Transform texTransform = base.transform.Find("Texture");
        UITexture bgTexture = texTransform.GetComponent<UITexture>();
        bgTexture.mainTexture = tex;
    }
    
    protected override void OnOpen()
    {
        // Old rows are removed first, so the grid holds only the rows created below when
        // Reposition lays them out.
        ClearGrid();
        
        // list
        foreach (var item in PetTree.Pets)
        {
            // 检查是否是唯一的坐骑，并且是否已经拥有
            if (item.Value.IsUnique && !item.Value.IsHave)
                continue;
            //等级不够先不显示
            if (item.Value.LevelLimit > PLAYER.CurrentActor.Level)
                continue;
            
            // Each pet that passes both filters gets one row, in the order PetTree.Pets enumerates
            // them. GetCurItem counts its index in this same order.
            var temp = UI.CreateListItem<ListItem_MountNew>(grid, Vector3.zero, null, null);
            temp.Init(item.Value);
            UIToggle toggle = temp.GetComponent<UIToggle>();
            toggle.group = GetInstanceID(); // one row picked at a time, as the prefab's group
            // A fresh delegate list replaces whatever the row already had, so OnTogValueChanged is
            // its only change handler.
            List<EventDelegate> onChange = new List<EventDelegate>();
            onChange.Add(new EventDelegate(OnTogValueChanged));
            toggle.onChange = onChange;
        }
        // Lays the new rows out in their cells before a row is selected and scrolled to.
        grid.GetComponent<UIGrid>().Reposition();
        
        // 当前坐骑在中间
        if (PLAYER.CurrentActorInfo.mountId > 0 || specificMountID != null)
        {
            // GetCurItem returns the row to preselect and puts its index among the rows in count.
            // When no row matches, it returns null and count is the number of rows checked.
            int count = 0;
            ListItem_MountNew item = GetCurItem(out count);
            if (item)
            {
                // 选中
                item.GetComponent<UIToggle>().value = true;
                // 调整到中心
                count -= 4;
                // Scrolling stops four rows above the chosen row and is clamped at the top. A
                // match at index 6 scrolls to row 2; a match at index 2 gives -2 and scrolls to 0.
                count = Mathf.Clamp(count, 0, int.MaxValue);
                // Setting the toggle to true above is what runs OnTogValueChanged, so the detail
                // area is filled before the scroll coroutine starts.
                this.StartCoroutine(DoSVPos(count));
            }
            else
            {
                // 选中
                grid.GetChild(0).GetComponent<UIToggle>().value = true;
                // No row matched the requested or equipped mount, so the first row is selected and
                // the list stays at the top.
                this.StartCoroutine(DoSVPos(0));
            }
        }
        else
        {
            // 选中
            grid.GetChild(0).GetComponent<UIToggle>().value = true;
            this.StartCoroutine(DoSVPos(0));
        }

        RefreshRedDot();
    }

    /// <summary>
    /// The Upgrade red dot shows when the check for 126 passes together with
    /// PLAYER.MountCondition1, or whenever PLAYER.MountCondition2 holds on its own. It runs at the
    /// end of OnOpen and of every OnInvalidate.
    /// </summary>
    private void RefreshRedDot()
    { 
        bool isOpen = Util.Verification.Verify(126, PLAYER.CurrentActor, null);
        
        if ((isOpen && PLAYER.MountCondition1()) || PLAYER.MountCondition2())
        {
            mSprites["Upgrade"].transform.Find("redDot").GetComponent<UISprite>().enabled = true;
        }
        else
        { 
            mSprites["Upgrade"].transform.Find("redDot").GetComponent<UISprite>().enabled = false;
        }
    }
    
    /// <summary>
    /// Scrolls the list so that row cnt is at the top, taking each row as cellHeight plus 4 pixels.
    /// With cellHeight 100 and cnt 3, clipHeight is 312: the clip offset becomes (0, -312) and the
    /// panel moves to y 312. The two moves cancel on screen, so the visible window starts at the
    /// fourth row.
    /// </summary>
    public IEnumerator DoSVPos(int cnt)
    {
        UIPanel panel = grid.parent.GetComponent<UIPanel>();
        float clipHeight = (grid.GetComponent<UIGrid>().cellHeight + 4) * cnt;
        panel.clipOffset = Vector2.up * -clipHeight;
        panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, clipHeight, 0f);

        // Waits for the end of the frame, then calls Scroll with a tiny amount on the UIScrollView
        // after its panel was moved directly.
        yield return new WaitForEndOfFrame();
        panel.GetComponent<UIScrollView>().Scroll(0.01f);
        yield return new WaitForEndOfFrame();
    }
    
        /// <summary>
        /// Walks the rows in child order. It looks for the mount requested through SetCurMount if
        /// there is one, and otherwise for the mount with IsEquip == 1.
        /// </summary>
        private ListItem_MountNew GetCurItem(out int count)
        { 
            ListItem_MountNew[] items = grid.GetComponentsInChildren<ListItem_MountNew>();
            int i = 0;
            // 探路回来打开坐骑界面时检查是否要显示指定坐骑
            if (specificMountID != null)
            {
                foreach (var item in items)
                {
                    if (item.petInfo.ID.ToString() == specificMountID)
                    {
                        count = i;
                        // Cleared only on a match, so an ID with no row stays pending and is tried
                        // again on the next open.
                        specificMountID = null;
                        return item;
                    }
                    ++i;
                }
            }
            else
            {
                foreach (var item in items)
                {
                    if (item.petInfo.IsEquip == 1)
                    {
                        count = i;
                        return item;
                    }
                    ++i;
                }
            }
            // No match: count equals the number of rows, and OnOpen falls back to row 0.
            count = i;
            return null;
        }
    
    
    /// <summary>
    /// DestroyImmediate makes childCount drop at once. Unity's Destroy only takes effect at the end
    /// of the frame, so with it this loop would not end.
    /// </summary>
    private void ClearGrid()
    {
        while (grid.childCount > 0)
        {
            DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }
    
    public void OnClickClose(GameObject go)
    {
        ClearGrid();
        SetVisible(false);
        // Marks the Mount entry in RedEventManager's EventDic as changed when the panel closes.
        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Mount].Changed = true;
    }

    public void OnTogValueChanged()
    {
        // A grouped toggle also fires when its row turns off, so only the row being switched on is
        // handled.
        if (UIToggle.current.value)
        {
            curMount = UIToggle.current.GetComponent<ListItem_MountNew>();
            // The selected pet is stored on PLAYER.curPetInfo as well as in curMount.
            PLAYER.curPetInfo = curMount.petInfo;
            mLabels["Detail1"].text = curMount.petInfo.PetData.GetString("Description");
            mLabels["Detail2"].text = TEXT.LABEL("MountScore") + curMount.petInfo.Score;
            mLabels["Detail2"].color = curMount.petInfo.QualityColor;

            OnInvalidate();
        }
    }
    
    
    /// <summary>
    /// Redraws everything for curMount in one pass: the preview and Upgrade button, the activation
    /// or ride button, the name, and both property blocks. It reads curMount without a check, so it
    /// must run only after a row has been selected.
    /// </summary>
    protected override void OnInvalidate()
    {
        curMount.Refresh();
        // The mount the current actor rides gets a character preview, the Upgrade button and a
        // taller background. Any other mount gets a plain pet preview and no Upgrade button.
        if (curMount.petInfo.ID == PLAYER.CurrentActorInfo.mountId)
        {
            CreateCharacterPreview(Vector3.up * -209, 260);
            mSprites["Upgrade"].gameObject.SetActive(true);
            mSprites["Bg"].height = 602;
        }   
        else
        {
            CreatePetPreview(Vector3.up * -209, 260);
            mSprites["Upgrade"].gameObject.SetActive(false);
            mSprites["Bg"].height = 499;
        }
        // 激活限制
        if (curMount.petInfo.IsHave)
        {
            mLabels["ActiveLimit1"].text = mLabels["ActiveLimit2"].text = string.Empty;
            mSprites["GreenBtn"].gameObject.SetActive(true);
            mSprites["RedBtn"].gameObject.SetActive(false);
            if (curMount.petInfo.IsEquip == 1)
            {
                mSprites["GreenBtn"].spriteName = "btn_new_yellow";
                mSprites["ico"].spriteName = "ride_off";
                mLabels["ico"].text = TEXT.LABEL("PetRest");
                mLabels["ico"].effectColor = COLOR.EffColor_Orange;
            }
            else
            {
                mSprites["GreenBtn"].spriteName = "tip_btn_green";
                mSprites["ico"].spriteName = "ride_on";
                mLabels["ico"].text = TEXT.LABEL("RIDE");
                mLabels["ico"].effectColor = COLOR.EffColor_Green;
            }
        }
        else
        {
            // Not owned: the red button's look and click handler are chosen below. ActivateType
            // and ConditionKVP.Key pick the requirement, and ConditionKVP.Value is the amount
            // shown.
            mSprites["GreenBtn"].gameObject.SetActive(false);
            mSprites["RedBtn"].gameObject.SetActive(true);
            // 等级达到获得条件
            if (curMount.petInfo.LevelCondition)
            {
                int activateType = curMount.petInfo.PetData.GetInt("ActivateType");
                // 激活类型为0时可直接激活
                if (activateType == 0)
                {
                    mSprites["Diamond"].enabled = false;
                    mLabels["ActiveLimit1"].text = string.Empty;
                    mLabels["Buy"].text = string.Empty;
                    mLabels["Diamond"].text = string.Empty;
                    mSprites["RedBtn"].spriteName = "tip_btn_green";
                    mSprites["RedBtn"].collider.enabled = true;
                    mLabels["RedBtn"].text = TEXT.LABEL("Active");
                    mLabels["RedBtn"].effectColor = COLOR.EffColor_Green;
                    UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = OnActiveClick;
                }
                else
                {
                    int HolidayMount = DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount");
                    int LoversMount = DataListManager.inst.GetData("WeddingConfig", 1).GetInt("LoversMount");
                    // These keys are paid activations. The button shows the icon from
                    // GetCoinSpriteName with ConditionKVP.Value and opens OnBuyClick. The holiday
                    // and lovers keys are read from config rows on each redraw, so the comparison
                    // uses the current data.
                    if (curMount.petInfo.ConditionKVP.Key == 3 ||
                        curMount.petInfo.ConditionKVP.Key == 4 ||
                        curMount.petInfo.ConditionKVP.Key == 36 ||
                        curMount.petInfo.ConditionKVP.Key == 38 ||
                        curMount.petInfo.ConditionKVP.Key == 54002 ||
                        curMount.petInfo.ConditionKVP.Key == HolidayMount || 
                        curMount.petInfo.ConditionKVP.Key == LoversMount)
                    {
                        mSprites["RedBtn"].gameObject.SetActive(true);
                        mSprites["RedBtn"].spriteName = "red_btn";
                        mSprites["RedBtn"].collider.enabled = true;
                        mSprites["Diamond"].enabled = true;
                        mSprites["Diamond"].spriteName = GetCoinSpriteName(curMount.petInfo.ConditionKVP.Key);
                        mLabels["RedBtn"].text = string.Empty;
                        mLabels["Diamond"].text = curMount.petInfo.ConditionKVP.Value.ToString();
                        mLabels["Buy"].text = TEXT.LABEL("buy");
                        mLabels["Diamond"].effectColor = COLOR.EffColor_Red;
                        mLabels["Buy"].effectColor = COLOR.EffColor_Red;
                        mLabels["ActiveLimit1"].text = mLabels["ActiveLimit2"].text = string.Empty;
                        // For the three item-based keys, the first limit line also shows required
                        // against owned: ConditionKVP.Value next to PLAYER.GetItemNum for the same
                        // key.
                        if(curMount.petInfo.ConditionKVP.Key == 54002)
                        {
                            mLabels["ActiveLimit1"].text = string.Format(TEXT.MESSAGE("NeedDebris"), curMount.petInfo.ConditionKVP.Value, PLAYER.GetItemNum(54002));
                            mLabels["ActiveLimit1"].color = COLOR.Tip_Default;
                        }else if(curMount.petInfo.ConditionKVP.Key == HolidayMount)
                        {
                            mLabels["ActiveLimit1"].text = string.Format(TEXT.MESSAGE("NeedHolidayMount"), curMount.petInfo.ConditionKVP.Value, PLAYER.GetItemNum(HolidayMount));
                            mLabels["ActiveLimit1"].color = COLOR.Tip_Default;
                        } else if (curMount.petInfo.ConditionKVP.Key == LoversMount)
                        {
                            mLabels["ActiveLimit1"].text = string.Format(TEXT.MESSAGE("NeedLoversMount"), curMount.petInfo.ConditionKVP.Value, PLAYER.GetItemNum(LoversMount));
                            mLabels["ActiveLimit1"].color = COLOR.Tip_Default;
                        }
                        UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = OnBuyClick;
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == 1)
                    {
                        mSprites["Diamond"].enabled = false;
                        mLabels["Diamond"].text = string.Empty;
                        mLabels["Buy"].text = string.Empty;
                        mSprites["RedBtn"].collider.enabled = true;
                        if (curMount.petInfo.OtherCondition)
                        {
                            UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = OnActiveClick;
                            mLabels["ActiveLimit1"].text = mLabels["ActiveLimit2"].text = string.Empty;
                            mSprites["RedBtn"].spriteName = "tip_btn_green";
                            mLabels["RedBtn"].text = TEXT.LABEL("Active");
                            mLabels["RedBtn"].effectColor = COLOR.EffColor_Green;
                        }
                        else
                        {
                            UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = OnPayClick;
                            mSprites["RedBtn"].spriteName = "red_btn";
                            mLabels["ActiveLimit1"].text = string.Format(TEXT.MESSAGE("NeedVIP"), curMount.petInfo.ConditionKVP.Value);
                            mLabels["ActiveLimit2"].text = string.Empty;
                            mLabels["RedBtn"].text = TEXT.LABEL("Active");
                            mLabels["RedBtn"].effectColor = COLOR.EffColor_Red;
                        }
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == 2)
                    {
                        mSprites["Diamond"].enabled = false;
                        mLabels["Diamond"].text = string.Empty;
                        mLabels["Buy"].text = string.Empty;
                        mSprites["RedBtn"].collider.enabled = true;
                        UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = OnActiveClick;
                        if (curMount.petInfo.OtherCondition)
                        {
                            mLabels["RedBtn"].text = TEXT.LABEL("Active");
                            mLabels["RedBtn"].effectColor = COLOR.EffColor_Green;
                            mLabels["ActiveLimit1"].text = mLabels["ActiveLimit2"].text = string.Empty;
                            mSprites["RedBtn"].spriteName = "tip_btn_green";
                        }
                        else
                        {
                            mLabels["RedBtn"].text = TEXT.LABEL("Active");
                            mLabels["RedBtn"].effectColor = COLOR.EffColor_Red;
                            mSprites["RedBtn"].spriteName = "red_btn";
                            mLabels["ActiveLimit1"].text = TEXT.MESSAGE("NeedCampLeader");
                            mLabels["ActiveLimit2"].text = string.Empty;
                        }
                    }
                    else if (activateType == 100)
                    {
                        mSprites["Diamond"].enabled = false;
                        mLabels["Diamond"].text = string.Empty;
                        mLabels["Buy"].text = string.Empty;
                        mSprites["RedBtn"].spriteName = "red_btn";
                        mSprites["RedBtn"].collider.enabled = true;
                        mLabels["RedBtn"].text = TEXT.LABEL("Active");
                        mLabels["RedBtn"].effectColor = COLOR.EffColor_Red;
                        UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = OnActiveClick;
                        mLabels["ActiveLimit1"].text = TEXT.MESSAGE("ActivityMount");
                    }
                    else
                    {
                        //节日坐骑 
                        List<int> welfarePets = CFG.GetWelfarePets();
                        // Keys found in the welfare pet list get a button that only floats a
                        // message, whose text key is "HolidayMount" followed by the condition key.
                        // The loop stops at the first match.
                        if(welfarePets != null && welfarePets.Count > 0)
                        {
                            for (int i = 0; i < welfarePets.Count; i++)
                            {
                                if (curMount.petInfo.ConditionKVP.Key == welfarePets[i])
                                {
                                    mSprites["RedBtn"].spriteName = "red_btn";
                                    mSprites["RedBtn"].collider.enabled = true;
                                    mSprites["Diamond"].enabled = false;
                                    mLabels["RedBtn"].text = TEXT.LABEL("HolidayMountTimeOut");
                                    mLabels["Diamond"].text = string.Empty;
                                    mLabels["Buy"].text = string.Empty;
                                    mLabels["ActiveLimit1"].text = string.Empty;
                                    UIEventListener.Get(mSprites["RedBtn"].gameObject).onClick = delegate(GameObject go){
                                        UI.FloatingBox(TEXT.MESSAGE("HolidayMount" + curMount.petInfo.ConditionKVP.Key.ToString()), 100);
                                    };
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // 等级未达到
            else
            {
                // Level not reached: the button is drawn, but its collider is off so it cannot be
                // clicked. The first limit line gives LevelLimit. The second line names the later
                // requirement when ActivateType is above 0.
                mSprites["Diamond"].enabled = false;
                mLabels["Diamond"].text = string.Empty;
                mLabels["Buy"].text = string.Empty;
                mSprites["RedBtn"].collider.enabled = false;
                mSprites["RedBtn"].spriteName = "red_btn";
                mLabels["RedBtn"].text = TEXT.LABEL("Active");
                mLabels["ActiveLimit1"].text = string.Format(TEXT.MESSAGE("MountLvLimit"), curMount.petInfo.LevelLimit);
                int activateType = curMount.petInfo.PetData.GetInt("ActivateType");
                int HolidayMount = DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount");
                int LoversMount = DataListManager.inst.GetData("WeddingConfig", 1).GetInt("LoversMount");
                if (activateType > 0)
                {
                    if (curMount.petInfo.ConditionKVP.Key == 4)
                    {
                        mLabels["ActiveLimit2"].text = string.Format(TEXT.MESSAGE("NeedDiamondBuy"), curMount.petInfo.ConditionKVP.Value);
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == 1)
                    {
                        mLabels["ActiveLimit2"].text = string.Format(TEXT.MESSAGE("NeedVIP"), curMount.petInfo.ConditionKVP.Value);
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == 2)
                    {
                        mLabels["ActiveLimit2"].text = TEXT.MESSAGE("NeedCampLeader");
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == 54002)
                    {
                        mLabels["ActiveLimit2"].text = string.Format(TEXT.MESSAGE("NeedDebris"), curMount.petInfo.ConditionKVP.Value, PLAYER.GetItemNum(54002));
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == HolidayMount)
                    {
                        mLabels["ActiveLimit2"].text = string.Format(TEXT.MESSAGE("NeedHolidayMount"), curMount.petInfo.ConditionKVP.Value, PLAYER.GetItemNum(HolidayMount));
                    }
                    else if (curMount.petInfo.ConditionKVP.Key == LoversMount)
                    {
                        mLabels["ActiveLimit2"].text = TEXT.MESSAGE("LoversActivityMount");
                    }
                }
            }
        }

        mLabels["Name"].text = curMount.petInfo.Name;
        mLabels["Name"].color = curMount.petInfo.QualityColor;

        // 坐骑属性
        var petProps = Util.Parse.ParseInt_Int(curMount.petInfo.PetData.GetString("MountNature"));
        // Both strings are parsed by Util.Parse.ParseInt_Int into an indexed list of entries. Each
        // Key is a property ID passed to GetPropCNNameByID, and each Value is its amount.
        // MountNature fills the lower block and CompanyNature the upper block.
        var companyProps = Util.Parse.ParseInt_Int(curMount.petInfo.PetData.GetString("CompanyNature"));

        // 下半部分
        int emptyCount = 1;
        // The lower block fills labels Prop21 to Prop24 in order, using emptyCount as the label
        // number and as index plus one. The fourth entry's Value is divided by 100 and shown as a
        // percent, so a stored 500 shows as +5%; the others show the raw Value.
        foreach (var item in petProps)
        {
            if (emptyCount == 4)
            {
                 mLabels["Prop2" + emptyCount].text = "[77C761]" + PLAYER.GetPropCNNameByID(petProps[emptyCount- 1].Key) + "[-][FFE238]     +" + petProps[emptyCount - 1].Value/100 + "%";
            }
            else
            {
                 mLabels["Prop2" + emptyCount].text = "[E7D9C7]" + PLAYER.GetPropCNNameByID(petProps[emptyCount - 1].Key) + "[-][FFE238]     +" + petProps[emptyCount - 1].Value;
            }
            emptyCount++;
        }
        // 清除剩余的
        for (int i = emptyCount; i < 5; i++)
        {
           // Labels left over from a mount with more entries are blanked. With two entries, Prop23
           // and Prop24 are cleared.
           mLabels["Prop2" + i].text = string.Empty;
        }
        // Prop25 shows the sum of the pet's own ImmuneTime and Share.PetInfo.ImmuneTimeExt, so 3
        // and 2 show +5 seconds. The label is blank when neither value is above zero.
        if (curMount.petInfo.ImmuneTime > 0 || Share.PetInfo.ImmuneTimeExt() >0)
        {
            mLabels["Prop25"].text = "[ff8522]" + TEXT.LABEL("MountImmune") + "[-][FFE238]   +" + (curMount.petInfo.ImmuneTime + Share.PetInfo.ImmuneTimeExt()) + TEXT.LABEL("Second");
        }
        else
        {
            mLabels["Prop25"].text = string.Empty;
        }

        // 上半部分
        emptyCount = 1;
        // The upper block uses Prop11 to Prop13 in the same way, and the loop below blanks the
        // ones left unused.
        foreach (var item in companyProps)
        {
            mLabels["Prop1" + emptyCount].text = "[E7D9C7]" + PLAYER.GetPropCNNameByID(companyProps[emptyCount-1].Key) + "[-][FFE238]     +" + companyProps[emptyCount-1].Value;
            emptyCount++;
        }
        // 清除剩余的
        for (int i = emptyCount; i < 4; i++)
        {
            mLabels["Prop1" + i].text = string.Empty;
        }

        // Refreshes the red dot on every redraw, not only when the panel opens.
        RefreshRedDot();

    }
    
    
    /// <summary>
    /// Calls curMount.petInfo.Activate after two gates. Key 2 requires CampManager.IsCampLeader,
    /// and Key 100 only floats the ActivityMount message. The guide callback runs only when both
    /// gates pass.
    /// </summary>
    public  void OnActiveClick(GameObject go)
    {
        if (CampManager.IsCampLeader == false)
        {
            if (curMount.petInfo.ConditionKVP.Key == 2)
            {
                UI.FloatingBox(TEXT.MESSAGE("NeedCampLeader"), 100);
                return;
            }
        }
        if (curMount.petInfo.ConditionKVP.Key == 100)
        {
            UI.FloatingBox(TEXT.MESSAGE("ActivityMount"), 100);
            return;
        }
        curMount.petInfo.Activate();
        if (GuideDoneList.Done != null)
            GuideDoneList.Done();
    }
    
    
    /// <summary>
    /// When OtherCondition holds, a confirm box names the currency, Value and mount name, and
    /// MsgBoxCallBack activates on yes. Otherwise the key decides where the player is sent: keys 1
    /// and 4 open pay prompts, key 3 a gold message, and keys 36, 38, 54002 and the holiday and
    /// lovers keys open Panel_GetMaterialNew with a list of sources.
    /// </summary>
    public  void OnBuyClick(GameObject go)
    {
        if (curMount.petInfo.OtherCondition)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            string moneyName = string.Empty;
            // moneyName is a placeholder string or label inserted into the BuyMount message. Key
            // 37 and unlisted keys leave it empty.
            switch (curMount.petInfo.ConditionKVP.Key)
            {
                case 36:
                    moneyName = "%M005";
                    break;
                case 37:
                    break;
                case 38:
                    moneyName = "%M007";
                    break;
                case 3:
                    moneyName = "%M001";
                    break;
                case 4:
                    moneyName = "%M002";
                    break;
                case 54002:
                    moneyName = TEXT.LABEL("MountStone");
                    break;
            }
            // The holiday and lovers keys come from config rather than constants, so they are
            // compared after the switch and override its result.
            if(curMount.petInfo.ConditionKVP.Key == DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount") || curMount.petInfo.ConditionKVP.Key == DataListManager.inst.GetData("WeddingConfig", 1).GetInt("LoversMount"))
            {
                moneyName = TEXT.LABEL("MountStone");
            }
            string info = string.Format(TEXT.MESSAGE("BuyMount"), moneyName, curMount.petInfo.ConditionKVP.Value, curMount.petInfo.Name);
            UI.MessageBoxInfo1(info, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", MsgBoxCallBack);
        }
        else
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            int HolidayMount = DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount");
            int LoversMount = DataListManager.inst.GetData("WeddingConfig", 1).GetInt("LoversMount");
            if (curMount.petInfo.ConditionKVP.Key == 1)
            {
                UI.MessageBox_YesNo(TEXT.LABEL("VIPLevelNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
                return; 
            }
            if (curMount.petInfo.ConditionKVP.Key == 4)
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
                return;
            }
            if (curMount.petInfo.ConditionKVP.Key == 3) //金币不够
            {
                UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), "MESSAGE_YES", "MESSAGE_NO", UI.MsgBoxCallback, null);
                return;
            }
            if (curMount.petInfo.ConditionKVP.Key == 36)
            {
                // Keys 36 and 38 take their drop info from entries 8 and 7 of PLAYER.Shoplist.
                // Item keys take it from a Share.CardInfo built from the Card row of that key. In
                // each case prevPanel is set to this panel before Init and SetVisible.
                IShop shop = PLAYER.Shoplist[8];
                Panel_GetMaterialNew panelGetMaterial = UI.GetPanel<Panel_GetMaterialNew>();
                panelGetMaterial.prevPanel = this;
                panelGetMaterial.Init(shop.CoinDropInfo);
                panelGetMaterial.SetVisible(true);
                return;
            }
            if (curMount.petInfo.ConditionKVP.Key == 38)
            {
                IShop shop = PLAYER.Shoplist[7];
                Panel_GetMaterialNew panelGetMaterial = UI.GetPanel<Panel_GetMaterialNew>();
                panelGetMaterial.prevPanel = this;
                panelGetMaterial.Init(shop.CoinDropInfo);
                panelGetMaterial.SetVisible(true);
                return;
            }
            if (curMount.petInfo.ConditionKVP.Key == 54002) 
            {
                Panel_GetMaterialNew panelGetMaterial = UI.GetPanel<Panel_GetMaterialNew>();
                Share.CardInfo cardInfo = new Share.CardInfo(DataListManager.inst.GetData("Card", 54002));
                panelGetMaterial.prevPanel = this;
                panelGetMaterial.Init(cardInfo.dropInfo);
                panelGetMaterial.SetVisible(true);
                return;
            }
            if(curMount.petInfo.ConditionKVP.Key == HolidayMount)
            {
                Panel_GetMaterialNew panelGetMaterial = UI.GetPanel<Panel_GetMaterialNew>();
                Share.CardInfo cardInfo = new Share.CardInfo(DataListManager.inst.GetData("Card", HolidayMount));
                panelGetMaterial.prevPanel = this;
                panelGetMaterial.Init(cardInfo.dropInfo);
                panelGetMaterial.SetVisible(true);
                return;
            }
            else if (curMount.petInfo.ConditionKVP.Key == LoversMount)
            {
                Panel_GetMaterialNew panelGetMaterial = UI.GetPanel<Panel_GetMaterialNew>();
                Share.CardInfo cardInfo = new Share.CardInfo(DataListManager.inst.GetData("Card", LoversMount));
                panelGetMaterial.prevPanel = this;
                panelGetMaterial.Init(cardInfo.dropInfo);
                panelGetMaterial.SetVisible(true);
                return;
            }
        }
    }
    
    /// <summary>
    /// Picks the currency icon for the buy button from the condition key. The holiday and lovers
    /// keys use their own ID as the sprite name, and any other key gives an empty name.
    /// </summary>
    private string GetCoinSpriteName(int id)
    {
        switch (id)
        {
            case 36:
                return "wonderland";
            case 38:
                return "camp";
            case 3:
                return "gold";
            case 4:
                return "diamond";
            case 54002:
                return "54002";
            default:
                int HolidayMount = DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount");
                if (id == HolidayMount)
                {
                    return HolidayMount.ToString();
                }
                int LoversMount = DataListManager.inst.GetData("WeddingConfig", 1).GetInt("LoversMount");
                if (id == LoversMount)
                {
                    return LoversMount.ToString();
                }
                return string.Empty;
        }
    }
    
    /// <summary>
    /// Activates only when the player confirms the BuyMount box opened by OnBuyClick.
    /// </summary>
    void MsgBoxCallBack(bool isYes)
    {
        if (isYes)
        {
            curMount.petInfo.Activate();
        }
    }
    
    /// <summary>
    /// Bound only when OtherCondition was false at the last redraw. It checks again and then shows
    /// the VIP pay prompt.
    /// </summary>
    public  void OnPayClick(GameObject go)
    {
        if(!curMount.petInfo.OtherCondition )
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("VIPLevelNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
        }
    }
    
    
    /// <summary>
    /// Builds the current actor's character with its equipment under mainModel and replaces
    /// actorObj. OnInvalidate passes the offset -209 and scale 260, and the model is turned -30
    /// degrees about the vertical axis.
    /// </summary>
    private void CreateCharacterPreview(Vector3 localPos, float scaleFactor)
    {
        DestroyImmediate(actorObj);
        int[] eInfo = PLAYER.GetCharacterEquipInfo();
        actorObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID, eInfo, mainModel, true);
        actorObj.transform.localPosition = localPos;
        actorObj.transform.localScale = Vector3.one * scaleFactor;
        actorObj.transform.localRotation = Quaternion.Euler(new Vector3(0, -30f, 0));
        // The preview's BoxCollider is removed at once. If a MountEffect is found among the
        // children, its preview effect is shown.
        DestroyImmediate(actorObj.GetComponent<BoxCollider>());
        MountEffect effect = actorObj.GetComponentInChildren<MountEffect>();
        if(effect != null)
        {
            effect.ShowPreviewEffect();
        }
    }
    
    /// <summary>
    /// Uses the same placement as the character preview, but the model is built from the pet data's
    /// Name.
    /// </summary>
    private void CreatePetPreview(Vector3 localPos, float scaleFactor)
    {
        DestroyImmediate(actorObj);
        actorObj = ZooUtil.MakePreviewPet(curMount.petInfo.PetData.Name, mainModel, true, false);
        actorObj.transform.localPosition = localPos;
        actorObj.transform.localScale = Vector3.one * scaleFactor;
        actorObj.transform.localRotation = Quaternion.Euler(new Vector3(0, -30f, 0));
        DestroyImmediate(actorObj.GetComponent<BoxCollider>());
        
        MountEffect effect = actorObj.GetComponentInChildren<MountEffect>();
        if (effect != null)
        {
            effect.ShowPreviewEffect();
        }
    }
    
    public void OnDetailBtnClick(GameObject go)
    {
        detail.gameObject.SetActive(true);
        mLabels["DetailTitle"].text = TEXT.LABEL("MountHelpTitle");
        mLabels["Detail"].text = TEXT.LABEL("MountHelpContent");
    }
    
    
    public void OnMaskClick(GameObject go)
    {
        detail.gameObject.SetActive(false);
    }
    
    
    
    /// <summary>
    /// Repeats the check for 126 used by the red dot. On success, Panel_MountLevel is given the
    /// selected pet and shown. On failure, the Limit row 126 supplies the level placed into the
    /// message.
    /// </summary>
    public void OnUpgradeClick(GameObject go)
    {
        bool isOpen = Util.Verification.Verify(126, PLAYER.CurrentActor, null);
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Limit", 126);
        if (isOpen)
        {
            Panel_MountLevel panel = UI.GetPanel<Panel_MountLevel>();
            panel.petInfo = curMount.petInfo;
            panel.SetVisible(true);
            return;
        }
        else
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("MountLevelOpenLevel"), data.GetInt("level")), 100);
        }
    }

    /// <summary>
    /// Sends Request_Mount with the opposite of the current state: false for an equipped mount and
    /// true otherwise. IsEquip is not changed here.
    /// </summary>
    public  void OnGreenBtnClick(GameObject go)
    {

        if (curMount.petInfo.IsEquip == 1)
        {
            NET.GAME_REQ.Request_Mount(curMount.petInfo.ID,false, PLAYER.CurrentActor.Info.id);
        }
        else
        {
            NET.GAME_REQ.Request_Mount(curMount.petInfo.ID, true, PLAYER.CurrentActor.Info.id);
        }
        if (GuideDoneList.Done != null)
            GuideDoneList.Done();
    }
    
    
    /// <summary>
    /// Only floats the Function_Closed message.
    /// </summary>
    public void OnCultureClick(GameObject go)
    {
        UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100);
    }
    
    /// <summary>
    /// Stores the ID as a string so GetCurItem can compare it with each row's
    /// petInfo.ID.ToString(). It takes effect on the next OnOpen.
    /// </summary>
    public void SetCurMount(int ID)
    {
        specificMountID = ID.ToString();
    }
}
