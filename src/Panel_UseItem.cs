/*
 * Lets the player choose how many items of one stack to use, then sends the use and closes when it
 * succeeds. The caller sets Item, and optionally OnUseSuccess, before opening. OnOpen shows the
 * name and resets the count to 1. Every count button goes through SetCount, and the Use button
 * passes the count to Item.Use with OnUse as the reply handler.
 */
using System;
using Message.Server.Game.Protocol.ZC;
using Share;
using UnityEngine;

/// <summary>Uses several items of one stack: the count is chosen with -, + and Max.</summary>
public class Panel_UseItem : IPanel
{
    public CardInfo Item;
    /// <summary>
    /// Runs only after a SUCCESS reply.
    /// </summary>
    public Action OnUseSuccess;
    private int count = 1;
    private UILabel itemName;
    private UILabel countLabel;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_UseItem>(this);
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        countLabel = transform.Find("Label_Count").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Minus").gameObject).onClick = go => SetCount(count - 1);
        UIEventListener.Get(transform.Find("Sprite_Plus").gameObject).onClick = go => SetCount(count + 1);
        // Max jumps straight to the whole stack; SetCount still clamps the value.
        UIEventListener.Get(transform.Find("Sprite_Max").gameObject).onClick = go => SetCount(Item.pileNum);
        UIEventListener.Get(transform.Find("Sprite_Use").gameObject).onClick = OnUseClick;
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = go => SetVisible(false);
    }

    protected override void OnOpen()
    {
        itemName.text = Item.CNName;
        SetCount(1);
    }

    private void SetCount(int value)
    {
        // Keeps the count between 1 and the stack size. With pileNum 5, a value of 7 becomes 5 and
        // a value of 0 becomes 1. With pileNum 0 the upper bound is raised to 1, so the count
        // stays 1.
        count = Mathf.Clamp(value, 1, Mathf.Max(1, Item.pileNum));
        // The label shows the chosen count over the stack size, for example "3/5".
        countLabel.text = count + "/" + Item.pileNum;
    }

    private void OnUseClick(GameObject go)
    {
        Item.Use(count, OnUse);
    }

    private void OnUse(PKS_ZC_ITEM_USE msg)
    {
        if (msg.Result != PKS_ZC_ITEM_USE.RESULT.SUCCESS)
            return;
        SetVisible(false);
        if (OnUseSuccess != null)
            OnUseSuccess();
    }
}
