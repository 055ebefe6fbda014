using Share;
using UnityEngine;

/// <summary>A gem in the bag that fits the equipment; click inlays it in the first free slot.</summary>
public class ListItem_JewelDetail : MonoBehaviour
{
    private CardInfo equip;
    private CardInfo jewel;

    public void Init(CardInfo equip, CardInfo jewel)
    {
        this.equip = equip;
        this.jewel = jewel;
        UI.UpdateItemIconSprite(transform.Find("Sprite_Icon").GetComponent<UISprite>(), jewel.AtlasName, jewel.IconName);
        transform.Find("Label_Prop").GetComponent<UILabel>().text = jewel.JewelPropAddition;
        transform.Find("Label_Count").GetComponent<UILabel>().text = "x" + jewel.pileNum;
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        // Empty slots are 0 in the equipment's mosaic lists (-1 is a VIP slot not bought).
        if (equip.Msg == null || equip.Msg.Strengthen == null)
            return;
        int slot = equip.Msg.Strengthen.Mosaics.IndexOf(0);
        bool isVip = false;
        if (slot < 0)
        {
            slot = equip.Msg.Strengthen.VipMosaics.IndexOf(0);
            isVip = true;
        }
        if (slot < 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("JewelSlotFull"));
            return;
        }
        UI.Wait();
        equip.Assembly(jewel, isVip, slot, null);
    }
}
