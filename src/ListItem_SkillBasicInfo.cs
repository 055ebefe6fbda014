/*
 * Fills a skill's name, level, description and icon labels. Awake must run before OnInvalidate
 * because it collects the label and sprite lookups by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_SkillBasicInfo : MonoBehaviour 
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private Share.SkillInfo mSkillInfo;

	private void Awake() 
	{
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
	}

    public void OnInvalidate(Share.SkillInfo info)
    {
        mSkillInfo = info;

        mLabels["Name"].text    = mSkillInfo.skillName;
        // The level text is the localized prefix followed by the number.
        mLabels["Lv"].text      = TEXT.MESSAGE("SKILLUP_LEVEL") + mSkillInfo.Level;
        mLabels["Des"].text	    = Share.SkillDescriptionParser.GetDescription(mSkillInfo);

        UI.UpdateItemIconSprite(mSprites["Final"], mSkillInfo.AtlasName, mSkillInfo.icon);
    }
}
