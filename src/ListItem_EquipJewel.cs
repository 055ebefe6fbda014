using Share;
using UnityEngine;

/// <summary>
/// One gem slot of the equipment in the Inlay tab: an inlaid gem (click removes it), an empty
/// slot, a VIP slot still to be bought (click opens it), or a tip.
/// </summary>
public class ListItem_EquipJewel : MonoBehaviour
{
    private CardInfo equip;
    private CardInfo jewel;
    private int slot;
    private bool isVip;
    private bool buyHole;
    private UISprite icon;
    private UILabel tip;

    void Awake()
    {
        icon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
        tip = transform.Find("Label_Tip").GetComponent<UILabel>();
    }

    public void Init(CardInfo equip, CardInfo jewel, int slot, bool isVip, int index)
    {
        this.equip = equip;
        this.jewel = jewel;
        this.slot = slot;
        this.isVip = isVip;
        buyHole = false;
        tip.text = jewel != null ? jewel.JewelPropAddition : string.Empty;
        if (jewel != null)
            UI.UpdateItemIconSprite(icon, jewel.AtlasName, jewel.IconName);
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    public void SetTipText(string text)
    {
        tip.text = text;
    }

    public void SetBuyHoleTipText()
    {
        buyHole = true;
        tip.text = string.Format(TEXT.LABEL("JewelBuyHole"), equip.CostByHoleIdx(slot + 1));
    }

    private void OnClick(GameObject go)
    {
        if (equip == null || slot < 0)
            return;
        if (buyHole)
        {
            UI.Wait();
            equip.Punch(slot, null);
        }
        else if (jewel != null)
        {
            UI.Wait();
            equip.Disassembly(isVip, slot, null);
        }
    }
}
