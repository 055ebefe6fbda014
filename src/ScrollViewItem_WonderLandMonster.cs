/*
 * Shows one monster slot in a dungeon list. OnAvalidate draws the monster icon from Info, a
 * background that depends on the lock state, and three stars. UpdateState later swaps the
 * background when the slot is selected. Info must be set before OnAvalidate runs.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class ScrollViewItem_WonderLandMonster : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    public WLDungeonInfo Info;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void OnAvalidate()
    {
        // The second colon-separated part of the MonsterID field is used as the monster ID, so a
        // value such as "m:12" gives 12.
        int ID = ZALVEROUtil.ToInt(Info.WLDungeonData.GetString("MonsterID").Split(':')[1]);
        Data monsterData = DataListManager.inst.GetData("Monster", ID);

        string atlasName = monsterData.GetString("AtlasDungeon");
        string iconName = monsterData.GetString("HudIconName");

        UI.UpdateItemIconSprite(mSprites["Icon"], atlasName, iconName);

        if (Info.LockStatus == WLDungeonInfo.Status.Lock)
        {
            // Locked monsters get a black-tinted icon. In-progress ones get the larger 155 "light"
            // background instead of the 128 "itemBg".
            mSprites["Icon"].color = Color.black;
            mSprites["BG"].spriteName = "itemBg";
            mSprites["BG"].SetDimensions(128, 128);

        }
        else if (Info.LockStatus == WLDungeonInfo.Status.UnLock)
        {
            mSprites["Icon"].color = Color.white;
            mSprites["BG"].spriteName = "itemBg";
            mSprites["BG"].SetDimensions(128, 128);
        }
        else if (Info.LockStatus == WLDungeonInfo.Status.Processing)
        {
            mSprites["Icon"].color = Color.white;
            mSprites["BG"].spriteName = "light";
            mSprites["BG"].SetDimensions(155, 155);
        }

        UISpriteData spriteData = mSprites["BG"].atlas.GetSprite(mSprites["BG"].spriteName);
        // Star i+1 uses "star3" while i is below StarNum, so StarNum 1 fills Star1 and leaves
        // Star2 and Star3 as "star3bg".
        for (int i = 0; i < 3; i++)
        {
            if (i < Info.StarNum)
            {
                mSprites["Star" + (i + 1)].spriteName = "star3";
            }
            else
            {
                mSprites["Star" + (i + 1)].spriteName = "star3bg";
            }
        }
    }

    public void UpdateState(bool isSelect)
    {
        mSprites["BG"].spriteName = isSelect ? "light" : "itemBg";

        UISpriteData spriteData = mSprites["BG"].atlas.GetSprite(mSprites["BG"].spriteName);

        if (isSelect)
        {
            mSprites["BG"].SetDimensions(155, 155);

            // The click sound is skipped once while PLAYER.IsFromWonder is set. The flag is
            // cleared here, so the next selection plays the sound.
            if (!PLAYER.IsFromWonder)
            {
                SOUND.PlaySound(SOUND_PATH.BtnClick2);
            }
            else
            {
                PLAYER.IsFromWonder = false;
            }
        }
        else
        {
            mSprites["BG"].SetDimensions(128, 128);
        }

    }

}
