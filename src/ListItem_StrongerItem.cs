/*
 * One selectable tab in the Stronger category list. Init shows a StrongerInfo title and stores a
 * callback, and a click on the Bg sprite passes the item's Index to that callback. The owner then
 * drives the highlight through SetSelect and the red-dot marker through SetRedEvent.
 */
using System;
using System.Collections.Generic;
using Util;
using UnityEngine;

public class ListItem_StrongerItem : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Action<int> OnSelect;

    public StrongerInfo Info;
    /// <summary>
    /// Stays -1 until Init copies info.Index.
    /// </summary>
    public int Index = -1;


    void Awake()
    {
        InitWidget();
    }
    
    void InitWidget()
    {
        // The guard stops the widget lookup and click hookup from running twice.
        if (null != mLabels)
            return;
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = this.OnItemClick;
    }
    
    void OnItemClick(GameObject obj)
    {
        if (OnSelect != null)
            OnSelect(Index);
    }

    public void Init(StrongerInfo info,  Action<int> select)
    {
        Info = info;
        Index = info.Index;
        mLabels["Title"].text = info.NameCN;


        OnSelect = select;

        // Init always starts unselected; the owner highlights a tab afterwards with SetSelect.
        mSprites["Select"].enabled = false;
        mSprites["arrow"].enabled = false;
    }

    public void SetSelect(bool enable)
    {
        mSprites["Select"].enabled = enable;
        mSprites["arrow"].enabled = enable;
    }

    public void SetRedEvent(bool enable)
    {
        mSprites["Event"].enabled = enable;
    }
}
