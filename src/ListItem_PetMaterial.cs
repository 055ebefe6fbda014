using UnityEngine;
using Share;

/// <summary>
/// A material slot of the pet detail pages; a click on a card material opens where it drops.
/// </summary>
public class ListItem_PetMaterial : MonoBehaviour
{
    private CardInfo card;

    public void Init(CardInfo card)
    {
        this.card = card;
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (card == null)
            return;
        Panel_GetMaterialNew panel = UI.GetPanel<Panel_GetMaterialNew>();
        panel.Init(card.dropInfo);
        panel.SetVisible(true);
    }
}
