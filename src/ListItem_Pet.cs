using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A held pet in the pet list: icon, level, stars, deployed mark; a click opens its detail, or offers to revive it when dead.
/// </summary>
public class ListItem_Pet : MonoBehaviour
{
    public PetInfoNew petInfo;

    public void Init(PetInfoNew petInfo)
    {
        this.petInfo = petInfo;
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        Dictionary<string, UISprite> mSprites = UI.GetUIElement<UISprite>(transform);
        UI.UpdateItemIconSprite(mSprites["Icon"], petInfo.AtlasName, petInfo.IconName);
        mSprites["Border"].spriteName = petInfo.QualityBorder;
        mSprites["Tag"].enabled = petInfo.IsEquip;
        mLabels["Name"].text = petInfo.Name_CN;
        mLabels["Name"].color = petInfo.QualityColor;
        mLabels["Level"].text = "Lv." + petInfo.Level;
        mLabels["Score"].text = petInfo.Score.ToString();
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        if (!petInfo.IsAlive)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("PetRevive"), "MESSAGE_YES", "MESSAGE_NO", OnReviveAnswer, SOUND_PATH.BtnClick1);
            return;
        }
        Panel_PetDetail panel = UI.GetPanel<Panel_PetDetail>();
        panel.Init(petInfo, 0);
        panel.SetVisible(true);
        UI.GetPanel<Panel_Pet>().SetVisible(false);
    }

    /// <summary>A dead pet is revived with items (not diamonds) when the player agrees.</summary>
    private void OnReviveAnswer(bool isYes)
    {
        if (isYes)
            NET.GAME_REQ.Requset_PetRevive(petInfo.Uid, false);
    }
}
