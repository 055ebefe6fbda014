/*
 * Runs an equipment-upgrade panel with four tabs: refine, raise star, inlay and baptize. All four
 * share one scrollable list of equipped items. Init rebuilds that list from PLAYER.equipSlots.
 * mCurTab decides how each row and the active section are drawn, and mCurEquip holds the row being
 * worked on. Entry methods such as EnterFromEquipDetail, OpenInlay or EnterFromEquipUI set
 * mCurEquip and flags before opening. OnOpen then turns a tab on, whose toggle callback runs
 * UpdateMode to rebuild rows and refresh content through OnEquipChanged. While open, currency
 * refreshes rerun UpdateEquip, and end-of-frame coroutines scroll lists to mTargetIndex or
 * mSV2Index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataProperty;

public class Panel_EquipOperation : IPanel
{
    #region UI Elements
    Transform mEquipGrid;
    Transform equipJewelGrid;
    Transform packJewelGrid;

    UIToggle mRefineTog;
    UIToggle mRaiseStarTog;
    UIToggle mInlayTog;
    UIToggle mBaptizeTog;

    ListItem_ItemDetail mCurEquip;
    #endregion

    #region Controler Data
    Dictionary<ulong, ListItem_ItemDetail> mEquipList = new Dictionary<ulong, ListItem_ItemDetail>();
    Vector3 mOriginSVPos;
    Transform mRefine;
    Transform mInlay;
    Transform mRaiseStar;
    public Transform mBaptize;
    /// <summary>
    /// Index in the equipped-jewel list to scroll to after the next UpdateEquip on the inlay tab;
    /// -1 means none, and DoSV2Pos puts it back to -1 once applied.
    /// </summary>
    int mSV2Index = -1;
    /// <summary>
    /// Tab number 1 to 4 that the next OnOpen selects; any other value lets CheckTabUnlockEvent
    /// choose, and OnOpen resets it to -1 afterwards.
    /// </summary>
    int mSpecifyTab = -1;

    /// <summary>
    /// Set by EnterFromEquipDetail and OpenInlay; makes OnClose move the package panel back to the
    /// origin instead of hiding the resources bar, and is cleared on every close.
    /// </summary>
    bool mPackageReOpen = false;

    /// <summary>
    /// Current tab as a Mode value; it decides how Init draws rows and which section OnEquipChanged
    /// and UpdateEquip refresh.
    /// </summary>
    int mCurTab = (int)Mode.Refine;
    /// <summary>
    /// Passed to CheckTabUnlockEvent by OnOpen; true forces the refine tab.
    /// </summary>
    bool mTabParam = false;
    /// <summary>
    /// Row position of mCurEquip in the list, used by DoSVPos to scroll that row into view.
    /// </summary>
    int mTargetIndex;
    /// <summary>
    /// Starting positions of the two jewel scroll views, put back by UpdateJewelList before each
    /// rebuild.
    /// </summary>
    Vector3 mOriginInlaySV1Pos;
    Vector3 mOriginInlaySV2Pos;
    #endregion
    #region GuideModifItem
    public static event System.Action OnCheckEvent;
    /// <summary>
    /// Its Done callback, when set, is invoked each time the raise star or inlay tab becomes active
    /// in UpdateMode.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    #endregion
    #region interface
    public enum Mode
    {
        Refine = 1,
        RaiseStar = 2,
        Inlay = 3,
        Baptize = 4
    }
    public int JewelScrollIndex { get { return mSV2Index; } set { mSV2Index = value; } }
    public int CurTab { get { return mCurTab; } }
    public int SpecifyTab { set { mSpecifyTab = value; } }
    #endregion

    #region Interface
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_EquipOperation>(this);
        
        mEquipGrid = transform.Find("ScrollView/Grid");

        mRefineTog = transform.Find("tabGroup/Tab1").GetComponent<UIToggle>();
        mRaiseStarTog = transform.Find("tabGroup/Tab2").GetComponent<UIToggle>();
        mInlayTog = transform.Find("tabGroup/Tab3").GetComponent<UIToggle>();
        mBaptizeTog = transform.Find("tabGroup/Tab4").GetComponent<UIToggle>();
        // Putting all four toggles in the same nonzero group, this panel's instance ID, makes NGUI
        // keep only one tab on at a time.
        mRefineTog.group = mRaiseStarTog.group = mInlayTog.group = mBaptizeTog.group = GetInstanceID();
        EventDelegate.Add(mRefineTog.onChange, OnTogValueChanged);
        EventDelegate.Add(mRaiseStarTog.onChange, OnTogValueChanged);
        EventDelegate.Add(mInlayTog.onChange, OnTogValueChanged);
        EventDelegate.Add(mBaptizeTog.onChange, OnTogValueChanged);

        mOriginSVPos = mEquipGrid.parent.transform.localPosition;
        mRefine = transform.FindChild("ReFine");
        mInlay = transform.FindChild("Inlay");
        equipJewelGrid = transform.FindChild("Inlay/SV1/Grid");
        packJewelGrid = transform.FindChild("Inlay/SV2/Grid");
        // Recorded here so UpdateJewelList can undo any scrolling of these two views.
        mOriginInlaySV1Pos = equipJewelGrid.parent.transform.localPosition;
        mOriginInlaySV2Pos = packJewelGrid.parent.transform.localPosition;

        mRaiseStar = transform.FindChild("RaiseStar");

        mBaptize = transform.FindChild("Baptize");

        UIEventListener.Get(transform.FindChild("Sprite_Close").gameObject).onClick = OnClickClose;
    }

    protected override void OnOpen()
    {
        // Tab selection and the refresh subscription happen only when an entry method has already
        // chosen an equipment row; otherwise only the grid is repositioned.
        if (mCurEquip != null)
        {
            PLAYER.InitPackage();

            mCurEquip.GetComponent<UIToggle>().value = true;
            // An explicit tab request wins; with -1 the tab comes from CheckTabUnlockEvent.
            switch (mSpecifyTab)
            {
                case 1:
                    mRefineTog.value = true;
                    break;
                case 2:
                    mRaiseStarTog.value = true;
                    break;
                case 3:
                    mInlayTog.value = true;
                    break;
                case 4:
                    mBaptizeTog.value = true;
                    break;
                default:
                    CheckTabUnlockEvent(mTabParam).value = true;
                    break;
            }
            
            // Paired with the removal in OnClose, so currency refreshes rebuild the panel only
            // while it is open.
            PLAYER.RefreshCurrenciesTask += UpdateEquip;

            StartCoroutine(DoSVPos());

            // Cleared so the requested tab applies to this opening only.
            mSpecifyTab = -1;

            UI.GetPanel<Panel_Resources>().SetVisible(true, false);
        }
        
        mEquipGrid.GetComponent<UIGrid>().Reposition();
    }

    protected override void OnClose()
    {
        if (mPackageReOpen)
        {
            Panel_PackageNew package = UI.GetPanel<Panel_PackageNew>();
            package.transform.localPosition = Vector3.zero;
        }
        else
        {
            UI.GetPanel<Panel_Resources>().SetVisible(false,false);
        }
        mPackageReOpen = false;

        PLAYER.RefreshCurrenciesTask -= UpdateEquip;
    }

    protected override void OnSetDepth()
    {
        // Child scroll panels sit above the panel itself; for a panel depth of 10 the equip list
        // gets 12, the equipped jewel list 13 and the bag jewel list 14.
        int panelDepth = GetComponent<UIPanel>().depth + 2;
        mEquipGrid.parent.GetComponent<UIPanel>().depth = panelDepth;

        equipJewelGrid.parent.GetComponent<UIPanel>().depth = panelDepth + 1;
        packJewelGrid.parent.GetComponent<UIPanel>().depth = panelDepth + 2;
    }
    #endregion Interface

    #region LogicFuncs
    /// <summary>
    /// Picks the tab to open by priority: refine when isFir is set or refine has an event, then the
    /// first unlocked tab among raise star, inlay and baptize whose event check passes, and refine
    /// when none apply. All three of those toggles are disabled first, so locked tabs end up hidden
    /// with their toggles still disabled.
    /// </summary>
    public UIToggle CheckTabUnlockEvent(bool isFir)
    {
        mRaiseStarTog.enabled = false;
        mInlayTog.enabled = false;
        mBaptizeTog.enabled = false;

        UIToggle target = null;

        if (isFir)
        {
            target = mRefineTog;
        }
        if (PLAYER.CheckRefineEvent())
        {
            if (target == null)
                target = mRefineTog;
        }

        if (PLAYER.CheckRaiseStarUnlock())
        {
            mRaiseStarTog.gameObject.SetActive(true);
            mRaiseStarTog.enabled = true;
            if (PLAYER.CheckRaiseStarEvent())
            {
                if (target == null)
                    target = mRaiseStarTog;
            }    
        }
        else
            mRaiseStarTog.gameObject.SetActive(false);

        if (PLAYER.CheckInlayUnlock())
        {
            mInlayTog.gameObject.SetActive(true);
            mInlayTog.enabled = true;
            if (PLAYER.CheckInlayEvent())
            {
                if (target == null)
                    target = mInlayTog;
            } 
        }
        else
            mInlayTog.gameObject.SetActive(false);

        if (PLAYER.CheckBaptizeUnlock())
        {
            mBaptizeTog.gameObject.SetActive(true);
            mBaptizeTog.enabled = true;
            if (PLAYER.CheckBaptizeEvent())
            {
                if (target == null)
                    target = mBaptizeTog;
            }
        }
        else
            mBaptizeTog.gameObject.SetActive(false);

        if (target == null)
            target = mRefineTog;

            return target; 
    }
    void OnUnclockTabClick(GameObject go)
    {
        UI.FloatingBox(TEXT.MESSAGE("Function_Closed"),100);
    }
    void OnClickClose(GameObject go)
    {
        // Clearing the flag lets the next OnOpen choose the tab by events instead of forcing
        // refine.
        mTabParam = false;
        SetVisible(false, false);
    }

    /// <summary>
    /// A card with no row in mEquipList leaves mCurEquip and mTargetIndex unchanged.
    /// </summary>
    void GetSelected(Share.CardInfo card)
    {
        if ( mEquipList.ContainsKey(card.uid) )
        {
            mCurEquip = mEquipList[card.uid];

            GetSelectedTarget();
        }
    }
    /// <summary>
    /// Counts the entries met before mCurEquip's uid while enumerating mEquipList; if the uid is
    /// absent, the result equals the list's count.
    /// </summary>
    void GetSelectedTarget()
    {
        mTargetIndex = 0;
        foreach ( var item in mEquipList.Values )
        {
            if ( mCurEquip.Card.uid == item.Card.uid )
                break;

            mTargetIndex++;
        }
    }

    public void OnEquipChanged(Share.CardInfo card)
    {
        // Activates the panel before starting the coroutine, since Unity cannot start a coroutine
        // on an inactive object.
        GetSelected(card);
        gameObject.SetActive(true);
        StartCoroutine(OnEquipChanged());
    }
    //=================================================================================================================================
    public IEnumerator OnEquipChanged()
    {
        yield return new WaitForSeconds(.1f);
        // Refreshes the current tab's section for the selected equipment; the inlay tab rebuilds
        // both jewel grids instead.
        if ( mCurEquip != null )
        {
            if ( mCurTab == (int)Mode.Refine )
                mRefine.GetComponent<ListItem_EquipRefine>().Init(mCurEquip.Card);
            else if ( mCurTab == (int)Mode.Inlay )
            {
                UpdateJewelList();
            }
            else if ( mCurTab == (int)Mode.RaiseStar )
                mRaiseStar.GetComponent<ListItem_EquipRaiseStar>().Init(mCurEquip.Card);
            else if (mCurTab == (int)Mode.Baptize)
                mBaptize.GetComponent<ListItem_EquipBaptize>().Init(mCurEquip.Card);
        }
        
    }

    public void OnTogValueChanged()
    {
        if (UIToggle.current)
        {
            // The tab caption is hidden on the selected toggle and shown again when it is turned
            // off.
            UILabel textLabel = UIToggle.current.transform.Find("Background/tab").GetComponent<UILabel>();
            if (UIToggle.current.value)
            {
                string targetName = UIToggle.current.name;
                // The tab number is the last character of the toggle name, so Tab3 gives 3, which
                // is Mode.Inlay.
                mCurTab = ZALVEROUtil.ToInt(targetName.Substring(targetName.Length - 1, 1));
                UpdateMode();

                textLabel.alpha = 0;              
            }
            else
            {
                textLabel.alpha = 1;               
            }
        }
    }

    /// <summary>
    /// The uid must already be in mEquipList, so Init has to run first; the dictionary indexer
    /// throws otherwise.
    /// </summary>
    public void SetCurEquip(ulong uid)
    {
        mCurEquip = mEquipList[uid];

        GetSelectedTarget();
    }

    /// <summary>
    /// Picks by grid child position; an index at or past childCount leaves the selection as it was.
    /// </summary>
    public void SetCurEquip(int index)
    {
        if ( index < mEquipGrid.childCount )
        {
            mCurEquip = mEquipGrid.GetChild(index).GetComponent<ListItem_ItemDetail>();
            mTargetIndex = index;
        }
    }

    /// <summary>
    /// Init fills mEquipList so the uid lookup can succeed; the two flags make the next open force
    /// the refine tab and return to the package panel on close.
    /// </summary>
    public void EnterFromEquipDetail(ulong uid)
    {
        Init();
        SetCurEquip(uid);
        mTabParam = true;
        mPackageReOpen = true;
    }

    /// <summary>
    /// Selects the first grid row and refreshes it, unless the grid is empty or the row has no
    /// card.
    /// </summary>
    public void EnterFromEquipUI()
    {
        SetCurEquip(0);
        mTabParam = false;
        if (mCurEquip != null)
        {
            if ( mCurEquip.Card != null )
                OnEquipChanged(mCurEquip.Card);
        }
           
    }

    /// <summary>
    /// Rebuilds the rows and re-initialises the current tab's section with its condition check on;
    /// on the inlay tab, a pending jewel scroll index is reapplied after the rebuild.
    /// </summary>
    public void UpdateEquip()
    {
        Init();
        if (mCurTab == (int)Mode.Refine)
            UpdateRefineEquip(true);
        else if (mCurTab == (int)Mode.RaiseStar )
            UpdateRaiseStarEquip(true);
        else if ( mCurTab == (int)Mode.Inlay )
        {
            UpdateJewelList();
            if ( mSV2Index != -1 )
                StartCoroutine(DoSV2Pos());
        }
        else if (mCurTab == (int)Mode.Baptize)
            UpdateBaptizeEquip(true);
    }

    /// <summary>
    /// Turns off the event marker on every grid child, including inactive ones.
    /// </summary>
    public void ClearAllItemsRed()
    { 
        for ( int i = 0; i < mEquipGrid.childCount; i++ )
            mEquipGrid.GetChild(i).GetComponent<ListItem_ItemDetail>().SetEvent(false);
    }

    void UpdateBaptizeEquip(bool isCheckCondition = false)
    {
        gameObject.SetActive(true);
        mBaptize.GetComponent<ListItem_EquipBaptize>().Init(mCurEquip.Card,isCheckCondition);
    }

    void UpdateRefineEquip(bool isCheckCondition = false)
    {
        mRefine.GetComponent<ListItem_EquipRefine>().Init(mCurEquip.Card,isCheckCondition);
    }

    void UpdateRaiseStarEquip(bool isCheckCondition = false)
    {
        mRaiseStar.GetComponent<ListItem_EquipRaiseStar>().Init(mCurEquip.Card,isCheckCondition);
    }

    /// <summary>
    /// Walks the equip slots in order and focuses the first equipment whose refine event check
    /// passes. For slot indices above 3 it also scrolls, using the mTargetIndex that OnEquipChanged
    /// set through GetSelected.
    /// </summary>
    public void GetEnoughEquip_Refine()
    {
        for (int i = 0; i < PLAYER.equipSlots.Length; i++)
        {
            Share.CardInfo item = PLAYER.GetCardByUID(PLAYER.equipSlots[i]);

            if (item != null && item.Type == (int)Share.cardItem_Type.CARD_TYPE_EQUIP && PLAYER.CheckEquipRefineEvent(item) )
            {
                OnEquipChanged(item);
                mCurEquip.GetComponent<UIToggle>().value = true;
                if (i > 3)
                    StartCoroutine(DoSVPos());
                break;
            }
        }
    }

    /// <summary>
    /// Same walk as GetEnoughEquip_Refine, but it tests the raise star event.
    /// </summary>
    public void GetEnoughEquip_RaiseStar()
    {
        for (int i = 0; i < PLAYER.equipSlots.Length; i++)
        {
            Share.CardInfo item = PLAYER.GetCardByUID(PLAYER.equipSlots[i]);
                                                
            if (item != null && item.Type == (int)Share.cardItem_Type.CARD_TYPE_EQUIP && PLAYER.CheckEquipRaiseEvent(item) )
            {
                OnEquipChanged(item);
                mCurEquip.GetComponent<UIToggle>().value = true;
                if (i > 3)
                    StartCoroutine(DoSVPos());
                break;
            }
        }
    }

    /// <summary>
    /// Selects the card, turns its row on and scrolls the list to it at the end of the frame.
    /// </summary>
    public void FocusOn(Share.CardInfo equip,int index)
    {
        OnEquipChanged(equip);
        mCurEquip.GetComponent<UIToggle>().value = true;
        StartCoroutine(DoSVPos());
    }

    /// <summary>
    /// Rebuilds the equipment rows in place, reusing existing grid children before creating new
    /// ones. Only equipped equip-type cards advance used, so an empty slot's child is filled by the
    /// next card. Example with no children and cards in slots 0 and 11: slot 0 creates child 0;
    /// slot 1 creates child 1, which slot 11 fills. Slot 12 creates child 2, and the final loop
    /// hides it.
    /// </summary>
    public void Init()
    {
        int count = mEquipGrid.childCount;
        mEquipList.Clear();
        int used = 0;
        // Slot indices 6 through 9 are skipped, so at most nine of the 13 slots can show.
        for (int i = 0; i < 13; ++i)
        {
            if (i >= 6 && i <= 9)
                continue;

            ListItem_ItemDetail slot = null;
            if (used < count)
            {
                slot = mEquipGrid.GetChild(used).GetComponent<ListItem_ItemDetail>();
                slot.gameObject.SetActive(true);
            }
            else
            {
                slot = UI.CreateListItem<ListItem_ItemDetail>(mEquipGrid, Vector3.zero);
                slot.SetSellMode(false); // the prefab's toggle group: one row picked at a time
                count++;
            }

            Share.CardInfo card = PLAYER.GetCardByUID(PLAYER.equipSlots[i]);

            if (card != null && card.IsEquipped && card.Type == (int)Share.cardItem_Type.CARD_TYPE_EQUIP )
            {
                mEquipList.Add(card.uid, slot);
                // Rows are drawn in the current tab's style with redEvent false.
                UpdateCurEquip(slot, card,false);
                used++;
            }
        }
        // Hides every child past the filled ones, including a child created for a trailing empty
        // slot.
        for (; used < count; used++)
        {
            mEquipGrid.GetChild(used).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps the current tab to the matching PLAYER event check and returns false when mCurTab is
    /// not a Mode value.
    /// </summary>
    bool CheckCurEquipEvent(Share.CardInfo info)
    {
        bool showEvent = false;

        if (mCurTab == (int)Mode.Refine)
        {
            showEvent = PLAYER.CheckEquipRefineEvent(info);
        }
        else if (mCurTab == (int)Mode.RaiseStar)
        {
            showEvent = PLAYER.CheckEquipRaiseEvent(info);
        }
        else if (mCurTab == (int)Mode.Inlay)
        {
            showEvent = PLAYER.CheckEquipInlayEvent(info);
        }
        else if (mCurTab == (int)Mode.Baptize)
        {
            showEvent = PLAYER.CheckBaptizeEvent();
        }

        return showEvent;
    }

    /// <summary>
    /// Selects the first row whose card can take jewels. If none can, only the first grid row's
    /// toggle is turned on and mCurEquip stays as it was.
    /// </summary>
    void SwitchToInlay()
    {
        if ( mEquipGrid.childCount > 0 )
        {
            ListItem_ItemDetail targetItem = mEquipGrid.GetChild(0).GetComponent<ListItem_ItemDetail>();
            foreach ( var item in mEquipList )
            {
                if ( item.Value.Card.CanEquipJewel )
                {
                    mCurEquip = item.Value;
                    targetItem = item.Value;
                    break;
                }
            }
            targetItem.GetComponent<UIToggle>().value = true;
        }
    }

    void ClearJewelGrid()
    {
        // DestroyImmediate removes the child at once, so childCount drops each pass; Destroy is
        // deferred to the end of the frame and would keep this loop running.
        while ( equipJewelGrid.childCount > 0 )
            DestroyImmediate(equipJewelGrid.GetChild(0).gameObject);

        while ( packJewelGrid.childCount > 0 )
            DestroyImmediate(packJewelGrid.GetChild(0).gameObject);
    }

    /// <summary>
    /// Rebuilds both jewel grids for mCurEquip. The top grid lists socketed jewels, VIP-slot
    /// jewels, then at most one quality tip and one extra-slot row; the bottom grid lists the bag
    /// jewels that fit the equipment.
    /// </summary>
    void UpdateJewelList()
    {
        ClearJewelGrid();
        // Removing any SpringPanel stops a running scroll animation before positions and clip
        // offsets go back to their start values.
        DestroyImmediate(equipJewelGrid.parent.GetComponent<SpringPanel>());
        DestroyImmediate(packJewelGrid.parent.GetComponent<SpringPanel>());
        equipJewelGrid.parent.transform.localPosition = mOriginInlaySV1Pos;
        equipJewelGrid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        packJewelGrid.parent.transform.localPosition = mOriginInlaySV2Pos;
        packJewelGrid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        // Numbers the socketed and VIP jewel rows in order; tip and purchase rows get -1 instead.
        int index = 0;
        bool isVip = VIPManager.Inst.VIPLevel >= 1 ? true : false;
        //已放置的宝石
        for (int t = 0; t < mCurEquip.Card.jewelList.Count; t++)
        {
            Share.CardInfo info = mCurEquip.Card.jewelList[t];
            ListItem_EquipJewel item = UI.CreateListItem<ListItem_EquipJewel>(equipJewelGrid, Vector3.zero);
            item.Init(mCurEquip.Card, info, t, false, index);
            ++index;
        }

        //vip的宝石
        if (mCurEquip.Card.jewelVIPList.Count > 0)
        {
            // VIP-slot jewels are listed only at VIP level 1 or above.
            if (isVip)
            {
                for (int t = 0; t < mCurEquip.Card.jewelVIPList.Count; t++)
                {
                    Share.CardInfo info = mCurEquip.Card.jewelVIPList[t];
                    ListItem_EquipJewel item = UI.CreateListItem<ListItem_EquipJewel>(equipJewelGrid, Vector3.zero);
                    item.Init(mCurEquip.Card, info, t, true, index);
                    ++index;
                }
            }
        }

        // A non-empty NextQuality adds a locked row whose tip names that quality.
        if (mCurEquip.Card.NextQuality != string.Empty)
        {
            ListItem_EquipJewel item = UI.CreateListItem<ListItem_EquipJewel>(equipJewelGrid, Vector3.zero);
            item.Init(mCurEquip.Card, null, -1, false, -1);
            string tip = string.Format(TEXT.MESSAGE("JewelQualityUnLock"), mCurEquip.Card.NextQuality);
            item.SetTipText(tip);
        }

        // With no Strengthen data the list stays empty, and no purchase or VIP tip row is added.
        List<int> vipMoasics = new List<int>();
        if (mCurEquip.Card.Msg.Strengthen != null)
        {
            vipMoasics = mCurEquip.Card.Msg.Strengthen.VipMosaics;
        }
        //显示购买额外位置
        for (int i = 0; i < vipMoasics.Count; i++)
        {
            // Each -1 entry i reads PunchExchangeRate row i + 1. If the player is VIP and meets
            // that row's VipLevel, a buy row is added and the loop stops. Otherwise, if NextVIP is
            // set and the player is VIP, a NextVIP tip row is added and the loop stops. Example:
            // entries {3, -1} at VIP level 2, with row 2 needing level 4, give the NextVIP tip.
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PunchExchangeRate", i + 1);
            if (vipMoasics[i] == -1)
            {
                if (isVip && VIPManager.Inst.VIPLevel >= data.GetInt("VipLevel"))
                {
                    ListItem_EquipJewel item = UI.CreateListItem<ListItem_EquipJewel>(equipJewelGrid, Vector3.zero);
                    item.Init(mCurEquip.Card, null, i, true, -1);
                    item.SetBuyHoleTipText();
                    break;
                }
            }

            if (vipMoasics[i] == -1 && mCurEquip.Card.NextVIP != string.Empty)
            {
                if (isVip)
                {
                    ListItem_EquipJewel item = UI.CreateListItem<ListItem_EquipJewel>(equipJewelGrid, Vector3.zero);
                    item.Init(mCurEquip.Card, null, -1, true, -1);
                    item.SetTipText(mCurEquip.Card.NextVIP);
                    break;
                }
            }
        }



        List<Share.CardInfo> targetJewels = PLAYER.GetJewelListByEquip(mCurEquip.Card);
        // The hint label shows only when no bag jewel fits.
        mInlay.Find("Label_Tip").GetComponent<UILabel>().enabled = (targetJewels.Count == 0);
        foreach ( Share.CardInfo info in targetJewels )
        {
            ListItem_JewelDetail item = UI.CreateListItem<ListItem_JewelDetail>(packJewelGrid, Vector3.zero);
            item.Init(mCurEquip.Card, info);
        }

        // Grids are repositioned once, after all rows exist.
        equipJewelGrid.GetComponent<UIGrid>().Reposition();
        packJewelGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Baptize rows always get false as redEvent, whatever is passed.
    /// </summary>
    void UpdateCurEquip(ListItem_ItemDetail item, Share.CardInfo info, bool redEvent)
    {
        if ( mCurTab == (int)Mode.Refine )
            item.InitForEquipRefine(info, redEvent);
        else if ( mCurTab == (int)Mode.RaiseStar )
            item.InitForEquipRaiseStar(info, redEvent);
        else if ( mCurTab == (int)Mode.Inlay )
            item.InitForInlay(info, redEvent);
        else if ( mCurTab == (int)Mode.Baptize)
            item.InitForEquipBaptize(info,false);

    }

    /// <summary>
    /// Shows only the section for mCurTab, then rebuilds the rows and reselects mCurEquip;
    /// mCurEquip must already be set, since it is dereferenced.
    /// </summary>
    void UpdateMode()
    {
        mRaiseStar.gameObject.SetActive(false);
        mRefine.gameObject.SetActive(false);
        mInlay.gameObject.SetActive(false);
        mBaptize.gameObject.SetActive(false);

        switch ( mCurTab )
        {
            case (int)Mode.Refine:
                mRefine.gameObject.SetActive(true);
                break;
            case (int)Mode.RaiseStar:
                {
                    if (GuideDoneList.Done != null)
                    {
                        GuideDoneList.Done();
                    }
                    mRaiseStar.gameObject.SetActive(true);
                }
                break;
            case (int)Mode.Inlay:
                {
                    if (GuideDoneList.Done != null)
                    {
                        GuideDoneList.Done();
                    }
                    mInlay.gameObject.SetActive(true);
                    UIEventListener.Get(mInlay.transform.FindChild("Sprite_Info").gameObject).onClick = OnClickInfo;
                }
                break;
            case (int)Mode.Baptize:
                {
                    mBaptize.gameObject.SetActive(true);
                    mBaptize.GetComponent<ListItem_EquipBaptize>().CheckNeedToShowTempBaptize();
                    // On the baptize tab every row's event marker is cleared.
                    ClearAllItemsRed();
                }
                break;
        }

        // Init redraws the rows in the new tab's style; reselecting the row and OnEquipChanged
        // then refresh the section after the short wait.
        Init();
        mCurEquip.GetComponent<UIToggle>().value = true;
        OnEquipChanged(mCurEquip.Card);
    }

    void OnClickInfo(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        Panel_Instruction panelInstruction = UI.GetPanel<Panel_Instruction>();
        string titleContent = TEXT.LABEL("InlayInstruction");
        string labelContent = TEXT.LABEL("InlayInstructionDetail");
        panelInstruction.SetVisible(true, false);
        panelInstruction.Init(titleContent, labelContent);
    }
    
    /// <summary>
    /// Plays the tab's success effect under its Left child plus the row's own effect; item_uid must
    /// be in mEquipList. On other tabs no effect object is created.
    /// </summary>
    public void PlayRefineEff(ulong item_uid)
    {
        SOUND.PlaySound("Sound/system/sys_reinforce_success");
        GameObject go = null;
        if (mCurTab == (int)Mode.Refine)
        {
            go = OBJ.CreateObject("Effect/UI/effect/UI_effect/equip_jinglian_Bomb", mRefine.FindChild("Left"));
            mEquipList[item_uid].PlayRefineEff();
        }
        else if (mCurTab == (int)Mode.RaiseStar)
        {
            go = OBJ.CreateObject("Effect/UI/effect/UI_effect/equip_chongxing_Bomb", mRaiseStar.FindChild("Left"));
            mEquipList[item_uid].PlayStarEff();
        }

        UIAdapterUtil.SetParticleEffectAdapter(go);
        // The spawned effect is destroyed after half a second.
        Destroy(go, 0.5f);
    }

    void ClearGrid()
    {
        foreach ( var item in mEquipList.Values )
            Destroy(item.gameObject);
    }

    /// <summary>
    /// Sets the inlay tab before SetCurEquip, and mSpecifyTab so that the next OnOpen turns on the
    /// inlay toggle.
    /// </summary>
    public void OpenInlay(ulong uid)
    {
        Init();
        mCurTab = (int)Mode.Inlay;
        SetCurEquip(uid);
        mSpecifyTab = (int)Mode.Inlay;
        mPackageReOpen = true;
    }

    
    IEnumerator DoSV2Pos()
    {
        // Waiting for the end of the frame lets the grid finish laying out before scrolling.
        yield return new WaitForEndOfFrame();

        // The first four rows need no scroll. For mSV2Index 6 the offset is 2, so the clip offset
        // moves down by two cell heights while the view moves up by the same amount from a fixed y
        // of 3.7.
        int offsetIndex = mSV2Index - 4;

        if ( offsetIndex > 0 )
        {
            UIGrid g = equipJewelGrid.GetComponent<UIGrid>();
            equipJewelGrid.parent.GetComponent<UIPanel>().clipOffset = -Vector2.up * offsetIndex * g.cellHeight;
            Vector3 locPos = equipJewelGrid.parent.localPosition;
            locPos.y = 3.7f;
            locPos.y = locPos.y + offsetIndex * g.cellHeight;
            equipJewelGrid.parent.localPosition = locPos;
            equipJewelGrid.parent.GetComponent<UIScrollView>().Scroll(0.01f);
        }

        // Reset so the scroll is applied only once.
        mSV2Index = -1;
    }

    /// <summary>
    /// Uses the same shift as DoSV2Pos for the equipment list, without a threshold. mTargetIndex 3
    /// with a cell height of 100 gives a clip offset of (0, -300) and a y of 303.7.
    /// </summary>
    IEnumerator DoSVPos()
    {
        yield return new WaitForEndOfFrame();
            
        UIGrid g = mEquipGrid.GetComponent<UIGrid>();
        mEquipGrid.parent.GetComponent<UIPanel>().clipOffset = -Vector2.up * mTargetIndex * g.cellHeight;
        Vector3 locPos = mEquipGrid.parent.localPosition;
        locPos.y = 3.7f;
        locPos.y = locPos.y + mTargetIndex * g.cellHeight;
        mEquipGrid.parent.localPosition = locPos;
        mEquipGrid.parent.GetComponent<UIScrollView>().Scroll(0.01f);
    }

    public void SetEquipEvent(Share.CardInfo equip, bool enable)
    {
        // Cards without a row are ignored.
        if ( mEquipList.ContainsKey(equip.uid) )
            mEquipList[equip.uid].SetEvent(enable);
    }

    /// <summary>
    /// Shows or hides the Event child on the tab toggle for the given Mode value; other values do
    /// nothing.
    /// </summary>
    public void SetTabEvent(int mode, bool enable)
    {
        if ( mode == (int)Mode.Refine )
            mRefineTog.transform.FindChild("Event").gameObject.SetActive(enable);
        else if ( mode == (int)Mode.RaiseStar )
            mRaiseStarTog.transform.FindChild("Event").gameObject.SetActive(enable);
        else if ( mode == (int)Mode.Inlay )
            mInlayTog.transform.FindChild("Event").gameObject.SetActive(enable);
        else if ( mode == (int)Mode.Baptize )
            mBaptizeTog.transform.FindChild("Event").gameObject.SetActive(enable);
    }

    /// <summary>
    /// Redraws the baptize attributes for the level below the component's curLevel.
    /// </summary>
    public void UpdateBaptizeValues()
    {
        ListItem_EquipBaptize item = mBaptize.GetComponent<ListItem_EquipBaptize>();
        item.UpdateAttributes(item.curLevel - 1);
    }
    #endregion
}
