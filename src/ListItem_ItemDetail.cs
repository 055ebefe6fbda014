/*
 * Draws one item or equipment row, backed by a UIToggle, for the bag and equipment operation
 * lists. Awake collects the child labels and sprites by name. Each InitFor method first calls Rest
 * to clear the optional fields, then enables and positions only the fields its screen needs and
 * records a Mode. When the toggle turns on, that Mode decides whether the card goes to
 * Panel_ItemOperation (bag combine or sell) or to Panel_EquipOperation (the other modes). The
 * Update and Play methods change a row that is already shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_ItemDetail : MonoBehaviour
{
    /// <summary>
    /// This is the toggle group set when sell mode is off; SetSellMode(true) sets group 0 instead.
    /// IsSellMode compares the current group against this value.
    /// </summary>
    private const int NormalGroupID = 2;
    private enum Mode
    {
        BagCombine,
        BagSell,
        Refine,
        RaiseStar,
        Inlay,
        Baptize
    }
    /// <summary>
    /// Child widgets are keyed by their GameObject names, such as "Name", "Gold" or "Event".
    /// Indexing a name that is absent throws, so every key used below must exist as a child.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private Share.CardInfo mCardInfo;

    private UIToggle myTog;

    /// <summary>
    /// Every InitFor method sets this except InitForForge. OnTogValueChanged reads it to choose
    /// which panel handles a selection.
    /// </summary>
    private Mode mMode;

    public Share.CardInfo Card
    {
        get { return mCardInfo; }
    }

    /// <summary>
    /// With no argument, this clears the selection.
    /// </summary>
    public void ResetHighlight(bool enable = false)
    {
        myTog.value = enable;
    }
    

    /// <summary>
    /// Brings the row to the base state shared by the InitFor methods. The icon, name, quality
    /// color and icon border come from the card. Gold, level, type, refine, count, star and score
    /// labels are hidden, the text fields are emptied and the star background is hidden.
    /// </summary>
    private void Rest(Share.CardInfo cardInfo)
    {
        mCardInfo = cardInfo;

        UI.UpdateItemIconSprite(mSprites["Icon"], cardInfo.AtlasName, cardInfo.IconName);
        mLabels["Name"].text = cardInfo.Name;
        mLabels["Name"].transform.localPosition = new Vector3(-69.7f, 24f, 0f);
        NameColor();
        UpdateBg(mCardInfo);
        mLabels["Gold"].enabled = false;
        mSprites["Gold"].enabled = false;
        mLabels["Level"].enabled = false;
        mLabels["Type"].enabled = false;
        mLabels["Refine"].enabled = false;
        mLabels["Cnt"].enabled = false;
        mLabels["RaiseStar"].enabled = false;
        mLabels["Score"].enabled = false;
        mLabels["Detail"].text = string.Empty;

        mLabels["Count"].text = string.Empty;
        mLabels["Inlay"].text = string.Empty;

        mSprites["StarBg"].enabled = false;
        // Nature, element and race items use a 76 by 78 icon; every other item type uses 92 by 92.
        if (mCardInfo.ItemType == (int)ITEM_TYPE.NATURE || mCardInfo.ItemType == (int)ITEM_TYPE.ELEMENT || mCardInfo.ItemType ==(int)ITEM_TYPE.RACE)
        {
            mSprites["Icon"].SetDimensions(76, 78);
        }
        else
        {
            mSprites["Icon"].SetDimensions(92, 92);
        }
    }
    public void InitForSell(Share.CardInfo cardInfo)
    {
        Rest(cardInfo);
        // Type 4 rows show the level limit in the quality color. Other items show their stack
        // count, which stays blank when pileMaxNum is 1.
        if (cardInfo.Type == 4)
        {
            mLabels["Level"].enabled = true;
            mLabels["Level"].text = "Lv:" + cardInfo.levelLimit;
            mLabels["Level"].color = COLOR_CARD.GetQualityColor(cardInfo.Quality, false, true);
            mLabels["Level"].transform.localPosition = new Vector3(177, 33, 0);
        }
        else
        {
            if (mCardInfo.pileMaxNum == 1)
            {
                mLabels["Count"].text = string.Empty;
            }
            else
            {
                mLabels["Count"].text = mCardInfo.CurrentCount.ToString();
            }
        }
        mLabels["Name"].transform.localPosition = new Vector3(-69.7f, 33f, 0); ;
        mLabels["Type"].enabled = true;
        mLabels["Type"].text = cardInfo.TypeName;
        mLabels["Type"].transform.localPosition = new Vector3(-69.7f, -3f, 0);

        mLabels["Score"].enabled = true;
        // The score text is filled only for type 4. Other types get the label enabled but empty.
        mLabels["Score"].text = cardInfo.Type == 4 ? TEXT.LABEL("Score") + cardInfo.PowerScore : string.Empty;
        mLabels["Score"].transform.localPosition = new Vector3(174.37f, -3f, 0);

        // Gold shows the value of the whole stack. For example, SellPrice 50 with CurrentCount 3
        // gives 150.
        int price = cardInfo.SellPrice * mCardInfo.CurrentCount;
        mLabels["Gold"].enabled = true;
        mSprites["Gold"].enabled = true;
        mLabels["Gold"].text = price.ToString();

        mMode = Mode.BagSell;
    }

    public void InitForCombine(Share.CardInfo cardInfo)
    {
        Rest(cardInfo);
        if (cardInfo.Type == 4)
        {
            mLabels["Level"].enabled = true;
            mLabels["Level"].text = "Lv:" + cardInfo.levelLimit;
            mLabels["Level"].color = COLOR_CARD.GetQualityColor(cardInfo.Quality, false, true);
        }
        else
        {
            if (mCardInfo.pileMaxNum == 1)
            {
                mLabels["Count"].text = string.Empty;
            }
            else
            {
                mLabels["Count"].text = mCardInfo.CurrentCount.ToString();
            }
        }
        mLabels["Type"].enabled = true;
        // Compared with the sell layout, type and score sit lower at y -25 and are blank for items
        // that are not type 4. Those items show their specDescription in Detail instead.
        mLabels["Type"].text = cardInfo.Type == 4 ? cardInfo.TypeName : string.Empty;

        mLabels["Score"].enabled = true;
        mLabels["Score"].text = cardInfo.Type == 4 ? TEXT.LABEL("Score") + cardInfo.PowerScore : string.Empty;
        mLabels["Type"].transform.localPosition = new Vector3(-69.7f, -25f, 0);
        mLabels["Score"].transform.localPosition = new Vector3(174.37f, -25f, 0);
        mLabels["Detail"].text = cardInfo.Type == 4 ? string.Empty : cardInfo.specDescription;
        mMode = Mode.BagCombine;
    }

    public void InitForEquipRaiseStar(Share.CardInfo cardInfo, bool redEvent = false)
    {
        Rest(cardInfo);

        // Shows the star tier label and the colored star background from RaiseStarColor. The event
        // dot follows RaiseStarPass.
        mLabels["Name"].transform.localPosition = new Vector3(-69.7f, 18f, 0);
        mSprites["StarBg"].enabled = true;
        mSprites["StarBg"].width = 245;
        RaiseStarColor();
        mMode = Mode.RaiseStar;

        if (cardInfo.RaiseStarPass) SetEvent(true);
        else SetEvent(false);
    }
    public void SetEvent(bool enable)
    {
        mSprites["Event"].enabled = enable;
    }

    public void InitForEquipRefine(Share.CardInfo cardInfo, bool redEvent = false)
    {
        Rest(cardInfo);
        mLabels["Type"].enabled = true;
        mLabels["Type"].text = cardInfo.TypeName + TEXT.LABEL("Score") + cardInfo.PowerScore;
        mLabels["Type"].transform.localPosition = new Vector3(-69.7f, -25f, 0);
        mLabels["Name"].transform.localPosition = new Vector3(-69.7f, 18f, 0);
        mLabels["Refine"].enabled = true;
        // A refine level of 0 leaves the label empty instead of showing "+0". The color uses the
        // jewel flag of the card.
        mLabels["Refine"].text = "+" + cardInfo.RefineLevel;
        mLabels["Refine"].color = COLOR_CARD.GetQualityColor(mCardInfo.Quality, mCardInfo.IsJewel, false);
        if (cardInfo.RefineLevel == 0)
            mLabels["Refine"].text = string.Empty;
        mMode = Mode.Refine;

        if (cardInfo.RefinePass) SetEvent(true);
        else SetEvent(false);
    }

    public void PlayRefineEff()
    {
        // Spawns the refine effect under the icon, adapts its particles and destroys it after one
        // second.
        GameObject current = OBJ.CreateObject("Effect/UI/effect/UI_effect/equip_jinglian_icon", mSprites["Icon"].transform);
        UIAdapterUtil.SetParticleEffectAdapter(current);
        Destroy(current, 1);
    }

    public void PlayStarEff()
    {
        GameObject current = OBJ.CreateObject("Effect/UI/effect/UI_effect/equip_chongxing_icon", mSprites["Icon"].transform);
        UIAdapterUtil.SetParticleEffectAdapter(current);
        Destroy(current, 1);
    }

    public void InitForInlay(Share.CardInfo cardInfo, bool redEvent = false)
    {
        Rest(cardInfo);
        mLabels["Inlay"].enabled = true;

        mSprites["StarBg"].enabled = true;
        mSprites["StarBg"].width = 245;
        mLabels["Name"].transform.localPosition = new Vector3(-69.7f, 18f, 0);
        // A jewelMaxLevel of 0 shows the NotInlay text on a black star background. Otherwise,
        // GetJewelTipTitle picks the background prefix from that level.
        if (mCardInfo.jewelMaxLevel == 0)
        {
            mLabels["Inlay"].text = TEXT.LABEL("NotInlay");
            mSprites["StarBg"].spriteName = "tip_black_star";
        }
        else
        {
            mLabels["Inlay"].text = mCardInfo.JewelMaxLevel.ToString();
            mSprites["StarBg"].spriteName = COLOR_CARD.GetJewelTipTitle(mCardInfo.jewelMaxLevel) + "_star";
        }
        mMode = Mode.Inlay;

        // The event dot needs both CanEquipJewels on the card and inlay unlocked for the player.
        if (cardInfo.CanEquipJewels && PLAYER.CheckInlayUnlock()) SetEvent(true);
        else SetEvent(false);
    }
    public void UpdateJewelLevel()
    {
        mLabels["Inlay"].text = mCardInfo.JewelMaxLevel.ToString();
    }

    public void UpdateRedEvent(bool enable)
    {
        mSprites["Event"].enabled = enable;
    }

    public void UpdateRefineLevel(int level)
    {
        mLabels["Refine"].enabled = true;
        if (level > 0)
            mLabels["Refine"].text = "+" + level;
        else
            mLabels["Refine"].text = string.Empty;
    }
    public void UpdatePower()
    {
        // Type is rewritten only when it is enabled, so layouts that hide Type are left unchanged.
        if (mLabels["Type"].enabled)
        {
            mLabels["Type"].text = mCardInfo.TypeName + TEXT.LABEL("Score") + mCardInfo.PowerScore;
        }
    }

    public void InitForForge(Share.CardInfo cardInfo, bool redEvent = false)
    {
        Rest(cardInfo);
        // Shows the "Num X" label followed by the count and hides Type. mMode keeps whatever value
        // it had before.
        mLabels["Cnt"].enabled = true;
        mLabels["Cnt"].text = TEXT.LABEL("Num X") + cardInfo.CurrentCount.ToString();
        mLabels["Type"].enabled = false;
    }
    private void NameColor()
    {
        mLabels["Name"].color = COLOR_CARD.GetQualityColor(mCardInfo.Quality, mCardInfo.IsJewel, true);
    }
    private void RaiseStarColor()
    {
        // Splits Star into tiers of 8: n1 is the tier and n2 the stars within it, and an exact
        // multiple counts as a full earlier tier. For example, Star 17 gives n1 2 and n2 1 (blue,
        // 1); Star 16 gives n1 1 and n2 8 (green, 8); Star 0 stays white with 0.
        int n1 = mCardInfo.Star / 8;
        int n2 = mCardInfo.Star % 8;
        string colorRString = string.Empty;
        if (n2 == 0 && n1 > 0)
        {
            n1 -= 1;
            n2 = 8;
        }
        // A tier above 7 matches no case, so the label text stays empty. For example, Star 65
        // gives n1 8.
        switch (n1)
        {
            case 0:
                colorRString = string.Format(TEXT.LABEL("RaiseStarWhite"), n2);
                break;
            case 1:
                colorRString = string.Format(TEXT.LABEL("RaiseStarGreen"), n2);
                break;
            case 2:
                colorRString = string.Format(TEXT.LABEL("RaiseStarBlue"), n2);
                break;
            case 3:
                colorRString = string.Format(TEXT.LABEL("RaiseStarPurple"), n2);
                break;
            case 4:
                colorRString = string.Format(TEXT.LABEL("RaiseStarOrange"), n2);
                break;
            case 5:
                colorRString = string.Format(TEXT.LABEL("RaiseStarGold"), n2);
                break;
            case 6:
                colorRString = string.Format(TEXT.LABEL("RaiseStarPink"), n2);
                break;
            case 7:
                colorRString = string.Format(TEXT.LABEL("RaiseStarRed"), n2);
                break;
        }

        mLabels["RaiseStar"].enabled = true;
        mLabels["RaiseStar"].color = Color.white;
        mLabels["RaiseStar"].text = colorRString;

        // The background passes tier n1 + 1 to GetQualityTipTitle. For example, Star 17 passes 3.
        mSprites["StarBg"].spriteName = COLOR_CARD.GetQualityTipTitle(n1 + 1, false) + "_star";
    }
    private bool IsSellMode()
    {
        return myTog.group == NormalGroupID;
    }
    private void Awake()
    {
        // The InitFor methods index these dictionaries, so Awake must run before any of them. The
        // event dot starts hidden.
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        myTog = GetComponent<UIToggle>();
        EventDelegate.Add(myTog.onChange, OnTogValueChanged);
        mSprites["Event"].enabled = false;
    }
    private void UpdateBg(Share.CardInfo info)
    {
        if (info == null)
        {
            mSprites["IconBg"].spriteName = "white";
        }
        else
        {
            PLAYER.UpdateItemEdge(mSprites["IconBg"], info);
        }
    }


    public void OnTogValueChanged()
    {
        // Changes raised by any toggle other than this row's own are ignored.
        if (UIToggle.current == myTog)
        {
            if (myTog.value)
            {
                mSprites["Highlight"].enabled = true;
                if (mCardInfo != null)
                {
                    // Bag combine and sell rows select the card in Panel_ItemOperation. Raise
                    // star, refine, inlay and baptize rows reinitialize Panel_EquipOperation and
                    // pass it the card.
                    if (mMode == Mode.BagCombine || mMode == Mode.BagSell)
                    {
                        Panel_ItemOperation panelPackage = UI.GetPanel<Panel_ItemOperation>();
                        panelPackage.ChangeCur(mCardInfo);
                    }
                    else
                    {
                        Panel_EquipOperation panelEquipOperation = UI.GetPanel<Panel_EquipOperation>();
                        panelEquipOperation.Init();
                        panelEquipOperation.OnEquipChanged(mCardInfo);
                    }
                }
            }
            else
            {
                mSprites["Highlight"].enabled = false;
                // On deselection, the card goes to DeleteSellItem whenever the toggle group is not
                // NormalGroupID, such as group 0 set by SetSellMode(true).
                if (!IsSellMode())
                {
                    Panel_ItemOperation panelPackage = UI.GetPanel<Panel_ItemOperation>();
                    panelPackage.DeleteSellItem(mCardInfo);
                }
            }
        }
    }

    public void OnSetHighLight(bool enable)
    {
        if (enable)
        {
            myTog.value = true;
        }
        else
        {
            myTog.value = false;
        }
    }

    public void SetSellMode(bool enable)
    {
        if (enable)
        {
            myTog.group = 0;
        }
        else
        {
            myTog.group = NormalGroupID;
        }
    }

    public void InitForEquipBaptize(Share.CardInfo cardInfo, bool redEvent = false)
    {
        Rest(cardInfo);
        mLabels["Type"].enabled = true;
        // Baptize rows show the BaptizeScore text followed by the number of baptize entries. For
        // example, a list of 3 gives the label plus 3.
        mLabels["Type"].text = TEXT.LABEL("BaptizeScore") + cardInfo.baptizeList.Count;
        mLabels["Type"].transform.localPosition = new Vector3(-69.7f, -25f, 0);
        mLabels["Name"].transform.localPosition = new Vector3(-69.7f, 18f, 0);
        mMode = Mode.Baptize;
    }

}
