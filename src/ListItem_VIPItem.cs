/*
 * Shows one purchasable recharge product in the VIP shop list and starts its purchase when the row
 * background is clicked. Init stores the product, then picks the tip badge text and color and the
 * description by the product's Tag and Type. OnItemClick reads the same stored product and either
 * calls VIPManager.Inst.PayForProduct or, for a card that cannot be bought right now, asks the
 * Panel_VIP panel to show a message. Init must run before a click, because the click handler reads
 * fields of the stored item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListItem_VIPItem : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private RechargeItem mItem;
    private string msg;

    public RechargeItem Info { get { return mItem; } }

    void Awake()
    {
        InitWidget();
    }

    /// <summary>
    /// The null check means the name lookups and click wiring happen only once, whether Init or
    /// Awake reaches this first.
    /// </summary>
    private void InitWidget()
    {
        if (mLabels != null) return;
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(transform.FindChild("bg").gameObject).onClick = OnItemClick;
    }

    #region Events

    void OnItemClick(GameObject obj)
    {
        // Only Tag 0 and Tag 1 react to a click; any other Tag, or a Tag 0 item with a Type other
        // than 5005, 5001 or 5010, does nothing.
        if (mItem.Tag == 0)
        {
            if (mItem.Type == 5005)
            {
                // A zero counter lets the purchase go ahead; any other value shows the message
                // panel for this item instead.
                if (PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq] == 0)
                {
                    VIPManager.Inst.PayForProduct(mItem.Type.ToString(), mItem.Name, mItem.Cost, PLAYER.PayServerID.ToString(),
                        PLAYER.Currrencise[CurrenciesType.Diamond], string.Empty, 0, 0, 1, "Diamond", 10);
                }
                else
                {
                    Panel_VIP Panel = UI.GetPanel<Panel_VIP>();
                    Panel.ShowMsgPanel(mItem);
                }
            }
            else if (mItem.Type == 5001)
            {
                if (PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq] == 0)
                {
                    VIPManager.Inst.PayForProduct(mItem.Type.ToString(), mItem.Name.ToString(), mItem.Cost, PLAYER.PayServerID.ToString(),
                        PLAYER.Currrencise[CurrenciesType.Diamond], string.Empty, 0, 0, 1, "Diamond", 10);
                }
                else
                {
                    Panel_VIP Panel = UI.GetPanel<Panel_VIP>();
                    Panel.ShowMsgPanel(mItem);
                }
            }
            else if (mItem.Type == 5010)
            {
                // The cast throws if the "Permanent" gift is not a GiftPack7, and index 2 must
                // exist in both giftList and stateList.
                GiftPack7 gift =  (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
                gift.GetReward(gift.giftList[2].ID);
                // GetReward runs before this check, so the state read here is the one after that
                // call; a zero state buys the product, any other shows the message panel.
                if (gift.stateList[2] == 0)
                {
                    VIPManager.Inst.PayForProduct(mItem.Type.ToString(), mItem.Name.ToString(), mItem.Cost, PLAYER.PayServerID.ToString(),
                                        PLAYER.Currrencise[CurrenciesType.Diamond], string.Empty, 0, 0, 1, "Diamond", 10);
                }
                else
                {
                    Panel_VIP Panel = UI.GetPanel<Panel_VIP>();
                    Panel.ShowMsgPanel(mItem);
                }
            }
           
        }
        else if (mItem.Tag == 1)
        {
            // Tag 1 items skip every counter check and always go straight to payment.
            VIPManager.Inst.PayForProduct(mItem.Type.ToString(), mItem.Name.ToString(), mItem.Cost, PLAYER.PayServerID.ToString(),
                       PLAYER.Currrencise[CurrenciesType.Diamond], string.Empty, 0, 0, 1, "Diamond", 10);
        }
    }
    #endregion

    public void Init(RechargeItem item)
    {
        // The item is stored before InitWidget so that a click arriving afterwards sees it.
        mItem = item;
        InitWidget();
        if (item.Tag == 0)
        {
            if (item.Type == 5005)
            {
                mLabels["Tip"].text = TEXT.LABEL("GreateValue");
                mSprites["Tip"].spriteName = "tab_blue";
                // Dec is a format string whose {0} receives the per-day diamond amount for this
                // card type.
                mLabels["Desc"].text = string.Format(mItem.Dec, VIPManager.Inst.MonthCardDiamondPerDay);
            } else if (item.Type == 5001)
            {
                mLabels["Tip"].text = TEXT.LABEL("GreateValue");
                mSprites["Tip"].spriteName = "tab_blue";
                mLabels["Desc"].text = string.Format(mItem.Dec, VIPManager.Inst.WeekCardDiamondPerDay);
            }
            else if (item.Type == 5010)
            {
                mLabels["Tip"].text = TEXT.LABEL("GreateValue");
                mSprites["Tip"].spriteName = "tab_blue";
                mLabels["Desc"].text = string.Format(mItem.Dec, VIPManager.Inst.PermanentCardDiamondPerDay);
            }
           
        }
        else if (item.Tag == 1)
        {
            mLabels["Tip"].text = string.Format(TEXT.LABEL("LimitValue"), item.RestTime);
            mSprites["Tip"].spriteName = "tab_red";
            msg = mItem.Type + "  " + mItem.Charged + "  " + mItem.Ext + "  " + mItem.LimitExt;
            // A charged item hides the badge and fills the description with Ext; an uncharged one
            // shows the badge and uses LimitExt.
            if (mItem.Charged)
            {
                mSprites["Tip"].gameObject.SetActive(false);
                mLabels["Desc"].text = string.Format(mItem.Dec, mItem.Ext);
            }
            else
            {
                mSprites["Tip"].gameObject.SetActive(true);
                mLabels["Desc"].text = string.Format(mItem.Dec, mItem.LimitExt);
            }
        }
        else if (item.Tag == 2)
        {
            mLabels["Tip"].text = TEXT.LABEL("RecommandValue");
            mSprites["Tip"].spriteName = "tab_green";
            mLabels["Desc"].text = string.Format(mItem.Dec, mItem.Ext);
        }
        // These three fields are filled for every Tag, including ones with no branch above.
        mLabels["Diamond"].text = string.Format(TEXT.LABEL("DiamondValue"), mItem.Diamond);
        mLabels["Cost"].text = string.Format(TEXT.LABEL("MoneyValue"), mItem.Cost);
        mSprites["Icon"].spriteName = mItem.Icon;
    }

}
