using Share;
using UnityEngine;

/// <summary>
/// The Raise Star tab of Panel_EquipOperation: the equipment's stars and the Raise button, up to
/// the item's maximum and while the gold suffices.
/// </summary>
public class ListItem_EquipRaiseStar : MonoBehaviour
{
    private CardInfo card;
    private UILabel itemName;
    private UILabel star;

    void Awake()
    {
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        star = transform.Find("Label_Star").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_RaiseStar").gameObject).onClick = OnRaiseClick;
    }

    public void Init(CardInfo card, bool isCheckCondition = false)
    {
        this.card = card;
        itemName.text = card.CNName;
        star.text = card.Star + "/" + card.MaxRaiseStarLevel;
    }

    private void OnRaiseClick(GameObject go)
    {
        if (card.Star >= card.MaxRaiseStarLevel)
        {
            UI.FloatingBox(TEXT.MESSAGE("RaiseStarMax"));
            return;
        }
        if (!PLAYER.CheckEquipRaiseGold(card, DataProperty.DataListManager.inst.GetData("EquipRaiseStar", card.Star)))
        {
            UI.FloatingBox(TEXT.MESSAGE("NotEnoughGold"));
            return;
        }
        UI.Wait();
        NET.GAME_REQ.Request_EquipRaiseStar(card.uid);
    }
}
