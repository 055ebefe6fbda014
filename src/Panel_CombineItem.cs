/*
 * Asks for a count: init stores the upper bound and the callback and resets the count to 1, the
 * minus, plus and max buttons all go through SetCount, and OK closes the panel before handing the
 * count on.
 */
using System;
using UnityEngine;

/// <summary>Asks how many exchanges to make, from 1 up to the most the materials allow.</summary>
public class Panel_CombineItem : IPanel
{
    private int max;
    private int count;
    private Action<int> callback;
    private UILabel countLabel;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CombineItem>(this);
        countLabel = transform.Find("Label_Count").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Minus").gameObject).onClick = go => SetCount(count - 1);
        UIEventListener.Get(transform.Find("Sprite_Plus").gameObject).onClick = go => SetCount(count + 1);
        UIEventListener.Get(transform.Find("Sprite_Max").gameObject).onClick = go => SetCount(max);
        UIEventListener.Get(transform.Find("Sprite_OK").gameObject).onClick = OnOkClick;
        UIEventListener.Get(transform.Find("Sprite_Cancel").gameObject).onClick = go => SetVisible(false);
    }

    public void init(int max, Action<int> callback)
    {
        this.max = max;
        this.callback = callback;
        SetCount(1);
    }

    private void SetCount(int value)
    {
        // Clamped to 1..max, never below 1: with max 5, plus at 5 stays 5; with max 0 the count is
        // 1 and the label reads "1/0".
        count = Mathf.Clamp(value, 1, Mathf.Max(1, max));
        countLabel.text = count + "/" + max;
    }

    private void OnOkClick(GameObject go)
    {
        SetVisible(false);
        // With max 0 OK only closes.
        if (max > 0 && callback != null)
            callback(count);
    }
}
