/*
 * Holds an energy-point icon found in Awake; Bind sets its sprite to btn_sort_bg.
 */
using UnityEngine;

public class ListItem_EnergyPoint : MonoBehaviour
{
    private UISprite m_sprite_icon;

    void Awake()
    {
        m_sprite_icon = transform.FindChild("Sprite_ep").GetComponent<UISprite>();
    }

    /// <summary>
    /// 绑定信息。
    /// </summary>
    public void Bind()
    {
        m_sprite_icon.spriteName = "btn_sort_bg";
    }
}
