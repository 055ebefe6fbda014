/*
 * Fills a shop slot from an IGoods entry, or shows an empty placeholder for null, and opens the
 * shop panel's goods detail on click. Awake gathers child labels and sprites into name-keyed
 * dictionaries. Init then indexes them by keys such as Name, Price, Icon and Mask, so each key
 * must exist under the item. A bought entry in a shop whose RefreshType is 2 is shown covered and
 * loses its click handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_Shop : MonoBehaviour {
    private IGoods myGoods;
   
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    /// <summary>
    /// Tint for the sold overlay, with the dimmed text color used for the price on bought items.
    /// </summary>
    private Color stateColor1 = new Color(54 / 255f, 54 / 255f, 54 / 255f, 1);
    private Color textColor1 = new Color(102 / 255f, 97 / 255f, 92 / 255f, 1);

    public void Init(IGoods myGoods = null) {
        this.myGoods = myGoods;
        if (myGoods != null) {
            var qcolor = Color.white;

            // IDs above 40000000 are cast to PetInfoNew and all others to Share.CardInfo, so goods
            // of any other concrete type would throw InvalidCastException.
            if (myGoods.ID > 40000000) {
                // pet item
                var Data = ((PetInfoNew)myGoods);
                qcolor = Data.QualityColor;
                // A count above 1 is appended in NGUI color markup; for example, Num 3 gives the
                // name followed by a green x3.
                mLabels["Name"].text = Data.Name_CN + (myGoods.Num <= 1 ? string.Empty : "[5FDF34]x" + myGoods.Num.ToString() + "[-]");
                mSprites["Icon"].SetDimensions(110, 110);
                mSprites["IconBorder"].SetDimensions(105, 105);
                mSprites["Edge"].enabled = false;
            }
            else {
                //    card item
                qcolor = COLOR_CARD.GetQualityColor(((Share.CardInfo)myGoods).Quality, ((Share.CardInfo)myGoods).IsJewel);
                mLabels["Name"].text = myGoods.Name + (myGoods.Num <= 1 ? string.Empty : "[5FDF34]x" + myGoods.Num.ToString() + "[-]");
            }
            mLabels["Name"].color = qcolor;

            mLabels["Price"].text = myGoods.Price.ToString();
            mLabels["Price"].color = myGoods.fullmoney ? COLOR.BeigeColor : COLOR.PaleRedColor;
            UI.UpdateItemIconSprite(mSprites["Coin"], "CoinAtlas", myGoods.CurrentCurrenciesType.ToString());
            UI.UpdateItemIconSprite(mSprites["Icon"], myGoods.AtlasName, myGoods.IconName);
            mSprites["IconBorder"].spriteName = myGoods.BorderName;

            if (myGoods.IsBuy && Panel_ShopSystem.curShop.RefreshType == 2) {
                mLabels["Price"].color = textColor1;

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
        }
        else {
            mLabels["Name"].alpha = 0;
            mSprites["Price"].alpha = 0;
            mSprites["State"].alpha = 1;
            mSprites["Mask"].spriteName = "item_bg1";
            mSprites["Mask"].color = Color.white;
            mSprites["Mask"].alpha = .75f;
            mSprites["State"].spriteName = "empty";
            // The empty sprite is resized to its atlas size; if the atlas lacks it, the previous
            // dimensions remain.
            var spData = mSprites["State"].atlas.GetSprite("empty");
            // button event
            UIEventListener.Get(mSprites["Bg"].gameObject).onClick = null;
            if (spData != null) {
                mSprites["State"].SetDimensions(spData.width, spData.height);
            }
        }
    }

    public void Onvalidate() {
        // Re-runs Init with the stored goods, then sets the price color from fullmoney again; a
        // null entry is left untouched.
        if (myGoods != null) {
            Init(myGoods);
            mLabels["Price"].color = myGoods.fullmoney ? COLOR.BeigeColor : COLOR.PaleRedColor;
        }
    }

    private void OnBtnClick(GameObject go) {
        var panel = UI.GetPanel<Panel_ShopSystem>();
        panel.ShowGoodsDetail(myGoods);
    }

    void Awake() {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }
}
