/*
 * Displays one announcement row. Init sets the icon sprite, named after the data's Type number,
 * and the title label. When the row's toggle turns on, the content of its AnnounceInfo is pushed
 * to the owning panel.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class ListItem_Announcement : MonoBehaviour
{
    Data mData;
    Panel_Announcement myPanel;
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    public AnnounceInfo mInfo;

    public void Init(Data data, Panel_Announcement panel, AnnounceInfo info)
    {
        mData = data;
        mSprites["Icon"].spriteName = mData.GetInt("Type").ToString();
        mLabels["Name"].text = mData.GetString("Title");
        myPanel = panel;
        mInfo = info;
    }

    public void OnTogValueChanged()
    {
        if (UIToggle.current.value)
        {
            myPanel.ChangeContent(mInfo.content);
        }
    }

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
    }
}
