/*
 * Shows one chat emoticon in a list, with Bind keeping the data row and copying its "SpriteName"
 * field into the child sprite.
 */
using UnityEngine;
using DataProperty;

public class ListItem_ChatEmoticon : MonoBehaviour
{

    private UISprite m_sprite_icon;

    private DataProperty.Data m_emoticon_info;

	// Use this for initialization
	void Awake () 
    {
        m_sprite_icon = transform.GetComponentInChildren<UISprite>();
	}

    public void Bind(DataProperty.Data emoticon_info)
    {
        m_emoticon_info = emoticon_info;

        // A null row is still stored, but the sprite keeps whatever name it had before.
        if (emoticon_info != null)
        {
            m_sprite_icon.spriteName = emoticon_info.GetString("SpriteName");
        }
    }

}
