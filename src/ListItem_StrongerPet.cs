/*
 * Shows one pet slot in the Stronger view: whether the slot is unlocked, the pet's icon and
 * border, a tip value for the stat named by the StrongerItemInfo, and an arrow when that stat is
 * below the current target. Awake must fill the widget dictionaries before Init, which does all
 * the drawing. SetArrow lets the owner override the arrow afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_StrongerPet : MonoBehaviour 
{
    protected Dictionary<string, UILabel> mLabels;
    protected Dictionary<string, UISprite> mSprites;

    PetInfoNew mPet;
    StrongerItemInfo mInfo;

    public void Init(PetInfoNew pet, StrongerItemInfo info, int index)
    {
        mPet = pet;
        mInfo = info;
        bool enable = true;
        // Only slot indices 0 to 2 have a level gate; any other index counts as unlocked.
        switch (index)
        {
            case 0:
                enable = Util.Verification.Verify(75, PLAYER.CurrentActor);
                break;
            case 1:
                enable = Util.Verification.Verify(76, PLAYER.CurrentActor);
                break;
            case 2:
                enable = Util.Verification.Verify(77, PLAYER.CurrentActor);
                break;
        }

        if (enable)
        {
            if (null != pet)
            {
                mSprites["Icon"].enabled = true;
				UI.UpdateItemIconSprite(mSprites["Icon"], mPet.AtlasName, mPet.IconName);
                mSprites["Border"].spriteName = mPet.QualityBorder;
                mLabels["Lock"].text = string.Empty;

                bool flag = false;

                // The target is Perfect once the minimum is passed and Min otherwise. For example,
                // with Min 10, Perfect 20, status MinPass and pet level 15, the arrow is shown.
                int cur = mInfo.Min;
                if (info.Status == StrongerItemInfo.State.MinPass)
                {
                    cur = mInfo.Perfect;
                }
                else if (info.Status == StrongerItemInfo.State.NonePass)
                {
                    cur = mInfo.Min;
                }


                if (info.Name == "PetLevel")
                {
                    mLabels["Tip"].text = "Lv" + mPet.Level;
                    if (mPet.Level < cur)
                        flag = true;
                    else
                        flag = false;
                }
                else if (info.Name == "PetStar")
                {
                    int idx = 0;
                    int quality;

                    var text = COLOR_CARD.GetPetStarStr(mPet.Stars, out quality, out idx, false);
                    // Stars holds a tier and a count. With 45 stars, valid is 5 and star is 1, so
                    // the first prefix is used and 5 is compared against the target.
                    var valid = mPet.Stars % 40;
                    var star = mPet.Stars / 40;
                    string prefix = string.Empty;
					if(star == 1)
					{
						prefix = "极·";
					}
					else if(star == 2)
					{
						prefix = "绝·";
					}
					
                    mLabels["Tip"].text = COLOR_CARD.NQualityColor(quality + 1) + prefix + text;
                    if (valid < cur)
                        flag = true;
                    else
                        flag = false;
                }
                else if (info.Name == "PetRefine")
                {
                    // Refine only shows the score; flag stays false, so no arrow appears.
                    mLabels["Tip"].text = "" +  mPet.Score;
                }

                // A fully passed requirement never shows the arrow, whatever the stat.
                if (info.Status == StrongerItemInfo.State.PerfectPass)
                {
                    flag = false;
                }

                if (flag == true)
                {
                    mSprites["Arrow"].enabled = true;
                }
                else
                {
                    mSprites["Arrow"].enabled = false;
                }
            }
            else
            {
                // An unlocked but empty slot clears its widgets. Icon keeps whatever enabled state
                // earlier calls left.
                mSprites["Icon"].spriteName = string.Empty;
                mSprites["Border"].spriteName = string.Empty;
                mLabels["Lock"].text = string.Empty;
                mLabels["Tip"].text = string.Empty;
                mSprites["Arrow"].enabled = false;
            }
        }
        else
        {
            mSprites["Icon"].enabled = false;
            mSprites["Border"].spriteName = string.Empty;
            // The lock text is filled with the slot's unlock level from
            // PLAYER.GetPetSlotUnlockLevel.
            string Lock = string.Format(TEXT.LABEL("PetUnLock"), PLAYER.GetPetSlotUnlockLevel(index));
            mLabels["Lock"].text = Lock;
            mLabels["Tip"].text = string.Empty;
            mSprites["Arrow"].enabled = false;
        }
        
    }
	
	void Awake () 
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
	}

    public void SetArrow(bool enable)
    {
        mSprites["Arrow"].enabled = enable;
    }
}
