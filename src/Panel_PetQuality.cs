/*
 * Raises a pet's quality by feeding it other pets. Init sets the target, clears the selection and
 * redraws. Each redraw rebuilds the material list from PLAYER.m_pet_list, drops selected pets that
 * are no longer listed and rebuilds the grid with the selected ones marked. A click toggles a pet
 * in or out of the selection. Refine checks the limits, stores a snapshot of the pet in
 * PLAYER.oldPet and sends the selected uids.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Refines (raises the quality of) a pet by feeding it other held pets of the same quality that are
/// not deployed. The reply opens Panel_PetQualityRes when the pet changed type.
/// </summary>
public class Panel_PetQuality : IPanel
{
    private PetInfoNew petInfo;
    private bool showDetailOnClose;
    private List<PetInfoNew> materials = new List<PetInfoNew>();
    /// <summary>
    /// Survives redraws, unlike materials, but OnInvalidate filters it against the fresh material
    /// list.
    /// </summary>
    private List<PetInfoNew> selected = new List<PetInfoNew>();
    private UIGrid grid;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetQuality>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Refine"].gameObject).onClick = OnRefineClick;
    }

    public void Init(PetInfoNew petInfo, bool showDetailOnClose = false)
    {
        this.petInfo = petInfo;
        this.showDetailOnClose = showDetailOnClose;
        selected.Clear();
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        if (petInfo == null)
            return;
        UI.UpdateItemIconSprite(mSprites["Icon"], petInfo.AtlasName, petInfo.IconName);
        mSprites["Border"].spriteName = petInfo.QualityBorder;
        mLabels["Name"].text = petInfo.Name_CN;
        mLabels["Name"].color = petInfo.QualityColor;
        mLabels["Exp"].text = petInfo.ReinforceExp.ToString();
        // For a pet of quality 2 this keeps every other quality-2 pet that is not equipped; the
        // target itself is excluded by Uid.
        materials = PLAYER.m_pet_list.FindAll(p => p.Uid != petInfo.Uid && !p.IsEquip && p.Quality == petInfo.Quality);
        // Selected pets that are not found in the new list, for example one equipped since, are
        // dropped so they are never sent.
        selected.RemoveAll(p => !materials.Contains(p));
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        for (int i = 0; i < materials.Count; i++)
        {
            ListItem_PetItem item = UI.CreateListItem<ListItem_PetItem>(grid.transform, Vector3.zero, OnMaterialClick);
            // The second argument is 1 for a selected pet and 0 otherwise.
            item.Init(materials[i], selected.Contains(materials[i]) ? 1 : 0);
        }
        grid.Reposition();
        // Shows selected over available, for example "2/7".
        mLabels["Count"].text = selected.Count + "/" + materials.Count;
    }

    private void OnMaterialClick(GameObject go)
    {
        PetInfoNew pet = go.GetComponent<ListItem_PetItem>().petInfo;
        // Remove returns false when the pet was not selected, so one click adds it and the next
        // click removes it.
        if (!selected.Remove(pet))
            selected.Add(pet);
        Invalidate();
    }

    private void OnRefineClick(GameObject go)
    {
        if (petInfo.IsFinalQuality)
        {
            UI.FloatingBox(TEXT.MESSAGE("PetHighestQuality"));
            return;
        }
        if (selected.Count == 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return;
        }
        PLAYER.curPet = petInfo;
        // The snapshot from Id, Level and Stars is kept in PLAYER.oldPet, while PLAYER.curPet
        // holds the live pet.
        PLAYER.oldPet = new PetInfoNew(petInfo.Id, petInfo.Level, petInfo.Stars);
        NET.GAME_REQ.Request_PetQualityEXP1(selected.ConvertAll(p => p.Uid), petInfo.Uid);
        // The selection is cleared as soon as the request is sent, before any reply; the grid is
        // not redrawn here.
        selected.Clear();
    }

    public void playEff()
    {
        GameObject effObj = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuhuizhangxilian", mSprites["Icon"].transform, true);
        // The effect is removed after 1.5 seconds.
        GameObject.Destroy(effObj, 1.5f);
    }

    private void OnCloseClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        SetVisible(false);
        // The detail panel comes back only when Init was called with showDetailOnClose set.
        if (showDetailOnClose)
            UI.GetPanel<Panel_PetDetail>().SetVisible(true);
        if (OnCloseEvent != null)
            OnCloseEvent();
    }
}
