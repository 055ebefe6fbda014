using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The skill of a pet (its "Skill" row): icon, name and description, shown while pressed.
/// </summary>
public class Panel_PetSkillDetailInfo : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetSkillDetailInfo>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void Init(PetInfoNew petInfo)
    {
        if (petInfo == null)
            return;
        Share.SkillInfo skill = new Share.SkillInfo(petInfo.skillId1, 1, 0, 0);
        mSprites["Icon"].spriteName = skill.icon;
        mLabels["Name"].text = skill.skillName;
        mLabels["Desc"].text = skill.Description;
    }
}
