/*
 * Shows an equipment card's tooltip: Init reads everything from the item's CardInfo and keeps it,
 * and each button hides the tooltip before acting on that card. Clicking the mask only closes it.
 */
using System.Collections.Generic;
using Share;
using UnityEngine;

/// <summary>
/// Tooltip of a piece of equipment: name, level, power and properties, with Equip, Take off and
/// Strengthen (the equipment operation panel).
/// </summary>
public class Panel_EquipDetail : IPanel
{
    private CardInfo card;
    private UILabel itemName;
    private UILabel level;
    private UILabel power;
    private UILabel props;
    private GameObject equipBtn;
    private GameObject takeOffBtn;
    private GameObject strengthenBtn;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_EquipDetail>(this);
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        level = transform.Find("Label_Level").GetComponent<UILabel>();
        power = transform.Find("Label_Power").GetComponent<UILabel>();
        props = transform.Find("Label_Props").GetComponent<UILabel>();
        equipBtn = transform.Find("Sprite_Equip").gameObject;
        takeOffBtn = transform.Find("Sprite_TakeOff").gameObject;
        strengthenBtn = transform.Find("Sprite_Strengthen").gameObject;
        UIEventListener.Get(equipBtn).onClick = OnEquipClick;
        UIEventListener.Get(takeOffBtn).onClick = OnTakeOffClick;
        UIEventListener.Get(strengthenBtn).onClick = OnStrengthenClick;
        UIEventListener.Get(transform.Find("Sprite_Mask").gameObject).onClick = go => SetVisible(false);
    }

    public void Init(ListItem_ItemNew item, Vector2 dir, bool showDetailBtns, bool showTakeOffButton)
    {
        card = item.CardInfo;
        itemName.text = card.CNName;
        level.text = "Lv" + card.levelLimit;
        // The level turns pale red while the player is below the card's levelLimit.
        level.color = PLAYER.CurrentActorInfo.level < card.levelLimit ? COLOR.PaleRedColor : Color.white;
        power.text = card.PowerScore.ToString();
        string text = string.Empty;
        // One line per base property: its name, " +", then its number.
        foreach (KeyValuePair<int, PropInfo> prop in card.BaseProp)
            text += prop.Value.CName + " +" + prop.Value.Num + "\n";
        props.text = text;
        // Equip shows for an unequipped card when either flag is set; Take off and Strengthen need
        // showDetailBtns and an equipped card. With only showTakeOffButton and an unequipped card,
        // only Equip shows.
        equipBtn.SetActive((showDetailBtns || showTakeOffButton) && !card.IsEquipped);
        takeOffBtn.SetActive(showDetailBtns && card.IsEquipped);
        strengthenBtn.SetActive(showDetailBtns && card.IsEquipped);
    }

    private void OnEquipClick(GameObject go)
    {
        SetVisible(false);
        card.Equip();
    }

    private void OnTakeOffClick(GameObject go)
    {
        SetVisible(false);
        card.Unequip();
    }

    private void OnStrengthenClick(GameObject go)
    {
        SetVisible(false);
        Panel_EquipOperation panel = UI.GetPanel<Panel_EquipOperation>();
        // The card's uid is passed before the operation panel becomes visible.
        panel.EnterFromEquipDetail(card.uid);
        panel.SetVisible(true);
    }
}
