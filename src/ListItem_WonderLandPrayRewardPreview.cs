/*
 * Fills a three-column prayer reward preview for the current wonderland map. OnInvalidate finds
 * where the map sits in the WonderLandMap list and picks three consecutive map IDs that include
 * it. For each column it writes the gold, virtue, wisdom and item rewards of PrayRewardInfo[4]
 * through UpdateDegreeReward. Nothing is written when GetPrayMapID returns 0 or less, or when the
 * position is -1.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class ListItem_WonderLandPrayRewardPreview : MonoBehaviour
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    DataList mDataList;
    DataList mMapDataList;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        mDataList = DataListManager.inst.GetDataList("UnrealPrayReward");
        mMapDataList = DataListManager.inst.GetDataList("WonderLandMap");
    }

    public void OnInvalidate()
    {
        int curMapID = PLAYER.GetPrayMapID();

        if (curMapID > 0)
        {
            mLabels["RewardPreview"].text = TEXT.LABEL("PrayRewardPreview");
            mLabels["Degree1"].text = TEXT.LABEL("PrayDegree1");
            mLabels["Degree2"].text = TEXT.LABEL("PrayDegree2");
            mLabels["Degree3"].text = TEXT.LABEL("PrayDegree3");

            int key = 4;
            int curPos = GetCurPosInPreview(curMapID);

            // Position 0 shows the maps from curMapID to curMapID+2, position 1 the maps from
            // curMapID-1 to curMapID+1, and position 2 the maps from curMapID-2 to curMapID. The
            // column index i runs from 1 to 3. Example: with 5 maps and current map 5, maps 3, 4
            // and 5 fill columns 1, 2 and 3.
            if(curPos == 0)
            {
                int preMapID = curMapID;

                for (int i = 1; preMapID <= (curMapID + 2); preMapID++,i++)
                {
                    PrayReward reward = PLAYER.WLMap[preMapID].PrayRewardInfo[key]; 
                    UpdateDegreeReward("ReputationVal" + i, PLAYER.RewardInfo.RewardType.GOLD, reward);
                    UpdateDegreeReward("VirtuesVal" + i, PLAYER.RewardInfo.RewardType.VIRTUE, reward);
                    UpdateDegreeReward("Intelligence" + i, PLAYER.RewardInfo.RewardType.WISDOM, reward);
                    UpdateDegreeReward("Book" + i, PLAYER.RewardInfo.RewardType.ITEM, reward);
                }
            }
            else if(curPos == 1)
            {
                int preMapID = curMapID - 1;

                for (int i = 1; preMapID <= curMapID + 1; preMapID++, i++)
                {
                    PrayReward reward = PLAYER.WLMap[preMapID].PrayRewardInfo[key];
                    UpdateDegreeReward("ReputationVal" + i, PLAYER.RewardInfo.RewardType.GOLD, reward);
                    UpdateDegreeReward("VirtuesVal" + i, PLAYER.RewardInfo.RewardType.VIRTUE, reward);
                    UpdateDegreeReward("Intelligence" + i, PLAYER.RewardInfo.RewardType.WISDOM, reward);
                    UpdateDegreeReward("Book" + i, PLAYER.RewardInfo.RewardType.ITEM, reward);
                }
            }
            else if(curPos == 2)
            {
                int preMapID = curMapID - 2;

                for (int i = 1; preMapID <= curMapID; preMapID++, i++)
                {
                    PrayReward reward = PLAYER.WLMap[preMapID].PrayRewardInfo[key]; 
                    UpdateDegreeReward("ReputationVal" + i, PLAYER.RewardInfo.RewardType.GOLD, reward);
                    UpdateDegreeReward("VirtuesVal" + i, PLAYER.RewardInfo.RewardType.VIRTUE, reward);
                    UpdateDegreeReward("Intelligence" + i, PLAYER.RewardInfo.RewardType.WISDOM, reward);
                    UpdateDegreeReward("Book" + i, PLAYER.RewardInfo.RewardType.ITEM, reward);
                }
            }
        }
    }

    /// <summary>
    /// Types missing from RewardList leave their widgets unchanged. The label and the sprite share
    /// the key str. The sprite is resized to its atlas size when the atlas has that name.
    /// </summary>
    private void UpdateDegreeReward(string str, PLAYER.RewardInfo.RewardType type, PrayReward reward)
    {
        if (reward.RewardList.ContainsKey(type))
        {
            mLabels[str].text = reward.RewardList[type].Num;
            mSprites[str].spriteName = GetIconName(type);

            UISpriteData sp = mSprites[str].atlas.GetSprite(mSprites[str].spriteName);
            if (sp != null)
                mSprites[str].SetDimensions(sp.width, sp.height);
        }
    }

    /// <summary>
    /// Returns 0 for map 1, 1 for maps 2 to count-1, 2 for map count, and -1 otherwise. When count
    /// is 1, map 1 still returns 0 because the first test wins.
    /// </summary>
    private int GetCurPosInPreview(int mapID)
    {
        int count = mMapDataList.Count;

        if(mapID == 1)
        {
            return 0;
        }
        else if(mapID > 1 && mapID < count)
        {
            return 1;
        }
        else if(mapID == count)
        {
            return 2;
        }

        return -1;
    }

    /// <summary>
    /// Types without a case, including ITEM as used by OnInvalidate, get an empty sprite name.
    /// </summary>
    private string GetIconName(PLAYER.RewardInfo.RewardType type)
    {
        switch (type)
        {
            case PLAYER.RewardInfo.RewardType.GOLD:
                return "Coin";
            case PLAYER.RewardInfo.RewardType.PRESTIGE:
                return "Credit";
            case PLAYER.RewardInfo.RewardType.VIRTUE:
                return "Virtue";
            case PLAYER.RewardInfo.RewardType.WISDOM:
                return "IQ";
            default:
                return string.Empty;
        }
    }
}
