using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A monster card face: icon, name, star and level. mode 0 is the bag and handbook, 1 an equip
/// slot, 2 the read-only set of Panel_Agreement; a handbook card not held is greyed.
/// </summary>
public class ListItem_OgreCard : MonoBehaviour
{
    public IMonsterCard_ItemInfo mOgreCard;
    public int mode;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(IMonsterCard_ItemInfo card, int mode = 0)
    {
        mOgreCard = card;
        this.mode = mode;
        mLabels = UI.GetUIElement<UILabel>(transform, true);
        mSprites = UI.GetUIElement<UISprite>(transform, true);
        gameObject.SetActive(card != null);
        if (card == null)
            return;
        UI.UpdateItemIconSprite(mSprites["Icon"], card.AtlasName, card.IconName);
        mSprites["Border"].color = COLOR_CARD.GetQualityColor(card.MyQuality);
        mSprites["Icon"].color = card.Uid == 0 && mode == 0 && MonsterCardControl.GetTotalCnt(card.ID) == 0 ? Color.gray : Color.white;
        mLabels["Name"].text = card.Name;
        mLabels["Star"].text = card.Star.ToString();
        mLabels["Exp"].text = card.Exp.ToString();
        mSprites["Upgrade"].enabled = mode == 0 && card.NeedUpgrade;
    }

    /// <summary>Raises (or with a negative value lowers back) every widget of the card.</summary>
    public void AddDepth(int depth)
    {
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>())
            widget.depth += depth;
    }

    public void playEffAnim()
    {
        GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuchongxing_Bomb", transform, true);
        Destroy(eff, 1f);
    }
}
