/*
 * Shows the before-and-after icons for an item reinforcement. A caller sets OriginItemID and
 * NewItemID first. Opening or invalidating the panel then runs UpdateData, which loads both "Card"
 * rows plus the "CardReinforce" row keyed by the origin ID. UpdateIcons follows, drawing each
 * item's atlas icon into the Obj1 and Obj2 sprites, so it depends on the rows UpdateData just
 * fetched. Clicking the Mask or the Btn sprite hides the panel.
 */
using System.Collections;using System.Collections.Generic;using System;using Util;using UnityEngine;public class Panel_EquipReInforcePreview : IPanel {
  private Dictionary<string, UILabel> mLabels;
  private Dictionary<string, UISprite> mSprites;

  DataProperty.Data mOriginItemData;
  DataProperty.Data mNewItemData;
  DataProperty.Data mReInforceData;

  public int OriginItemID;
  public int NewItemID;

  protected override void OnAwake() {
    UI.AddPanel<Panel_EquipReInforcePreview>(this);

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

  protected override void OnInvalidate() {
    UpdateData();
    UpdateIcons();
  }

  void UpdateData() {
    mOriginItemData = DataProperty.DataListManager.inst.GetData("Card", OriginItemID);
    mNewItemData = DataProperty.DataListManager.inst.GetData("Card", NewItemID);
    mReInforceData = DataProperty.DataListManager.inst.GetData("CardReinforce", OriginItemID);
  }

  void UpdateIcons() {
    UI.UpdateItemIconSprite(mSprites["Obj1"], mOriginItemData.GetString("AtlasName"), mOriginItemData.GetString("icon"));
    UI.UpdateItemIconSprite(mSprites["Obj2"], mNewItemData.GetString("AtlasName"), mNewItemData.GetString("icon"));
  }
}
