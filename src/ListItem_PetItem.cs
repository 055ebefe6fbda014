using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pet icon in a row (treasure preview, refine materials); state 1 marks it as chosen.
/// </summary>
public class ListItem_PetItem : MonoBehaviour
{
    public PetInfoNew petInfo;
    public UISprite Icon;
    private Dictionary<string, UISprite> mSprites;

    public void Init(PetInfoNew petInfo, int state)
    {
        this.petInfo = petInfo;
        mSprites = UI.GetUIElement<UISprite>(transform);
        Icon = mSprites["Icon"];
        UI.UpdateItemIconSprite(Icon, petInfo.AtlasName, petInfo.IconName);
        mSprites["Border"].spriteName = petInfo.QualityBorder;
        mSprites["Select"].enabled = state == 1;
    }

    public void DisableCollider()
    {
        if (collider != null)
            collider.enabled = false;
    }
}
