using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pieces of a pet: count against the count that calls the pet. With enough pieces a click calls
/// the pet (activation request); otherwise it previews the pet.
/// </summary>
public class ListItem_PetPiece : MonoBehaviour
{
    public PetInfoNew petInfo;

    public void Init(PetInfoNew petInfo)
    {
        this.petInfo = petInfo;
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        Dictionary<string, UISprite> mSprites = UI.GetUIElement<UISprite>(transform);
        UI.UpdateItemIconSprite(mSprites["Icon"], petInfo.AtlasName, petInfo.IconName);
        mSprites["Border"].spriteName = petInfo.QualityBorder;
        mLabels["Name"].text = petInfo.Name_CN;
        mLabels["Count"].text = petInfo.PieceCount + "/" + petInfo.PieceCntMax;
        mSprites["RedDot"].enabled = petInfo.PieceCount >= petInfo.PieceCntMax;
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (petInfo.PieceCntMax > 0 && petInfo.PieceCount >= petInfo.PieceCntMax)
        {
            NET.GAME_REQ.Request_PetActive(petInfo.Uid);
            return;
        }
        Panel_PetPreviewNew panel = UI.GetPanel<Panel_PetPreviewNew>();
        panel.Init(petInfo, false, false, false);
        panel.SetVisible(true);
    }
}
