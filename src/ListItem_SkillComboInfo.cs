/*
 * Shows a combo skill with its two basic skills: it splits the combo id into two basic ids, looks
 * each one up on PLAYER, and shows their icons and levels beside the combo's own name, description
 * and cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_SkillComboInfo : MonoBehaviour 
{
    private const string mDirectionName = "Img_JianTou";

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
        mLabels["Des"].text	    = Share.SkillDescriptionParser.GetDescription(mSkillInfo);
        mLabels["CD"].text      = TEXT.MESSAGE("SKILLCD") + mSkillInfo.totalCooltime;

        UI.UpdateItemIconSprite(mSprites["Final"], mSkillInfo.AtlasName, mSkillInfo.icon);
        // The arrow sprite is taken from the combo skill's atlas under the fixed name in
        // mDirectionName.
        UI.UpdateItemIconSprite(mSprites["Direction"], mSkillInfo.AtlasName, mDirectionName);

        int subID1, subID2;
        Share.SkillInfo.GetBasicIDsFromComboSkillID(mSkillInfo.skillID, out subID1, out subID2);

        Share.SkillInfo skill1Info = PLAYER.GetBasicSkillInfoBySkillID(subID1);
        Share.SkillInfo skill2Info = PLAYER.GetBasicSkillInfoBySkillID(subID2);

        UI.UpdateItemIconSprite(mSprites["Skill1"], skill1Info.AtlasName, skill1Info.icon);
        UI.UpdateItemIconSprite(mSprites["Skill2"], skill2Info.AtlasName, skill2Info.icon);

        // The combo level is the integer average of the two basic levels, so levels 3 and 6 give 9
        // / 2 = 4.
        mLabels["Lv"].text      = TEXT.MESSAGE("SKILLUP_LEVEL") + ((skill1Info.Level + skill2Info.Level) / 2);
        mLabels["Lv1"].text     = TEXT.MESSAGE("SKILLUP_LEVEL") + skill1Info.Level;
        mLabels["Lv2"].text     = TEXT.MESSAGE("SKILLUP_LEVEL") + skill2Info.Level;
    }
}
