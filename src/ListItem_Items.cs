using Share;
using UnityEngine;

/// <summary>One item icon in a row of the old bag (Panel_Package): icon, border and count.</summary>
public class ListItem_Items : MonoBehaviour
{
    public void Init(CardInfo card)
    {
        UI.UpdateItemIconSprite(transform.Find("Sprite_Icon").GetComponent<UISprite>(), card.AtlasName, card.IconName);
        transform.Find("Sprite_Border").GetComponent<UISprite>().spriteName = card.BorderName;
        transform.Find("Label_Count").GetComponent<UILabel>().text = card.pileNum > 1 ? card.pileNum.ToString() : string.Empty;
    }
}
