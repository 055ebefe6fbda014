/*
 * Builds one material row from the card's icon, name, held count and exp. On each click it reports
 * the row's index to the owner before deciding what to do. The checks run in this order: held
 * count first, then the pet's level against the player's, and only then the request that feeds one
 * unit, with the pet stored in PLAYER.curPet.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Share;

/// <summary>
/// A pet level material (a card with PetEXP): held count and the exp it gives. Each click feeds one
/// to the pet (Request_PetLevelEXP); with none held it opens where it drops.
/// </summary>
public class ListItem_PetLevelMaterial : MonoBehaviour
{
    public int Index;
    private PetInfoNew petInfo;
    private CardInfo material;
    private Action<int> onClick;
    /// <summary>
    /// Counts the feed requests sent; OnResetClickTime sets it back to 0.
    /// </summary>
    private int clickTime;

    public void Init(PetInfoNew petInfo, CardInfo material, int index, Action<int> onClick)
    {
        this.petInfo = petInfo;
        this.material = material;
        this.Index = index;
        this.onClick = onClick;
        // Labels and sprites are looked up by child name on every Init, so the row can be rebound
        // to another material.
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform, true);
        Dictionary<string, UISprite> mSprites = UI.GetUIElement<UISprite>(transform, true);
        UI.UpdateItemIconSprite(mSprites["Icon"], material.AtlasName, material.IconName);
        mLabels["Name"].text = material.Name;
        mLabels["Count"].text = material.CurrentCount.ToString();
        mLabels["Exp"].text = "+" + material.PetExp;
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        // The owner's callback runs on every click, even when nothing is fed.
        if (onClick != null)
            onClick(Index);
        if (material.CurrentCount <= 0)
        {
            Panel_GetMaterialNew panel = UI.GetPanel<Panel_GetMaterialNew>();
            panel.Init(material.dropInfo);
            panel.SetVisible(true);
            return;
        }
        // A pet at or above the player's level is refused: a level 30 pet with a level 30 player
        // shows PetLevelLimit.
        if (petInfo.Level >= PLAYER.CurrentActorInfo.level)
        {
            UI.FloatingBox(TEXT.MESSAGE("PetLevelLimit"));
            return;
        }
        clickTime++;
        PLAYER.curPet = petInfo;
        NET.GAME_REQ.Request_PetLevelEXP(petInfo.Uid, material.uid, 1);
    }

    public void OnResetClickTime()
    {
        clickTime = 0;
    }
}
