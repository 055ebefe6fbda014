/*
 * Shows a pet before and after a refine side by side. Init stores both pets and redraws;
 * OnInvalidate fills the numbered elements from a two-pet array.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The result of a refine that changed the pet's type: the pet before and after.
/// </summary>
public class Panel_PetQualityRes : IPanel
{
    private PetInfoNew oldPet;
    private PetInfoNew newPet;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetQualityRes>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
    }

    public void Init(PetInfoNew oldPet, PetInfoNew newPet)
    {
        this.oldPet = oldPet;
        this.newPet = newPet;
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        // Nothing is drawn until both pets are set.
        if (oldPet == null || newPet == null)
            return;
        // Index i fills the elements with suffix i + 1, so oldPet goes to slot 1 and newPet to
        // slot 2.
        PetInfoNew[] pets = { oldPet, newPet };
        for (int i = 0; i < pets.Length; i++)
        {
            UI.UpdateItemIconSprite(mSprites["Icon" + (i + 1)], pets[i].AtlasName, pets[i].IconName);
            mSprites["Border" + (i + 1)].spriteName = pets[i].QualityBorder;
            mLabels["Name" + (i + 1)].text = pets[i].Name_CN;
            mLabels["Name" + (i + 1)].color = pets[i].QualityColor;
            mLabels["Score" + (i + 1)].text = pets[i].Score.ToString();
        }
    }
}
