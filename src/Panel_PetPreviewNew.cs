using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Preview of a pet or mount (a reward, a shop good, a quest tip or the legendary gift): its name,
/// quality, stats, skill and how many are held. GiftMountMode 1 shows the gift mount's claim hint.
/// </summary>
public class Panel_PetPreviewNew : IPanel
{
    public int GiftMountMode = 0;
    private PetInfoNew petInfo;
    private bool isNew;
    private bool isPet;
    private bool isPreview;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetPreviewNew>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
    }

    /// <summary>isNew: just got (drawn); isPet: a whole pet, not a piece; isPreview: no held count.</summary>
    public void Init(PetInfoNew petInfo, bool isNew, bool isPet = true, bool isPreview = false)
    {
        this.petInfo = petInfo;
        this.isNew = isNew;
        this.isPet = isPet;
        this.isPreview = isPreview;
        GiftMountMode = 0;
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
        mLabels["Score"].text = TEXT.LABEL("BattlePower") + petInfo.Score;
        mLabels["Desc"].text = petInfo.Describe;
        mLabels["Atk"].text = petInfo.Atk.ToString();
        mLabels["Def"].text = petInfo.Def.ToString();
        mLabels["MaxHP"].text = petInfo.MaxHP.ToString();
        mLabels["Count"].text = isPreview ? string.Empty : (isPet ? string.Empty : petInfo.PieceCount + "/" + petInfo.PieceCntMax);
        mLabels["Count"].enabled = !isPreview && !isPet;
        mLabels["Tip"].text = GiftMountMode == 1 ? TEXT.LABEL("GiftMountTip") : string.Empty;
        mSprites["New"].enabled = isNew;
    }

    private void OnCloseClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        SetVisible(false);
    }
}
