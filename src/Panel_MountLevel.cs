using UnityEngine;
using System.Collections.Generic;
using Share;

/// <summary>
/// Mount strengthening, shared by every mount: the level (fed with the PetConfig "MountExmpItems"
/// materials) and the immune level (costs of the next "PetMountImmune" row).
/// </summary>
public class Panel_MountLevel : IPanel
{
    public PetInfo petInfo;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_MountLevel>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(mSprites["Level"].gameObject).onClick = OnLevelClick;
        UIEventListener.Get(mSprites["Star"].gameObject).onClick = OnStarClick;
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        mLabels["Name"].text = petInfo == null ? string.Empty : petInfo.Name;
        mLabels["Level"].text = "Lv." + PetInfo.propLevel;
        mLabels["Exp"].text = PetInfo.exp.ToString();
        mLabels["Immune"].text = PetInfo.immuneLevel + " (+" + PetInfo.ImmuneTimeExt() + TEXT.LABEL("Second") + ")";
        mSprites["Star"].gameObject.SetActive(!PetInfo.IsOver);
    }

    private void OnLevelClick(GameObject go)
    {
        if (!PLAYER.MountCondition1())
        {
            UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return;
        }
        NET.GAME_REQ.Request_MountStrengthenLevel();
    }

    private void OnStarClick(GameObject go)
    {
        if (!PLAYER.MountCondition2())
        {
            UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return;
        }
        NET.GAME_REQ.Request_MountStrengthenStar();
    }

    public void playEff()
    {
        GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuhuizhangxilian", mSprites["Level"].transform, true);
        Destroy(eff, 1.5f);
    }
}
