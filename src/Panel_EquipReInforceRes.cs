/*
 * Shows the outcome of a reinforcement side by side, once OriginItemID and NewItemID are set.
 * Invalidate runs three steps in this order, because each later step reads rows the first one
 * loads. UpdateData fetches both "Card" rows and the origin's "CardReinforce" row. UpdateIcons
 * draws both icons and names. UpdateProp fills three rows: each addpropNameN gives a "NatureORM"
 * ID, and that row supplies the label from NameCN. The same row's Name serves as the column key
 * for reading the old value from the origin card and the new value from the new card. Mask or Btn
 * clicks hide the panel.
 */
using System.Collections;using System.Collections.Generic;using System;using Util;using UnityEngine;public class Panel_EquipReInforceRes : IPanel {
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    DataProperty.Data mOriginItemData;
    DataProperty.Data mNewItemData;
    DataProperty.Data mReInforceData;
    
    public int OriginItemID;
    public int NewItemID;

    protected override void OnAwake() {
        UI.AddPanel<Panel_EquipReInforceRes>(this);
        
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Mask"].gameObject).onClick += OnClickClose;
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick += OnClickClose;
    }

    protected override void OnOpen() {
        Invalidate();
    }

    void OnClickClose(GameObject go) {
        SetVisible(false, false);
    }

    protected override void OnInvalidate () {
        UpdateData();
        UpdateIcons();
        UpdateProp();
    }

    void UpdateData() {
        mOriginItemData = DataProperty.DataListManager.inst.GetData("Card", OriginItemID);
        mNewItemData = DataProperty.DataListManager.inst.GetData("Card", NewItemID);
        mReInforceData = DataProperty.DataListManager.inst.GetData("CardReinforce", OriginItemID);
    }

    void UpdateIcons() {
        UI.UpdateItemIconSprite(mSprites["Obj1"], mOriginItemData.GetString("AtlasName"), mOriginItemData.GetString("icon"));
        UI.UpdateItemIconSprite(mSprites["Obj2"], mNewItemData.GetString("AtlasName"), mNewItemData.GetString("icon"));
        mLabels["ObjName1"].text = mOriginItemData.GetString("ItemName");
        mLabels["ObjName2"].text = mNewItemData.GetString("ItemName");
    }

    void UpdateProp () {
        UpdatePropInfo(mLabels["Property1"], mLabels["numLeft1"], mLabels["numRight1"], mReInforceData.GetInt("addpropName1"));
        UpdatePropInfo(mLabels["Property2"], mLabels["numLeft2"], mLabels["numRight2"], mReInforceData.GetInt("addpropName2"));
        UpdatePropInfo(mLabels["Property3"], mLabels["numLeft3"], mLabels["numRight3"], mReInforceData.GetInt("addpropName3"));
    }

    void UpdatePropInfo(UILabel prop, UILabel left, UILabel right, int natureID) {
        var data = DataProperty.DataListManager.inst.GetData("NatureORM", natureID);

        prop.text = data.GetString("NameCN");
        left.text = mOriginItemData.GetInt(data.Name).ToString();
        right.text = mNewItemData.GetInt(data.Name).ToString();
    }
}
