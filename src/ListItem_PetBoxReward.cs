using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One draw of the pet treasure: the pet or card got, shown face down until its reveal, then its
/// name and count (setLabel).
/// </summary>
public class ListItem_PetBoxReward : MonoBehaviour
{
    public PetBoxReward rewardInfo;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(PetBoxReward rewardInfo)
    {
        this.rewardInfo = rewardInfo;
        gameObject.SetActive(true);
        // The next draw fills the hidden result panel before it shows again: its widgets are those found while it showed.
        if (mSprites == null || mSprites.Count == 0)
        {
            mLabels = UI.GetUIElement<UILabel>(transform);
            mSprites = UI.GetUIElement<UISprite>(transform);
        }
        UI.UpdateItemIconSprite(mSprites["Icon"], rewardInfo.AtlasName, rewardInfo.IconName);
        mSprites["Border"].spriteName = rewardInfo.BorderName;
        mSprites["Piece"].enabled = rewardInfo.IsPiece;
        mLabels["Name"].text = string.Empty;
        mLabels["Count"].text = string.Empty;
    }

    public void setLabel()
    {
        mLabels["Name"].text = rewardInfo.ItemName;
        mLabels["Count"].text = rewardInfo.CurrentCount > 1 ? "x" + rewardInfo.CurrentCount : string.Empty;
    }

    public void playEff()
    {
        GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuchongxing_Bomb", transform, true);
        Destroy(eff, 1f);
    }
}
