using UnityEngine;
using System.Collections.Generic;
using Share;

/// <summary>
/// A mount of the mount list: icon, name in its quality colour, held or locked, ridden mark.
/// </summary>
public class ListItem_MountNew : MonoBehaviour
{
    public PetInfo petInfo;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(IPetInfo info)
    {
        petInfo = info as PetInfo;
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        Refresh();
    }

    public void Refresh()
    {
        if (petInfo == null)
            return;
        UI.UpdateItemIconSprite(mSprites["Icon"], petInfo.AtlasName, petInfo.IconName);
        mLabels["Name"].text = petInfo.Name;
        mLabels["Name"].color = petInfo.QualityColor;
        mSprites["Lock"].enabled = !petInfo.IsHave;
        mSprites["Ride"].enabled = petInfo.IsEquip == 1;
    }
}
