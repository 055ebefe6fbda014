// The project's ListItem_StrongerEquip (missing from the tree): one equipment slot in Panel_StrongerEquip,
// with an arrow where the piece is still below the condition's next threshold.
using System.Collections.Generic;
using UnityEngine;
using Share;

public class ListItem_StrongerEquip : MonoBehaviour
{
    protected Dictionary<string, UILabel> mLabels;
    protected Dictionary<string, UISprite> mSprites;

    CardInfo mCard;
    StrongerItemInfo mInfo;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void Init(CardInfo card, StrongerItemInfo info, int index)
    {
        // Awake does not run on an inactive object, so Init calls it itself when the lookups are
        // missing.
        if (mLabels == null)
            Awake();
        mCard = card;
        mInfo = info;
        // An empty slot hides the icon and the arrow and clears the tip.
        if (mCard == null)
        {
            mSprites["Icon"].enabled = false;
            mLabels["Tip"].text = string.Empty;
            mSprites["Arrow"].enabled = false;
            return;
        }
        mSprites["Icon"].enabled = true;
        UI.UpdateItemIconSprite(mSprites["Icon"], mCard.AtlasName, mCard.IconName);
        // The value compared depends on the condition name: refine level, star or jewelMaxLevel;
        // any other name gives 0.
        int value = mInfo.Name == "EquipRefine" ? mCard.RefineLevel : mInfo.Name == "EquipStar" ? mCard.Star : mInfo.Name == "EquipJewel" ? mCard.jewelMaxLevel : 0;
        mLabels["Tip"].text = "+" + value;
        int need = mInfo.Status == StrongerItemInfo.State.MinPass ? mInfo.Perfect : mInfo.Min;
        // The arrow shows below the current target until PerfectPass. At MinPass the target is
        // Perfect, otherwise Min. Example: Min 5, not passed, refine 3 shows the arrow.
        mSprites["Arrow"].enabled = mInfo.Status != StrongerItemInfo.State.PerfectPass && value < need;
    }
}
