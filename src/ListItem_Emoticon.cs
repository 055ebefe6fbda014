/*
 * List entry for one emoticon. Bind stores the data row and sets the icon from its SpriteName. A
 * click sends that row's ID to the server and resets Panel_PlayerInfoSimple's time limit.
 */
using DataProperty;
using UnityEngine;

public class ListItem_Emoticon : MonoBehaviour
{
    private UISprite m_sprite_icon;

    private DataProperty.Data m_emoticon_info;

    void Awake()
    {
        m_sprite_icon = transform.GetComponentInChildren<UISprite>();
    }

    public void Bind(DataProperty.Data emoticon_info)
    {
        m_emoticon_info = emoticon_info;

        if (emoticon_info != null)
        {
            m_sprite_icon.spriteName = emoticon_info.GetString("SpriteName");
        }
    }

    /// <summary>
    /// Reached through NGUI's OnClick message rather than a call in this class. Does nothing when
    /// there is no current actor.
    /// </summary>
    private void OnClick()
    {
        if (PLAYER.CurrentActor != null)
        {
            int emoticon_id = m_emoticon_info.ID;
            NET.GAME_REQ.Emoticon(emoticon_id);

            UI.GetPanel<Panel_PlayerInfoSimple>().action.ResetPanelLimitTime();//刷新时间
        }
    }
}
