/*
 * Runs one panel that handles four item operations: combine, decompose, sell and forge. Init picks
 * the operation, shows its root, rebinds the shared buttons and fills the shared left list through
 * InitItems. OnOpen then selects a row, scrolls to it and calls ChangeCur, which fills the
 * right-hand page or the sale basket for the current mode. The action handlers check gold, counts
 * and package space before sending a request. Their callbacks rebuild the list from PLAYER and
 * restore the selection. curCard, mItemList, sell_list with totalPrice, and forgeDic are the state
 * these methods share, and OnCloseClick clears all of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Message.Server.Game.Protocol.ZC;

public class Panel_ItemOperation : IPanel
{
    /// <summary>
    /// Child labels and sprites looked up by name in OnAwake. Every key indexed in this class must
    /// exist under the panel, or the dictionary indexer throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    /// <summary>
    /// Chooses which root is visible and which branch UpdateCoin, ChangeCur, InitItems and
    /// GetLastSelected take.
    /// </summary>
    public enum OptType
    {
        Combine = 0,
        Decompose = 1,
        Sell = 2,
        Forge = 3,
    }

    /// <summary>
    /// Set only by Init; every later mode check reads this value.
    /// </summary>
    OptType type;

    Transform sellRoot;
    Transform sellGrid;

    Transform combineRoot;

    Transform forgeRoot;
    /// <summary>
    /// aboveSlot shows entry 0 of a forgeDic list. The three bottom slots show entries 1 to 3,
    /// whose counts are compared with ForgeNeedCnt.
    /// </summary>
    Transform aboveSlot;
    Transform btm1Slot;
    Transform btm2Slot;
    Transform btm3Slot;

    /// <summary>
    /// The shared left list. Its ListItem_ItemDetail rows are reused by position across opens, and
    /// surplus rows are hidden rather than destroyed.
    /// </summary>
    Transform grid;
	/// <summary>
	/// Rows filled by the latest InitItems, in list order. combineLastSelected,
	/// decombineLastSelected and curIdx are indices into this list. InitItems only appends, so
	/// ClearGrid must empty it before each rebuild, or rows appear twice.
	/// </summary>
	List<ListItem_ItemDetail> mItemList = new List<ListItem_ItemDetail>();

    /// <summary>
    /// The card the right page describes. In Forge mode ChangeCur replaces it with entry 0 of the
    /// selected forgeDic list, so gold checks use that card's Evolution_Price.
    /// </summary>
    Share.CardInfo curCard;
    UIToggle checkbox;

    /// <summary>
    /// Scroll positions and the sell background height, captured once in OnAwake so each reset
    /// returns to the layout as built.
    /// </summary>
    Vector3 originSVPos;
    Vector3 originSellSVPos;
    int originSVBgHeight;
	/// <summary>
	/// Height in pixels of one row of sale icons, used by CulSVBgHeight.
	/// </summary>
	int itemHeight = 96;

    /// <summary>
    /// Saved row indices, with -1 meaning none. Combine and decompose keep separate values, so each
    /// mode reopens on its own last row.
    /// </summary>
    int combineLastSelected = -1;
    int decombineLastSelected = -1;

	/// <summary>
	/// Set when Init received a target card. GetLastSelected then uses curIdx instead of the saved
	/// index. OnCloseClick resets it.
	/// </summary>
	bool isHavTarget = false;

    Panel_PetDescription desPanel;
    /// <summary>
    /// Row index that DoSVPos scrolls to and that OnOpen passes to ChangeCur.
    /// </summary>
    int curIdx;
    /// <summary>
    /// Running sum of SellPrice * pileNum over the basket. AddSellItem adds to it, DeselectItem
    /// subtracts, and Init (Sell) and OnSellAll reset it to 0.
    /// </summary>
    int totalPrice;

    /// <summary>
    /// Cards chosen for sale, sent as one batch to PLAYER.Sell. ChangeCur adds a card only when its
    /// uid is not already present.
    /// </summary>
    List<Share.CardInfo> sell_list = new List<Share.CardInfo>();

    /// <summary>
    /// Keyed by type_id. Each list needs at least four cards, because ChangeCur indexes 0 to 3.
    /// Init assigns the caller's dictionary here, so ClearGrid empties that same instance.
    /// </summary>
    Dictionary<int, List<Share.CardInfo>> forgeDic = new Dictionary<int, List<Share.CardInfo>>();

    /// <summary>
    /// Keeps both scroll panels drawn above this panel. For a base depth of 10, the list panel
    /// becomes 12 and the sell panel 13.
    /// </summary>
    protected override void OnSetDepth()
    {
        int d = GetComponent<UIPanel>().depth + 2;
        grid.parent.GetComponent<UIPanel>().depth = d;
        sellGrid.parent.GetComponent<UIPanel>().depth = d + 1;
    }

    /// <summary>
    /// All optional arguments may be null except the one the chosen mode reads: card_list for
    /// Combine, Decompose and Sell, and cardDic for Forge.
    /// </summary>
    public void Init(OptType type, List<Share.CardInfo> card_list = null, Share.CardInfo target = null, Dictionary<int, List<Share.CardInfo>> cardDic = null)
    {
        this.type = type;

        // Combine and Decompose share combineRoot and its labels and buttons; only the texts and
        // click handlers differ. Assigning onClick with = replaces the earlier handler, so
        // reopening in another mode rebinds the same buttons.
        if (type == OptType.Combine)
        {
            sellRoot.gameObject.SetActive(false);
            forgeRoot.gameObject.SetActive(false);
            combineRoot.gameObject.SetActive(true);

            mLabels["CombineAll"].text = TEXT.LABEL("CombineAll");
            mLabels["ACombine"].text = TEXT.LABEL("Combine");

            mLabels["Rule"].text = TEXT.MESSAGE("combineRule");

            UIEventListener.Get(mSprites["CombineAll"].gameObject).onClick = OnCombineAllClick;
            UIEventListener.Get(mSprites["Combine"].gameObject).onClick = OnCombineClick;

            InitItems(card_list);
        }
        else if (type == OptType.Decompose)
        {
            sellRoot.gameObject.SetActive(false);
            forgeRoot.gameObject.SetActive(false);
            combineRoot.gameObject.SetActive(true);

            mLabels["CombineAll"].text = TEXT.LABEL("DecomposeAll");
            mLabels["ACombine"].text = TEXT.LABEL("fenjie");

            mLabels["Rule"].text = TEXT.MESSAGE("DecomposeRule");

            UIEventListener.Get(mSprites["CombineAll"].gameObject).onClick = OnDecomposeAllClick;
            UIEventListener.Get(mSprites["Combine"].gameObject).onClick = OnDecomposeClick;

            InitItems(card_list);
        }
        else if (type == OptType.Sell)
        {
            // The roots are activated before InitItems, because InitItems picks its branch from
            // which root is active, not from type.
            sellRoot.gameObject.SetActive(true);
            forgeRoot.gameObject.SetActive(false);
            combineRoot.gameObject.SetActive(false);

            InitItems(card_list);

            UIEventListener.Get(mSprites["SellConfirm"].gameObject).onClick = OnSellAllClick;

            totalPrice = 0;
            UpdateSellPrice();
        }
        else if (type == OptType.Forge)
        {
            // The left list shows entry 1 of each forgeDic list, in dictionary order. Later
            // lookups use that card's type_id as the key, so it must match the key it is stored
            // under.
            this.forgeDic = cardDic;
            forgeRoot.gameObject.SetActive(true);
            sellRoot.gameObject.SetActive(false);
            combineRoot.gameObject.SetActive(false);

            List<Share.CardInfo> parentCard = new List<Share.CardInfo>();
            foreach (var card in forgeDic)
            {
                parentCard.Add(card.Value[1]);
            }

            UIEventListener.Get(mSprites["Forge"].gameObject).onClick = OnForgeClick;
            UIEventListener.Get(mSprites["Info"].gameObject).onClick = OnInfoClick;

            InitItems(parentCard);
        }

        // Counts the rows before the one whose uid matches the target and adds that count to
        // curIdx; OnCloseClick sets curIdx back to 0. For example, a target in the third row adds
        // 2.
        if (target != null)
        {
            isHavTarget = true;
            foreach (var item in mItemList)
            {
                if(item.Card.uid == target.uid)
                    break;
                curIdx++;
            }
        }
    }

    /// <summary>
    /// Waits until end of frame so the grid layout from Reposition is in place. It then shifts the
    /// content up by curIdx rows while moving the clip window down by the same amount, so the clip
    /// stays fixed on screen. For example, curIdx 3 with cellHeight 100 gives clipOffset y = -300
    /// and localPosition y = 303.7.
    /// </summary>
    IEnumerator DoSVPos()
    {
        yield return new WaitForEndOfFrame();

        UIGrid g = grid.GetComponent<UIGrid>();
        grid.parent.GetComponent<UIPanel>().clipOffset = -Vector2.up * curIdx * g.cellHeight;
        Vector3 locPos = grid.parent.localPosition;
        locPos.y = 3.7f;
        locPos.y += curIdx * g.cellHeight;
        grid.parent.localPosition = locPos;
        // A near-zero scroll lets the scroll view process the position that was set by hand.
        grid.parent.GetComponent<UIScrollView>().Scroll(0.01f);
    }

    /// <summary>
    /// A null card gets the "white" frame sprite; any other card's frame comes from
    /// PLAYER.UpdateItemEdge.
    /// </summary>
    string GetIconBG(Share.CardInfo info)
    {
        string s = string.Empty;
        if (info == null)
        {
            s = "white";
        }
        else
        {
            s = PLAYER.UpdateItemEdge(info);
        }
        return s;
    }

    /// <summary>
    /// Subscribed to PLAYER.RefreshCurrenciesTask in OnOpen. It colours the cost label gold when
    /// current gold covers the mode's cost and pale red otherwise; for example, 500 gold against a
    /// CombineCost of 800 shows red. Sell mode and a null curCard leave the label unchanged.
    /// </summary>
    public void UpdateCoin()
    {
        if (curCard == null) return;
        if (type == OptType.Combine)
        {
            mLabels["Cost"].color = PLAYER.Currrencise[CurrenciesType.GOLD, null] >= curCard.CombineCost ? COLOR.Coin_GlodColor : COLOR.PaleRedColor;
        }
        else if (type == OptType.Decompose)
        {
            mLabels["Cost"].color = PLAYER.Currrencise[CurrenciesType.GOLD, null] >= curCard.DecomCost ? COLOR.Coin_GlodColor : COLOR.PaleRedColor;
        }
        else if (type == OptType.Forge)
        {
            mLabels["ForgeCost"].color = PLAYER.Currrencise[CurrenciesType.GOLD, null] >= curCard.Evolution_Price ? COLOR.Coin_GlodColor : COLOR.PaleRedColor;
        }
    }

    public void ChangeCur(Share.CardInfo card)
    {
        curCard = card;

        if (type == OptType.Combine)
        {
            // Stores the new card's row index so OnCombine and GetLastSelected can return to this
            // row after a rebuild or reopen.
            combineLastSelected = GetSelectedItem();

            string count = string.Format(TEXT.LABEL("CombineReq"), card.CombineNeedCnt);

            SetRightItem(card.Name, mLabels["ItemName1"], COLOR_CARD.GetQualityColor(card.quality, card.IsJewel, true), count, mLabels["Content1"], card.AtlasName, card.IconName, mSprites["Icon1"], card.CurrentCount, mLabels["Count1"], GetIconBG(card), mSprites["IconBg1"]);

            // The target count uses integer division, so 7 held with 3 needed shows 2.
            // CombineNeedCnt must be nonzero. A result of 0 leaves the count label blank (see
            // SetRightItem).
            SetRightItem(card.CombineTarget.Name, mLabels["ItemName2"], COLOR_CARD.GetQualityColor(card.CombineTarget.quality, card.IsJewel, true), string.Empty, null, card.CombineTarget.AtlasName, card.CombineTarget.IconName, mSprites["Icon2"], card.CurrentCount / card.CombineNeedCnt, mLabels["Count2"], GetIconBG(card.CombineTarget), mSprites["IconBg2"]);

            string cost = string.Format( TEXT.MESSAGE("CombineCost"), card.CombineCost);
            mLabels["Cost"].text = cost;
        }
        else if (type == OptType.Decompose)
        {
            decombineLastSelected = GetSelectedItem();

            SetRightItem(card.Name, mLabels["ItemName1"], COLOR_CARD.GetQualityColor(card.quality, card.IsJewel, true), string.Empty, mLabels["Content1"], card.AtlasName, card.IconName, mSprites["Icon1"], card.CurrentCount, mLabels["Count1"], GetIconBG(card), mSprites["IconBg1"]);

            // The decompose output count multiplies the held count by DecomNeedCnt, so 4 held at 5
            // each shows 20.
            SetRightItem(card.DecomTarget.Name, mLabels["ItemName2"], COLOR_CARD.GetQualityColor(card.DecomTarget.quality, card.DecomTarget.IsJewel, true), string.Empty, null, card.DecomTarget.AtlasName, card.DecomTarget.IconName, mSprites["Icon2"], card.CurrentCount * card.DecomNeedCnt, mLabels["Count2"], GetIconBG(card.DecomTarget), mSprites["IconBg2"]);

            string cost = string.Format(TEXT.MESSAGE("DecomposeCost"), card.DecomCost);
            mLabels["Cost"].text = cost;
        }
        else if (type == OptType.Forge)
        {
            // Looks up the four-card list through the row card's type_id and switches curCard to
            // entry 0.
            List<Share.CardInfo> cards = forgeDic[card.type_id];
            curCard = cards[0];

            mLabels["EquipName"].text = cards[0].Name;
            mLabels["EquipName"].color = COLOR_CARD.GetQualityColor(cards[0].quality, false, false);

            mLabels["Score"].text = TEXT.LABEL("Weapon Score") + cards[0].EquipScore;
            mLabels["Score"].color = mLabels["EquipName"].color;

            Transform pg = forgeRoot.Find("propGroup");

            int idx = 0;
            // Removes the property lines and slot items from the previous ChangeCur, so repeated
            // selections do not stack clones or slot icons.
            ClearForgeProp();
            // The first property reuses the template label, child 0. Each later one is a clone
            // placed idx label-heights below it; with a height of 24, the third line sits 48
            // below.
            foreach (var item in cards[0].BaseProp)
            {
                Transform l = pg.GetChild(0);
                if (idx == 0)
                {
                    l.GetComponent<UILabel>().text = item.Value.CName + " : " + item.Value.Num;
                }
                else
                {
                    GameObject temp = Instantiate(l.gameObject) as GameObject;
                    temp.transform.parent = pg;
                    temp.transform.localScale = Vector3.one;
                    temp.transform.localPosition = l.localPosition - Vector3.up * idx * l.GetComponent<UILabel>().height;
                    temp.GetComponent<UILabel>().text = item.Value.CName + " : " + item.Value.Num;
                }
                idx++;
            }

            mLabels["Detail"].text = cards[0].ItemDescription;

            // New slot items are created on every call; the matching old ones were destroyed by
            // ClearForgeProp just above.
            ListItem_ItemNew item1 = UI.CreateListItem<ListItem_ItemNew>(aboveSlot);
            item1.inPackage = false;
            item1.Init(cards[0], false, false, true);

            item1 = UI.CreateListItem<ListItem_ItemNew>(btm1Slot);
            item1.inPackage = false;
            item1.Init(cards[1], false, false, true);

            item1 = UI.CreateListItem<ListItem_ItemNew>(btm2Slot);
            item1.inPackage = false;
            item1.Init(cards[2], false, false, true);

            item1 = UI.CreateListItem<ListItem_ItemNew>(btm3Slot);
            item1.inPackage = false;
            item1.Init(cards[3], false, false, true);

            // Each material shows held/needed, wrapped in red markup when short and green
            // otherwise; for example, 2/5 is red and 5/5 is green.
            if (cards[1].CurrentCount < cards[1].ForgeNeedCnt)
            {
                mLabels["ItemNum1"].text = COLOR.NRed + cards[1].CurrentCount + COLOR.NEnd + "/" + cards[1].ForgeNeedCnt.ToString();
            }
            else
            {
                mLabels["ItemNum1"].text = COLOR.NGreen + cards[1].CurrentCount + COLOR.NEnd + "/" + cards[1].ForgeNeedCnt.ToString();
            }

            if (cards[2].CurrentCount < cards[2].ForgeNeedCnt)
            {
                mLabels["ItemNum2"].text = COLOR.NRed + cards[2].CurrentCount + COLOR.NEnd + "/" + cards[2].ForgeNeedCnt.ToString();
            }
            else
            {
                mLabels["ItemNum2"].text = COLOR.NGreen + cards[2].CurrentCount + COLOR.NEnd + "/" + cards[2].ForgeNeedCnt.ToString();
            }

            if (cards[3].CurrentCount < cards[3].ForgeNeedCnt)
            {
                mLabels["ItemNum3"].text = COLOR.NRed + cards[3].CurrentCount + COLOR.NEnd + "/" + cards[3].ForgeNeedCnt.ToString();
            }
            else
            {
                mLabels["ItemNum3"].text = COLOR.NGreen + cards[3].CurrentCount + COLOR.NEnd + "/" + cards[3].ForgeNeedCnt.ToString();
            }

            mLabels["ForgeCost"].text = TEXT.LABEL("ExpendGold") + cards[0].Evolution_Price;
            // The forge button is clickable only when every material meets its need. Disabling the
            // collider blocks clicks as well as greying the sprite.
            bool interu = CanForge(cards);
            mSprites["Forge"].spriteName = interu ? "redBtn" : "grayBtn";
            mSprites["Forge"].collider.enabled = interu;
            mLabels["Forge"].effectColor = interu ? COLOR.EffColor_Red : COLOR.EffColor_Gray;
        }
        else if (type == OptType.Sell)
        {
            // In Sell mode, selecting a row adds its card to the basket once. The price label,
            // background height and table layout are then refreshed.
            if (!ContainsSellItem(card.uid))
            {
                AddSellItem(card);

                UpdateSellPrice();

                CulSVBgHeight();

                sellGrid.GetComponent<UITable>().Reposition();
            }
        }

        // Runs last so the cost colour reflects the curCard set above.
        UpdateCoin();
    }

    /// <summary>
    /// Skips entry 0 and requires every later card to hold at least ForgeNeedCnt. For example,
    /// counts 3/2, 1/1 and 0/1 fail on the last card.
    /// </summary>
    bool CanForge(List<Share.CardInfo> cardList)
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            if (i == 0)
                continue;
            Share.CardInfo info = cardList[i];
            if (info.CurrentCount < info.ForgeNeedCnt)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Removes the basket icon whose card has this uid. Does nothing outside Sell mode or when no
    /// icon matches.
    /// </summary>
    public void DeleteSellItem(Share.CardInfo card)
    {
        if (type == OptType.Sell)
        {
            ListItem_ItemNew item = GetSellItem(card);
            if (item != null)
                DeselectItem(item);
        }
    }

    public void DeleteSellItem(ListItem_ItemNew item)
    {
        if (type == OptType.Sell)
        {
            if (item != null)
                DeselectItem(item);
        }
    }

    /// <summary>
    /// Rounds the icon count up to whole rows of six and converts them to pixels. For example, 7
    /// icons give 2 rows and 192 pixels. The clamp keeps the background at least as tall as its
    /// height at OnAwake.
    /// </summary>
    void CulSVBgHeight()
    {
        int h = 0;
        h = ((sellGrid.childCount + 5) / 6) * itemHeight;
        h = Mathf.Clamp(h, originSVBgHeight, int.MaxValue);
        mSprites["SellBg"].height = h;
    }

    /// <summary>
    /// Linear scan of the basket by uid.
    /// </summary>
    bool ContainsSellItem(ulong uid)
    {
        foreach (Share.CardInfo info in sell_list)
        {
            if (info.uid == uid)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Creates a basket icon and removes its UIToggle, so a click no longer toggles it and
    /// OnSellItemClick removes it instead. This method does not refresh the price label; callers
    /// call UpdateSellPrice.
    /// </summary>
    void AddSellItem(Share.CardInfo card)
    {
        ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(sellGrid);
        item.Init(card, false, true, true);
        item.inPackage = true;

        DestroyImmediate(item.GetComponent<UIToggle>());

        UIEventListener.Get(item.gameObject).onClick = OnSellItemClick;

        sell_list.Add(card);

        // Adds the whole stack's value; a SellPrice of 30 with pileNum 4 adds 120.
        totalPrice += card.SellPrice * card.pileNum;
    }

    /// <summary>
    /// Sets UIToggle.current first so the guard in OnCheckboxValueChanged accepts this direct call.
    /// </summary>
    public void OnCheckbox()
    {
        UIToggle.current = checkbox;
        checkbox.value = true;
        OnCheckboxValueChanged();
    }

    /// <summary>
    /// Checked, it removes from the basket every item whose Type is not 4 and every Type-4 item
    /// with Quality above 3. It then adds each card from PLAYER.GetSellEquip whose type_id is not
    /// already in the basket. Unchecked, it removes every basket item whose type_id appears in that
    /// list. Afterwards it highlights the row of each remaining basket item, and every such card
    /// must have a row in mItemList.
    /// </summary>
    public void OnCheckboxValueChanged()
    {
        // Returns early when some other toggle raised the change event.
        if (UIToggle.current != checkbox)
        {
            return;
        }
        List<Share.CardInfo> list = PLAYER.GetSellEquip();
        ListItem_ItemNew[] items = sellGrid.GetComponentsInChildren<ListItem_ItemNew>();
        if (checkbox.value)
        {
            List<Share.CardInfo> temp = new List<Share.CardInfo>();
            List<ListItem_ItemNew> temp1 = new List<ListItem_ItemNew>();
            int color = 3;
            foreach (ListItem_ItemNew item in items)
            {
                if (item.CardInfo.Type != 4)
                {
                    temp1.Add(item);
                }
                else
                {
                    if (item.CardInfo.Quality > color)
                        temp1.Add(item);
                }
            }

            for (int i = 0; i < temp1.Count; i++)
            {
                DeleteSellItem(temp1[i]);
            }

            // Fetched again because the deletions above destroyed some of the earlier components.
            items = sellGrid.GetComponentsInChildren<ListItem_ItemNew>();
            for (int i = 0; i < list.Count; i++)
            {
                bool inter = false;
                Share.CardInfo card = list[i];
                // Matches on type_id, not uid, so a card is skipped whenever any basket item
                // shares its type.
                foreach (ListItem_ItemNew item in items)
                {
                    if (list[i].type_id == item.mCardInfo.type_id)
                    {
                        inter = true;
                    } 
                }

                if (!inter)
                {
                    temp.Add(card);
                }
            }

            foreach (Share.CardInfo card in temp)
            {
                AddSellItem(card);
            }
        }
        else
        {
            List<ListItem_ItemNew> tempdelete = new List<ListItem_ItemNew>();
            for (int i = 0; i < list.Count; i++)
            {
                foreach (ListItem_ItemNew item in items)
                {
                    if (list[i].type_id == item.mCardInfo.type_id)
                    {
                        tempdelete.Add(item);
                    }
                }
            }

            // An item listed twice is harmless: after the first DeselectItem destroys it, the next
            // call sees it as null and returns.
            foreach (ListItem_ItemNew item in tempdelete)
                DeselectItem(item);
        }

        items = sellGrid.GetComponentsInChildren<ListItem_ItemNew>();
        foreach (ListItem_ItemNew item in items)
        {
            SelectDetailItem(item.CardInfo);
        }
        sellGrid.GetComponent<UITable>().Reposition();
        UpdateSellPrice();
    }

    void UpdateSellPrice()
    {
        mLabels["SellGold"].text = TEXT.MESSAGE("PackageSell");
        mLabels["SellGoldValue"].text = totalPrice.ToString();
    }

    void OnSellItemClick(GameObject go)
    {
        ListItem_ItemNew item = go.GetComponent<ListItem_ItemNew>();
        DeselectItem(item);
    }

    /// <summary>
    /// DestroyImmediate, unlike a deferred Destroy, removes the child at once. Reposition and
    /// CulSVBgHeight then already see the smaller basket.
    /// </summary>
    void DeselectItem(ListItem_ItemNew item)
    {
        if (item == null || item.gameObject == null) return;

        sell_list.Remove(item.mCardInfo);

        totalPrice -= item.mCardInfo.SellPrice * item.mCardInfo.pileNum;
        UpdateSellPrice();

        DestroyImmediate(item.gameObject);

        sellGrid.GetComponent<UITable>().Reposition();

        CulSVBgHeight();

        DeselectDetailItem(item.mCardInfo);
    }

    /// <summary>
    /// GetDetailItem returns null when no row has this uid, so the card must still be listed on the
    /// left.
    /// </summary>
    void DeselectDetailItem(Share.CardInfo info)
    {
        ListItem_ItemDetail item = GetDetailItem(info);
        item.OnSetHighLight(false);
    }

    void SelectDetailItem(Share.CardInfo info)
    {
        ListItem_ItemDetail item = GetDetailItem(info);
        item.OnSetHighLight(true);
    }

    /// <summary>
    /// Linear uid scan of mItemList; returns null when nothing matches.
    /// </summary>
    ListItem_ItemDetail GetDetailItem(Share.CardInfo info)
    {
        ListItem_ItemDetail i = null;
        for (int k = 0; k < mItemList.Count; k++)
        {
            if (mItemList[k].Card.uid == info.uid)
            {
                i = mItemList[k];
                break;
            }
        }
        return i;
    }

    #region 续火
    /// <summary>
    /// Gold is compared with curCard, which in Forge mode is entry 0 of the selected list. A
    /// shortfall opens a yes/no box, and MsgBoxCallback handles the answer instead of sending the
    /// forge request.
    /// </summary>
    void OnForgeClick(GameObject go)
    {
        if (PLAYER.Currrencise[CurrenciesType.GOLD, null] < curCard.Evolution_Price)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), "MESSAGE_YES", "MESSAGE_NO", MsgBoxCallback);
            return;
        }

        if (!PLAYER.CheckPackageVolume(1))
            isPackFull = true;

        curCard.Forge(OnForge);
    }

    /// <summary>
    /// Yes opens the coin purchase panel two depth steps above this one and moves it forward to z
    /// -400.
    /// </summary>
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
            panel.SetDepth(GetComponent<UIPanel>().depth + 2);
            panel.Init();
            panel.SetVisible(true);
            panel.transform.localPosition = Vector3.forward * -400;
        }
    }

    void OnInfoClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        desPanel.Open(TEXT.LABEL("ForgeDetailTitle"), TEXT.LABEL("ForgeDetailText"));
    }

    bool isPackFull = false;
    /// <summary>
    /// SUCCESS and FAIL are handled; any other result does nothing.
    /// </summary>
    void OnForge(PKS_ZC_ITEM_FORGE pks)
    {
        if (pks.result == PKS_ZC_ITEM_FORGE.RESULT.SUCCESS)
        {
            StartCoroutine(DoSuccess());
        }
        else if (pks.result == PKS_ZC_ITEM_FORGE.RESULT.FAIL)
        {
            UI.FloatingBox(TEXT.MESSAGE("ForgeFail"), GetComponent<UIPanel>().depth + 2, default(Color), 400, "UI");
        }
    }

    /// <summary>
    /// The first 1.5-second wait matches the effect's lifetime in PlayForgeEff. The panel then
    /// shows the success message and closes itself after another 0.6 seconds; OnCloseClick does not
    /// use its argument, so null is accepted.
    /// </summary>
    IEnumerator DoSuccess()
    {
        PlayForgeEff();

        yield return new WaitForSeconds(1.5f);
        UI.FloatingBox(TEXT.MESSAGE("ForgeSuccess"), GetComponent<UIPanel>().depth + 2, default(Color), 400, "UI");

        yield return new WaitForSeconds(0.6f);

        OnCloseClick(null);
    }

    /// <summary>
    /// The loop sound starts at once and the success sound after 0.6 seconds. The effect is
    /// parented under the child "forgeRoot", placed at y -68 and destroyed after 1.5 seconds.
    /// </summary>
    void PlayForgeEff()
    {
        SOUND.PlaySound("Sound/system/forge_loop");
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/forge_sucess", 0.6f, false, null, 1f));

        GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_zhuangbeicailiaohechen_duocailiao", forgeRoot.FindChild("forgeRoot"), true);
        eff.transform.localPosition = new Vector3(0, -68, 0);

        Destroy(eff, 1.5f);
    }
    #endregion

    /// <summary>
    /// An empty basket only shows a message. When CheckContainHighEquip opens a confirmation, the
    /// sale waits for CheckSellMsg instead of running here.
    /// </summary>
    void OnSellAllClick(GameObject go)
    {
        if (sell_list.Count <= 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("SelectItemForSell"), 100, default(Color), 400, "UI");
            return;
        }

        if (CheckContainHighEquip(true, sell_list, 5)) return;

        PLAYER.curCard = null;

        PLAYER.Sell(sell_list, OnSellAll);
    }

    /// <summary>
    /// Walks the list in order and opens one yes/no box for the first card that has Quality of at
    /// least color, or has Type 4 and is strengthened. It returns true when a box was shown.
    /// Qualities 5 to 8 choose the message wording; any other quality at or above color leaves both
    /// name and tip empty. The quality test runs first, so a strengthened high-quality card is
    /// reported by its quality.
    /// </summary>
    bool CheckContainHighEquip(bool isSell, List<Share.CardInfo> list, int color)
    {
        bool isShow = false;

        foreach (var card in list)
        {
            if (card.Quality >= color)
            {
                string name = string.Empty;
                string tip = string.Empty;
                switch (card.Quality)
                {
                    case 5:
                        {
                            name = TEXT.MESSAGE("OrangeEquip");
                            tip = TEXT.MESSAGE("OrangeItem");
                            break;
                        }
                    case 6:
                        {
                            name = TEXT.MESSAGE("GoldEquip");
                            tip = TEXT.MESSAGE("GoldItem");
                            break;
                        }
                    case 7:
                        {
                            name = TEXT.MESSAGE("PinkEquip");
                            tip = TEXT.MESSAGE("PinkItem");
                            break;
                        }
                    case 8:
                        {
                            name = TEXT.MESSAGE("RedEquip");
                            tip = TEXT.MESSAGE("RedItem");
                            break;
                        }
                }

                string msg = string.Empty;
                // Sell boxes answer to CheckSellMsg and decompose boxes to CheckDecomposeMsg. Type
                // 4 cards use the name text and others use the tip text.
                if (isSell)
                {
                    if (card.Type == 4)
                    {
                        msg = string.Format(TEXT.MESSAGE("ContainHighEquip"), name);
                    }
                    else
                    {
                        msg = string.Format(TEXT.MESSAGE("ContainHighEquip"), tip);
                    }
                    UI.MessageBox_YesNo(msg, CheckSellMsg, "UI");
                }
                else
                {
                    if (card.Type == 4)
                    {
                        msg = string.Format(TEXT.MESSAGE("DecompContainHighEquip"), name);
                    }
                    else
                    {
                        msg = string.Format(TEXT.MESSAGE("DecompContainHighEquip"), tip);
                    }

                    UI.MessageBox_YesNo(msg, CheckDecomposeMsg, "UI");
                }
                isShow = true;
                // Stops at the first high-quality card. The strengthened branch below also
                // stops, so only one box opens.
                break;
            }
            else if (card.Type == 4 && card.IsStrengthened)
            {
                if (isSell)
                {
                    string msg = string.Format(TEXT.MESSAGE("ContainHighEquip"), TEXT.MESSAGE("StrengthenedEquip"));
                    UI.MessageBox_YesNo(msg, CheckSellMsg, "UI");
                }
                else
                {
                    string msg = string.Format(TEXT.MESSAGE("DecompContainHighEquip"), TEXT.MESSAGE("StrengthenedEquip"));
                    UI.MessageBox_YesNo(msg, CheckDecomposeMsg, "UI");
                }

                isShow = true;
                break;
            }
        }

        return isShow;
    }

    /// <summary>
    /// Yes sends the same sale request as the unconfirmed path in OnSellAllClick.
    /// </summary>
    void CheckSellMsg(bool isYes)
    {
        if (isYes)
        {
            PLAYER.curCard = null;

            PLAYER.Sell(sell_list, OnSellAll);
        }
    }

    /// <summary>
    /// Yes decomposes curCard with the decompAll flag the click handler already set.
    /// </summary>
    void CheckDecomposeMsg(bool isYes)
    {
        if (isYes)
        {
            curCard.Decompose(OnDecompose);
        }
    }

    /// <summary>
    /// Always destroys child 0 immediately, so childCount drops on each pass and the loop ends.
    /// totalPrice is not changed here.
    /// </summary>
    void ClearSellGrid()
    {
        while (sellGrid.childCount > 0)
        {
            DestroyImmediate(sellGrid.GetChild(0).gameObject);
        }
        sell_list.Clear();
    }

    /// <summary>
    /// Rows are not destroyed; only their highlight is reset. InitItems later reuses them by
    /// position.
    /// </summary>
    void ClearGrid()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            ListItem_ItemDetail item = grid.transform.GetChild(i).GetComponent<ListItem_ItemDetail>();
            if (item != null)
            {
                item.ResetHighlight(false);
            }
        }
		mItemList.Clear();

        forgeDic.Clear();
    }

    /// <summary>
    /// Keeps child 0 of propGroup as the clone template. It then destroys every active
    /// ListItem_ItemNew under the forge root, which covers the four slot items.
    /// </summary>
    void ClearForgeProp()
    {
        Transform pg = forgeRoot.Find("propGroup");
        while (pg.childCount > 1)
        {
            DestroyImmediate(pg.GetChild(1).gameObject);
        }

        foreach (ListItem_ItemNew item in forgeRoot.GetComponentsInChildren<ListItem_ItemNew>())
        {
            DestroyImmediate(item.gameObject);
        }
    }

    /// <summary>
    /// Acts only when the server reports at least one removed uid. It then reloads the package,
    /// lists PLAYER.SellList again, puts the rows into sell mode, zeroes the price and resets both
    /// scroll views.
    /// </summary>
    void OnSellAll(PKS_ZC_CARD_REMOVE msg)
    {
        if (msg.card_uid_list.Count > 0)
        {
            ClearGrid();

            ClearSellGrid();

            sellGrid.parent.transform.localPosition = originSellSVPos;
            sellGrid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

            PLAYER.InitPackage();

            List<Share.CardInfo> temp = PLAYER.SellList();

            InitItems(temp);

            foreach (ListItem_ItemDetail item in mItemList)
            {
                item.SetSellMode(true);
            }

            totalPrice = 0;
            UpdateSellPrice();

            grid.GetComponent<UIGrid>().Reposition();

            grid.parent.transform.localPosition = originSVPos;
            grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// First swaps curCard for the inventory copy with the same uid so its counts are current. If
    /// the card is gone, curCard is cleared, except in Forge mode. Each branch reuses grid children
    /// by position, creates more when needed and hides the rest; for example, 5 children and 3
    /// cards show rows 0 to 2 and hide rows 3 and 4.
    /// </summary>
    void InitItems(List<Share.CardInfo> card_list)
    {
        if (curCard != null && PLAYER.inven.ContainsKey(curCard.uid))
        {
            curCard = PLAYER.inven[curCard.uid];
        }
        else if (type != OptType.Forge)
        {
            curCard = null;
        }
        if (sellRoot.gameObject.activeSelf)
        {
            int childCount = grid.transform.childCount;
            for (int i = 0; i < card_list.Count; i++)
            {
                ListItem_ItemDetail item = null;
                if (i < childCount)
                {
                    item = grid.GetChild(i).GetComponent<ListItem_ItemDetail>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_ItemDetail>(grid);
                }
                item.gameObject.SetActive(true);
                item.InitForSell(card_list[i]);

				mItemList.Add (item);
            }

            for (int i = card_list.Count; i < childCount; i++)
            {
                grid.GetChild(i).gameObject.SetActive(false);
            }
        }
        else if (forgeRoot.gameObject.activeSelf)
        {
            int childCount = grid.transform.childCount;
            for (int i = 0; i < card_list.Count; i++)
            {
                ListItem_ItemDetail item = null;
                Share.CardInfo card = card_list[i];
                if (i < childCount)
                {
                    item = grid.GetChild(i).GetComponent<ListItem_ItemDetail>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_ItemDetail>(grid);
                }
                item.gameObject.SetActive(true);
                // Each forge row receives the CanForget flag of entry 0 in its own forgeDic list.
                item.InitForForge(card, forgeDic[card.type_id][0].CanForget);
                mItemList.Add(item);
            }

            for (int i = card_list.Count; i < childCount; i++)
            {
                grid.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            // Combine and Decompose skip cards without a target for the mode. count, not i,
            // therefore indexes the grid, and mItemList may be shorter than card_list.
            int childCount = grid.transform.childCount;
            int count = 0;
            for (int i = 0; i < card_list.Count; i++)
            {
                ListItem_ItemDetail item = null;
                Share.CardInfo card = card_list[i];
                if ((type == OptType.Combine && card.CombineTarget != null) || (type == OptType.Decompose && card.DecomTarget != null))
                {
                    if (count < childCount)
                    {
                        item = grid.GetChild(count).GetComponent<ListItem_ItemDetail>();
                    }
                    else
                    {
                        item = UI.CreateListItem<ListItem_ItemDetail>(grid);
                    }
                    item.gameObject.SetActive(true);
                    item.InitForCombine(card);

                    mItemList.Add(item);
                    count++;
                }
            }

            for (int i = count; i < childCount; i++)
            {
                grid.GetChild(i).gameObject.SetActive(false);
            }
        }
        InitRightPage();
    }

    /// <summary>
    /// Blanks both right-hand slots and the cost when Combine or Decompose has no rows to select.
    /// </summary>
    void InitRightPage()
    {
        if (type == OptType.Decompose || type == OptType.Combine)
        {
            if (mItemList.Count == 0)
            {
                SetRightItem(string.Empty, mLabels["ItemName1"], COLOR.WhiteColor, string.Empty, mLabels["Content1"], string.Empty, string.Empty, mSprites["Icon1"], 0, mLabels["Count1"], null, mSprites["IconBg1"]);
                SetRightItem(string.Empty, mLabels["ItemName2"], COLOR.WhiteColor, string.Empty, null, string.Empty, string.Empty, mSprites["Icon2"], 0, mLabels["Count2"], null, mSprites["IconBg2"]);
                mLabels["Cost"].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Bound to the right-hand icons by SetRightItem. "Sprite_Icon1" shows curCard in Up mode; any
    /// other icon shows the mode's target card in Down mode, two depth steps above this panel.
    /// </summary>
    void ShowDetailInfo(GameObject obj)
    {
        Panel_ItemSimpleDetail panel = UI.GetPanel<Panel_ItemSimpleDetail>();
        Share.CardInfo info = null;
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        if (obj.name == "Sprite_Icon1")
        {
            info = curCard;
            panel.Init(info, Panel_ItemSimpleDetail.Mode.Up);
            panel.SetVisible(true);
        }
        else
        {
            if (type == OptType.Combine)
            {
                info = curCard.CombineTarget;
            }
            else if (type == OptType.Decompose)
            {
                info = curCard.DecomTarget;
            }
            panel.Init(info, Panel_ItemSimpleDetail.Mode.Down);
            panel.SetVisible(true);
        }
        panel.SetDepth(transform.GetComponent<UIPanel>().depth + 2);
    }

    /// <summary>
    /// name must not be null. Names over 28 characters are cut to 28 plus "..", so a 35-character
    /// name shows as 30 characters. A null contentLabel is skipped. An empty atlas hides the icon
    /// and binds no click. A count of 0 blanks the count label.
    /// </summary>
    void SetRightItem(string name, UILabel nameLabel, Color nameColor, string content, UILabel contentLabel, string atlas,string icon, UISprite iconSprite, int cnt, UILabel cntLabel, string iconBgName, UISprite iconBG)
    {
        nameLabel.text = name;
        nameLabel.color = nameColor;
        if (name.Length > 28)
        {
            nameLabel.text = name.Substring(0, 28) + "..";
        }
        if (contentLabel != null)
        {
            contentLabel.text = content;
        }
        if (atlas == string.Empty)
        {
            iconSprite.enabled = false;
        }
        else
        {
            iconSprite.enabled = true;
            UI.UpdateItemIconSprite(iconSprite, atlas, icon);
            UIEventListener.Get(iconSprite.gameObject).onClick = ShowDetailInfo;
        }

        if (cnt == 0)
        {
            cntLabel.text = string.Empty;
        }
        else
        {
            cntLabel.text = cnt.ToString();
        }

        iconBG.spriteName = iconBgName;
    }

    /// <summary>
    /// Compares the needed count with pileNum, not CurrentCount; 3 needed with a pile of 2 shows
    /// the message and returns false.
    /// </summary>
    bool CheckCombineNum()
    {
        bool inter = true;
        if (curCard.CombineNeedCnt > curCard.pileNum)
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("CombineNoCnt"), curCard.Name), 100, default(Color), 400, "UI");
            inter = false;
        }
        return inter;
    }

    /// <summary>
    /// num multiplies the cost, and every caller passes 1. A shortfall opens the coin purchase
    /// panel directly, without a confirmation box.
    /// </summary>
    bool CheckDecombineMoney(int num = 1)
    {
        bool inter = false;
        if (PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD, null] >= curCard.DecomCost * num)
        {
            inter = true;
        }

        if (!inter)
        {
            Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
            panel.SetDepth(GetComponent<UIPanel>().depth + 2);
            panel.Init();
            panel.SetVisible(true);
        }
        return inter;
    }

    bool CheckCombineMoney(int num = 1)
    {
        bool inter = false;
        if (PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD, null] >= curCard.CombineCost * num)
        {
            inter = true;
        }

        if(!inter)
        {
            Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
            panel.SetDepth(GetComponent<UIPanel>().depth + 2);
            panel.Init();
            panel.SetVisible(true);
        }
        return inter;
    }

    /// <summary>
    /// The checks run in this order: gold, count, then room in the package for the target. The
    /// first one that fails ends the click.
    /// </summary>
    void OnCombineClick(GameObject go)
    {
        if (!CheckCombineMoney(1)) return;

        if (!CheckCombineNum()) return;

        if(!PLAYER.IsRestPackageEnough(curCard.CombineTarget))
        {
            UI.FloatingBox(TEXT.MESSAGE("NoCombineSpace"), 100, default(Color), 400, "UI");
            return;
        }

        curCard.combineAll = false;

        curCard.Combine(OnCombine);
    }

    /// <summary>
    /// On success it rebuilds the list from PLAYER.ComposableList. If curCard survived the rebuild,
    /// its counts are refreshed and its row is reselected. Otherwise the old saved index is used
    /// while it is still in range, and row 0 is used if not. For example, using up the card in row
    /// 2 of 5 leaves 4 rows and selects the new row 2.
    /// </summary>
    void OnCombine(PKS_ZC_ITEM_COMBIN msg)
    {
        if (msg.result == PKS_ZC_ITEM_COMBIN.RESULT.SUCCESS)
        {
            PLAYER.InitPackage();
            List<Share.CardInfo> temp = PLAYER.ComposableList();

            ClearGrid();

            InitItems(temp);

            grid.GetComponent<UIGrid>().Reposition();

            grid.parent.transform.localPosition = originSVPos;
            grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

            if (curCard != null)
            {
                mLabels["Count1"].text = curCard.CurrentCount.ToString();
                mLabels["Count2"].text = (curCard.CurrentCount / curCard.CombineNeedCnt).ToString();
                combineLastSelected = GetSelectedItem();
                // GetSelectedItem returns -1 when the surviving card was filtered out for lacking
                // a CombineTarget; then nothing is highlighted.
                if (combineLastSelected != -1)
                {
                    mItemList[combineLastSelected].OnSetHighLight(true);
                    curIdx = combineLastSelected;
                    StartCoroutine(DoSVPos());
                }
            }
            else
            {
                if (mItemList.Count > 0)
                {
                    if (combineLastSelected < mItemList.Count && combineLastSelected != -1)
                    {
                        ChangeCur(mItemList[combineLastSelected].Card);
                        mItemList[combineLastSelected].OnSetHighLight(true);
                        curIdx = combineLastSelected;
                        StartCoroutine(DoSVPos());
                    }
                    else
                    {
                        ChangeCur(mItemList[0].Card);
                        mItemList[0].OnSetHighLight(true);
                    }
                }
                else
                {
                    SetRightItem(string.Empty, mLabels["ItemName1"], COLOR.WhiteColor, string.Empty, mLabels["Content1"], string.Empty, string.Empty, mSprites["Icon1"], 0, mLabels["Count1"], null, mSprites["IconBg1"]);
                    SetRightItem(string.Empty, mLabels["ItemName2"], COLOR.WhiteColor, string.Empty, null, string.Empty, string.Empty, mSprites["Icon2"], 0, mLabels["Count2"], null, mSprites["IconBg2"]);
                }
            }
            
            UI.TradeCompleteBox(TRADE_TYPE.CombineSuccess, 100, COLOR.LightGreenColor, "img_01", "Sound/system/reward_get");
        }
    }

    /// <summary>
    /// Uid position of curCard in mItemList, or -1. curCard must not be null.
    /// </summary>
    int GetSelectedItem()
    {
        int p = -1;
        for (int i = 0; i < mItemList.Count; i++)
        {
            if (mItemList[i].Card.uid == curCard.uid)
            {
                p = i;
                break;
            }
        }
        return p;
    }

    /// <summary>
    /// Scans basket children by uid; every child must carry a ListItem_ItemNew.
    /// </summary>
    ListItem_ItemNew GetSellItem(Share.CardInfo info)
    {
        ListItem_ItemNew item = null;
        for (int i = 0; i < sellGrid.childCount; i++)
        {
            ListItem_ItemNew temp = sellGrid.GetChild(i).GetComponent<ListItem_ItemNew>();
            if (temp.CardInfo.uid == info.uid)
            {
                item = temp;
                break;
            }
        }
        return item;
    }

    /// <summary>
    /// Sets combineAll before sending, with the same callback as a single combine. The gold and
    /// count checks cover one combine.
    /// </summary>
    void OnCombineAllClick(GameObject go)
    {
        if (!CheckCombineMoney(1)) return;

        if (!CheckCombineNum()) return;

        curCard.combineAll = true;

        curCard.Combine(OnCombine);
    }

    /// <summary>
    /// The checks run in this order: a non-empty list, package space for the output, gold, then a
    /// confirmation for high-quality or strengthened cards. decompAll is set before the
    /// confirmation so CheckDecomposeMsg sends it unchanged.
    /// </summary>
    void OnDecomposeClick(GameObject go)
    {
        if (mItemList.Count == 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("NoDecomItem"), GetComponent<UIPanel>().depth + 2, default(Color), 400, "UI");
            return;
        }

        if (!PLAYER.IsRestPackageEnough(curCard.DecomTarget))
        {
            UI.FloatingBox(TEXT.MESSAGE("NoDecombineSpace"), 100, default(Color), 400, "UI");
            return;
        }

        if (!CheckDecombineMoney(1)) return;

        List<Share.CardInfo> list = new List<Share.CardInfo>();
        list.Add(curCard);
        curCard.decompAll = false;

        if (CheckContainHighEquip(false, list, 5)) return;

        curCard.Decompose(OnDecompose);
    }

    /// <summary>
    /// Mirrors OnCombine, but rebuilds from PLAYER.DecomposableList and shows the output count as a
    /// product.
    /// </summary>
    void OnDecompose(PKS_ZC_ITEM_UNRAVEL msg)
    {
        if (msg.result == PKS_ZC_ITEM_UNRAVEL.RESULT.SUCCESS)
        {
            PLAYER.InitPackage();
            List<Share.CardInfo> temp = PLAYER.DecomposableList();

            ClearGrid();

            InitItems(temp);

            grid.GetComponent<UIGrid>().Reposition();

            grid.parent.transform.localPosition = originSVPos;
            grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

            if (curCard != null)
            {
                mLabels["Count1"].text = curCard.CurrentCount.ToString();
                mLabels["Count2"].text = (curCard.CurrentCount * curCard.DecomNeedCnt).ToString();
                decombineLastSelected = GetSelectedItem();
                if (decombineLastSelected != -1)
                {
                    mItemList[decombineLastSelected].OnSetHighLight(true);
                    curIdx = decombineLastSelected;
                    StartCoroutine(DoSVPos());
                }
            }
            else
            {
                if (mItemList.Count > 0)
                {
                    if (decombineLastSelected < mItemList.Count && decombineLastSelected != -1)
                    {
                        ChangeCur(mItemList[decombineLastSelected].Card);
                        mItemList[decombineLastSelected].OnSetHighLight(true);
                        curIdx = decombineLastSelected;
                        StartCoroutine(DoSVPos());
                    }
                    else
                    {
                        ChangeCur(mItemList[0].Card);
                        mItemList[0].OnSetHighLight(true);
                    }
                }
                else
                {
                    SetRightItem(string.Empty, mLabels["ItemName1"], COLOR.WhiteColor, string.Empty, mLabels["Content1"], string.Empty, string.Empty, mSprites["Icon1"], 0, mLabels["Count1"], null, mSprites["IconBg1"]);
                    SetRightItem(string.Empty, mLabels["ItemName2"], COLOR.WhiteColor, string.Empty, null, string.Empty, string.Empty, mSprites["Icon2"], 0, mLabels["Count2"], null, mSprites["IconBg2"]);
                }
            }

            UI.TradeCompleteBox(TRADE_TYPE.DecomposeSuccess, 100, COLOR.LightGreenColor, "img_01", "Sound/system/reward_get");
        }
    }

    /// <summary>
    /// Like OnDecomposeClick with decompAll set to true, but with no package-space check.
    /// </summary>
    void OnDecomposeAllClick(GameObject go)
    {
        if (mItemList.Count == 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("NoDecomItem"), GetComponent<UIPanel>().depth + 2, default(Color), 400, "UI");
            return;
        }

        if (!CheckDecombineMoney(1)) return;

        List<Share.CardInfo> list = new List<Share.CardInfo>();
        list.Add(curCard);
        curCard.decompAll = true;

        if (CheckContainHighEquip(false, list, 5)) return;

        curCard.Decompose(OnDecompose);
    }

    /// <summary>
    /// Unsubscribes the coin refresh and resets scrolling, curIdx and isHavTarget so the next Init
    /// target search counts from 0. It clears all three areas and unticks the checkbox. It then
    /// restores the package panel's position and invalidates it.
    /// </summary>
    void OnCloseClick(GameObject go)
    {
        PLAYER.RefreshCurrenciesTask -= UpdateCoin;
        grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        grid.parent.localPosition = originSVPos;
        curIdx = 0;
        isHavTarget = false;

        ClearGrid();
        ClearSellGrid();
        ClearForgeProp();

        SetVisible(false);

        checkbox.value = false;

        Panel_PackageNew p = UI.GetPanel<Panel_PackageNew>();
        p.transform.localPosition = Vector3.zero;

        p.Invalidate();
    }

    /// <summary>
    /// Finds every child transform by fixed path. The original scroll positions and the sell
    /// background height are captured here, before anything scrolls.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        sellRoot = transform.Find("Sell");
        sellGrid = transform.Find("Sell/ScrollView/Grid");
        checkbox = transform.Find("Sell/CheckBox").GetComponent<UIToggle>();

        combineRoot = transform.Find("Combine");

        forgeRoot = transform.Find("Forge");
        aboveSlot = transform.Find("Forge/forgeRoot/Cards/Above");
        btm1Slot = transform.Find("Forge/forgeRoot/Cards/Bottom1");
        btm2Slot = transform.Find("Forge/forgeRoot/Cards/Bottom2");
        btm3Slot = transform.Find("Forge/forgeRoot/Cards/Bottom3");

        grid = transform.Find("ScrollView/Grid");
        originSVPos = grid.parent.transform.localPosition;

        originSellSVPos = sellGrid.parent.transform.localPosition;

        originSVBgHeight = mSprites["SellBg"].height;

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;

        desPanel = transform.Find("Forge/Panel_Description").GetComponent<Panel_PetDescription>();
        desPanel.Init(this);
    }

    /// <summary>
    /// Removing UpdateCoin before adding it keeps a single subscription even if the panel opens
    /// twice without closing. After GetLastSelected, and a scroll when curIdx is above 0, the row
    /// at curIdx is passed to ChangeCur.
    /// </summary>
    protected override void OnOpen()
    {
        PLAYER.RefreshCurrenciesTask -= UpdateCoin;
        PLAYER.RefreshCurrenciesTask += UpdateCoin;

        grid.GetComponent<UIGrid>().Reposition();

        grid.parent.transform.localPosition = originSVPos;
        grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        GetLastSelected();

        Vector3 temp = transform.localPosition;
        temp.z = -100;
        transform.localPosition = temp;

        if (curIdx > 0)
        {
            StartCoroutine(DoSVPos());
        }

        if (mItemList.Count > 0)
            ChangeCur(mItemList[curIdx].Card);
    }

    /// <summary>
    /// In Combine and Decompose, rows leave sell mode and one row's UIToggle is switched on: the
    /// target row when Init had a target, otherwise the saved row. Forge switches on row 0. Sell
    /// selects nothing and only puts the rows into sell mode.
    /// </summary>
    void GetLastSelected()
    {
        int p = -1;
        if (type == OptType.Combine || type == OptType.Decompose)
        {
            foreach (ListItem_ItemDetail item in mItemList)
            {
                item.SetSellMode(false);
            }

            if (type == OptType.Combine)
            {
                p = combineLastSelected;
            }
            else if (type == OptType.Decompose)
            {
                p = decombineLastSelected;
            }
            if (!isHavTarget)
            {
                // The saved index is used only when it still exists in the list; otherwise the
                // first row is toggled on.
                if (p != -1 && p < mItemList.Count)
                {
                    grid.GetChild(p).GetComponent<UIToggle>().value = true;
                    curIdx = p;
                }
                else
                {
                    if (grid.childCount > 0)
                        grid.GetChild(0).GetComponent<UIToggle>().value = true;
                }
            }
            else
            {
                if (grid.childCount > curIdx)
                    grid.GetChild(curIdx).GetComponent<UIToggle>().value = true;
            }

        }
        else if (type == OptType.Forge)
        {
            if (grid.childCount > 0)
            {
                grid.GetChild(0).GetComponent<UIToggle>().value = true;
            }
        }
        else if (type == OptType.Sell)
        {
            if (grid.childCount > 0)
            {
                foreach (ListItem_ItemDetail item in mItemList)
                {
                    item.SetSellMode(true);
                }
            }
        }
    }
}
