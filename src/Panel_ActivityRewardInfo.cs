/*
 * Shows details for one card item (name, reward count, description and icon), set through Init
 * before opening; a click on the mask hides it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class Panel_ActivityRewardInfo : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    Share.CardInfo cardInfo;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ActivityRewardInfo>(this);

        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseClick;
    }
    protected override void OnOpen()
    {
        mLabels["Name"].text = cardInfo.Name;
        // The count text joins the "Reward" label, pileNum and the "Num" label with no spaces
        // between them.
        mLabels["Num"].text = TEXT.LABEL("Reward") + cardInfo.pileNum + TEXT.LABEL("Num");
        mLabels["Description"].text = cardInfo.ItemDescription;
        UI.UpdateItemIconSprite(mSprites["Icon"], cardInfo.AtlasName, cardInfo.IconName);

        // Only Type 2 with ItemType 3 gets the item_border1 frame; every other item gets
        // item_border0.
        if(cardInfo.Type == 2 && cardInfo.ItemType == 3)
        {
            mSprites["Border"].spriteName = "item_border1";
        }
        else
        {
            mSprites["Border"].spriteName = "item_border0";
        }
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
    public void Init(Share.CardInfo cardInfo)
    {
        this.cardInfo = cardInfo;
    }

    protected override void OnSetDepth()
    {
        // Adds -400 to the current Z instead of setting it, so the offset builds up each time this
        // runs.
        transform.localPosition += Vector3.forward * -400;
    }
}
