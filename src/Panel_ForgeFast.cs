/*
 * Shows a quick forge prompt for the first card in a list: its icon, quality border and coloured
 * name. The button opens Panel_EquipForge with the whole list and then closes this prompt. Closing
 * clears PLAYER.matForgeList.
 */
using System.Collections.Generic;
using UnityEngine;
using DataProperty;

public class Panel_ForgeFast : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Share.CardInfo card;
    private List<Share.CardInfo> list = null;
    private Vector3 openPos = new Vector3(275f, -23f, 0);
    /// <summary>
    /// Reads list[0] and the dictionaries filled in OnAwake, so the list must be non-empty and
    /// OnAwake must already have run. The Craft button handler is assigned here, not in OnAwake.
    /// </summary>
    public void Init(List<Share.CardInfo> list)
    {
        card = list[0];
        this.list = list;
        UI.UpdateItemIconSprite(mSprites["Icon"], card.AtlasName, card.IconName);
        UpdateBorder();
        mLabels["EquipName"].text = card.Name;
        mLabels["EquipName"].color = COLOR_CARD.GetQualityColor(card.Quality);
        // Names over 6 characters are cut to the first 6 and end with "..".
        if (card.Name.Length > 6)
        {
            mLabels["EquipName"].text = card.Name.Substring(0, 6) + "..";
        }
        mLabels["Equip"].text = "Craft";
        UIEventListener.Get(mSprites["Equip"].gameObject).onClick = OnForgeClick;
        // Shrinks the background and moves the close button up for this compact layout.
        mSprites["Bg"].height = 205;
        Vector3 v = mSprites["Close"].transform.localPosition;
        v.y = -11;
        mSprites["Close"].transform.localPosition = v;
        mLabels["Time"].enabled = false;

    }
    private void OnForgeClick(GameObject go)
    {
        Panel_EquipForge forge = UI.GetPanel<Panel_EquipForge>();
        forge.SetVisible(true);
        forge.Init(list);
        // Closing through OnCloseClick also clears PLAYER.matForgeList after the list has been
        // passed to the forge panel.
        OnCloseClick(null);
    }
    private void UpdateBorder()
    {
        if (card == null)
        {
            mSprites["Border"].spriteName = "white";
        }
        else
        {
            PLAYER.UpdateItemEdge(mSprites["Border"], card);
        }
    }
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ForgeFast>(this);
        mLabels = UI.GetUIElement<UILabel>(base.transform);
        mSprites = UI.GetUIElement<UISprite>(base.transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
    }

    protected override void OnOpen()
    {
        // The panel is always placed at openPos when opened.
        base.transform.localPosition = openPos;
        Invalidate();
    }

    void OnCloseClick(GameObject go)
    {
        PLAYER.matForgeList.Clear();
        SetVisible(false);
    }
}
