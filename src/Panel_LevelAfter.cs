// The notice after a monster card levelled up (its
// name, star and the exp it had before).
using UnityEngine;

public class Panel_LevelAfter : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_LevelAfter>(this);
        UIEventListener.Get(transform.FindChild("Sprite_Mask").gameObject).onClick += go => SetVisible(false);
    }

    public void Init(IMonsterCard_ItemInfo card, int expBefore)
    {
        var labels = UI.GetUIElement<UILabel>(transform);
        labels["Name"].text = card.Name;
        labels["Star"].text = card.Star.ToString();
        labels["Exp"].text = expBefore + " -> " + card.Exp;
        UI.UpdateItemIconSprite(transform.FindChild("Sprite_Icon").GetComponent<UISprite>(), card.AtlasName, card.IconName);
    }
}
