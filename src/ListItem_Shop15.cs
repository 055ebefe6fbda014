/*
 * Fills a promotion shop slot from an IGoods entry, showing two prices, a remaining-time flag and
 * an event marker, or an empty placeholder for null. Awake collects child widgets into name-keyed
 * dictionaries that Init and CheckRed index directly. Init sets the name, quality color and icons,
 * and computes the second price through GetNeedCost when the goods have a purchase limit. It then
 * calls CheckRed last. A click routes by ConditionID to the pet gift pack panel, the gift pack
 * panel or the shop's goods detail.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using DataProperty;

public class ListItem_Shop15 : MonoBehaviour {
    private IGoods myGoods;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private Color stateColor1 = new Color(54 / 255f, 54 / 255f, 54 / 255f, 1);
    private Color textColor1 = new Color(102 / 255f, 97 / 255f, 92 / 255f, 1);

    /// <summary>
    /// Walks the ratio string as count:ratio pairs separated by '|' and uses the first tier whose
    /// count exceeds the purchases made so far. For example, ratio "3:1|6:1.5" with limit 10, 6
    /// left and base 100 gives 4 bought. The check 4 &lt; 3 fails and 4 &lt; 6 holds, so the cost
    /// is (int)(100 * 1.5) = 150. A null or empty string returns the base price. When no tier
    /// matches, the result is 0, and a malformed pair makes Parse or the index throw.
    /// </summary>
    private int GetNeedCost(int restBuyCnt, int maxBuyCnt, string ratioStr, int basePrice) {
        int needCost = 0;
        if (string.IsNullOrEmpty(ratioStr)) {
            needCost = basePrice;
        }
        else {
            var d = ratioStr.Split('|');
            var buyCnt = maxBuyCnt - restBuyCnt;
            for (int i = 0; i < d.Length; i++) {
                var dn = d[i];
                var subd = dn.Split(':');
                int cnt = int.Parse(subd[0]);
                float ratio = float.Parse(subd[1]);
                if (buyCnt < cnt) {
                    // The cast truncates toward zero, so 99 * 1.5 = 148.5 gives 148.
                    needCost = (int)(basePrice * ratio);
                    break;
                }
            }
        }
        return needCost;
    }

    void CheckRed() {
        if (myGoods == null) {
            return;
        }

        // Only condition types 1 and 2 get the marker, and only while the synced time is before
        // EndTime; Init hides it beforehand, so an expired entry shows nothing.
        if (myGoods.ConditionID == 1 || myGoods.ConditionID == 2) {
            var now = Singleton<RefreshTimer>.inst.GetSyncTime();
            if (now < myGoods.EndTime) {
                mSprites["Event"].enabled = true;
            }
        }
    }

    public void Init(IGoods myGoods = null) {
        this.myGoods = myGoods;
        mSprites["Event"].enabled = false;
        if (myGoods != null) {
            //  text
            mLabels["Name"].text = myGoods.Name + (myGoods.Num <= 1 ? string.Empty : "[5FDF34]x" + myGoods.Num.ToString() + "[-]");
            var qcolor = Color.red;
            // check type
            if (myGoods.GetType() == typeof(Share.CardInfo)) {
                qcolor = COLOR_CARD.GetQualityColor(((Share.CardInfo)myGoods).Quality, ((Share.CardInfo)myGoods).IsJewel);
                mLabels["Name"].text = ((Share.CardInfo)myGoods).CNName + (myGoods.Num <= 1 ? string.Empty : "[5FDF34]x" + myGoods.Num.ToString() + "[-]");
            }
            else if (myGoods.GetType() == typeof(PetInfoNew)) {
                var Data = ((PetInfoNew)myGoods);
                qcolor = Data.QualityColor;
                // Pet packs get a fixed suffix after the pet name, a larger icon and no edge
                // sprite.
                mLabels["Name"].text = Data.Name_CN + "降临包" + (myGoods.Num <= 1 ? string.Empty : "[5FDF34]x" + myGoods.Num.ToString() + "[-]");
                mSprites["Icon"].SetDimensions(110, 110);
                mSprites["IconBorder"].SetDimensions(105, 105);
                mSprites["Edge"].enabled = false;
            }
            mLabels["Name"].color = qcolor;
            mSprites["Price1"].alpha = mSprites["Price2"].alpha = 1;
            mLabels["Price1"].text = myGoods.Price1.ToString();
            // With Limit 0 or less, Price2 is shown unchanged; otherwise LimitCnt and Limit go to
            // GetNeedCost as the remaining and maximum counts.
            if (myGoods.Limit <= 0) {
                mLabels["Price2"].text = myGoods.Price2.ToString();
            }
            else {
                mLabels["Price2"].text = GetNeedCost(myGoods.LimitCnt, myGoods.Limit, myGoods.Ratio, myGoods.Price2).ToString();
            }
            mLabels["Price1"].color = COLOR.LightRedColor;
            mLabels["Price2"].color = COLOR.LightGreenColor;
            UI.UpdateItemIconSprite(mSprites["Coin1"], "CoinAtlas", myGoods.CurrentCurrenciesType.ToString());
            UI.UpdateItemIconSprite(mSprites["Coin2"], "CoinAtlas", myGoods.CurrentCurrenciesType.ToString());

            UI.UpdateItemIconSprite(mSprites["Icon"], myGoods.AtlasName, myGoods.IconName);
            mSprites["IconBorder"].spriteName = myGoods.BorderName;

            if (myGoods.IsBuy && Panel_ShopSystem.curShop.RefreshType == 2) {
                mSprites["State"].alpha = 1;
                mSprites["Mask"].spriteName = "item_bg";
                mSprites["Mask"].color = stateColor1;
                mSprites["Mask"].alpha = .75f;
                mSprites["State"].spriteName = "isBuy";
                // button event
                UIEventListener.Get(mSprites["Bg"].gameObject).onClick = null;
            }
            else {
                mSprites["Mask"].alpha = mSprites["State"].alpha = 0;
                // button event
                UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnBtnClick;
            }

            // Days take priority: 2 days 5 hours shows the day text with 2, 0 days 5 hours shows
            // the hour text with 5, and anything under an hour hides the flag.
            if (myGoods.RestTime.Days > 0) {
                mSprites["Flag"].alpha = 1;
                mLabels["Flag"].text = string.Format(TEXT.LABEL("PromotionRestTime1"), myGoods.RestTime.Days);
            }
            else if (myGoods.RestTime.Days < 1 && myGoods.RestTime.Hours > 0) {
                mSprites["Flag"].alpha = 1;
                mLabels["Flag"].text = string.Format(TEXT.LABEL("PromotionRestTime2"), myGoods.RestTime.Hours);
            }
            else {
                mSprites["Flag"].alpha = 0;
            }
        }
        else {
            mLabels["Name"].alpha = 0;
            mSprites["Price1"].alpha = 0;
            mSprites["Price2"].alpha = 0;
            mSprites["State"].alpha = 1;
            mSprites["Mask"].spriteName = "item_bg1";
            mSprites["Mask"].color = Color.white;
            mSprites["Mask"].alpha = .75f;
            mSprites["State"].spriteName = "empty";
            var spData = mSprites["State"].atlas.GetSprite("empty");
            // button event
            UIEventListener.Get(mSprites["Bg"].gameObject).onClick = null;
            if (spData != null) {
                mSprites["State"].SetDimensions(spData.width, spData.height);
            }
        }
        CheckRed();
    }

    public void Onvalidate() {
        if (myGoods != null) {
            Init(myGoods);
            // Overrides the Price2 color that Init just set with one based on fullmoney.
            mLabels["Price2"].color = myGoods.fullmoney ? COLOR.BeigeColor : COLOR.PaleRedColor;
        }
    }

    private void OnBtnClick(GameObject go) {
        if (myGoods.ConditionID == 2) {
            Panel_GiftPackPet panel = UI.GetPanel<Panel_GiftPackPet>();
            panel.Init(myGoods);
            panel.SetVisible(true);
        }
        else if (myGoods.ConditionID == 1) {
            Panel_GiftPack panel = UI.GetPanel<Panel_GiftPack>();
            panel.Init(myGoods);
            panel.SetVisible(true);
        }
        else if (myGoods.ConditionID == 4 || myGoods.ConditionID == 5) {
            var d = DataListManager.inst.GetData("Shop_TriggerGift", myGoods.TypeId);
            if (d.GetString("IsPop") == "TRUE") {
                var panel = UI.GetPanel<Panel_GiftPack>();
                panel.Init(myGoods);
                panel.SetVisible(true);
            }
            else {
                var pane34 = UI.GetPanel<Panel_GiftPack>();
                pane34.Init(myGoods);
                pane34.SetVisible(true);
            }
        }
        else {
            var panel = UI.GetPanel<Panel_ShopSystem>();
            panel.ShowGoodsDetail(myGoods);
        }
    }

    void Awake() {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }
}
