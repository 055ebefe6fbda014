using Share;
using UnityEngine;

/// <summary>
/// The Refine tab of Panel_EquipOperation: the equipment's refine level and the Refine button.
/// The level may not pass the item's maximum nor the player's level, and the gold must suffice.
/// </summary>
public class ListItem_EquipRefine : MonoBehaviour
{
    private CardInfo card;
    private UILabel itemName;
    private UILabel level;

    void Awake()
    {
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        level = transform.Find("Label_Level").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Refine").gameObject).onClick = go => Refine(false);
        UIEventListener.Get(transform.Find("Sprite_RefineAll").gameObject).onClick = go => Refine(true);
    }

    public void Init(CardInfo card, bool isCheckCondition = false)
    {
        this.card = card;
        itemName.text = card.CNName;
        level.text = "+" + card.RefineLevel + "/" + card.MaxRefineLevel;
    }

    private void Refine(bool all)
    {
        if (card.RefineLevel >= card.MaxRefineLevel || card.RefineLevel >= PLAYER.CurrentActorInfo.level)
        {
            UI.FloatingBox(TEXT.MESSAGE("RefineMax"));
            return;
        }
        if (!PLAYER.CheckEquipRefineGold(card, DataProperty.DataListManager.inst.GetData("EquipRefine", card.RefineLevel)))
        {
            UI.FloatingBox(TEXT.MESSAGE("NotEnoughGold"));
            return;
        }
        UI.Wait();
        NET.GAME_REQ.Request_EquipRefine(card.uid, all);
    }
}
