/*
 * Draws one skill entry in the Stronger view. A locked skill gets a placeholder icon and its open
 * level; an unlocked one gets its icon, its level and an arrow when that level is below the target
 * for the item's status. Awake fills the widget lookups and must run before Init.
 */
using Share;
using UnityEngine;
using System.Collections.Generic;

public class ListItem_StrongerSkill : MonoBehaviour 
{
    protected Dictionary<string, UILabel> mLabels;
    protected Dictionary<string, UISprite> mSprites;
    
    SkillInfo mSkill;
    StrongerItemInfo mInfo;

    public void Init(SkillInfo cardInfo, StrongerItemInfo info, int index)
    {
        mSkill = cardInfo;
        mInfo = info;
        if (!mSkill.IsLocked)
        {
            UI.UpdateItemIconSprite(mSprites["Icon"], mSkill.AtlasName, mSkill.icon);
            mLabels["Lock"].text = string.Empty;
            mLabels["Tip"].text = "Lv" +  mSkill.Level;

            // The target is Perfect under MinPass and Min under NonePass. For example, with Min 5,
            // status NonePass and level 3, the arrow is shown. A status outside these three leaves
            // the arrow as it was.
            if (mInfo.Status == StrongerItemInfo.State.PerfectPass)
            {
                mSprites["Arrow"].enabled = false;
            }
            else if(mInfo.Status == StrongerItemInfo.State.MinPass) 
            {
                if (mSkill.Level < mInfo.Perfect)
                {
                    mSprites["Arrow"].enabled = true;
                }
                else
                {
                    mSprites["Arrow"].enabled = false;
                }
            }
            else if(mInfo.Status == StrongerItemInfo.State.NonePass) 
            {
                if (mSkill.Level < mInfo.Min)
                {
                    mSprites["Arrow"].enabled = true;
                }
                else
                {
                    mSprites["Arrow"].enabled = false;
                }
            }

        }
        else
        {
			// Locked skills use a fixed icon name from the skill's own atlas.
			UI.UpdateItemIconSprite(mSprites["Icon"], mSkill.AtlasName, "Skill_Icon_1100");
            mLabels["Lock"].text = string.Format(TEXT.LABEL("SkillUnlock"), mSkill.OpenLevel);
            mLabels["Tip"].text = string.Empty;
            mSprites["Arrow"].enabled = false;
        }
    }

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }
}
