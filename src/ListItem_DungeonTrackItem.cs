/*
 * Shows live progress for one star condition during a dungeon run. OnUpdate picks the
 * star-condition list of the current dungeon or wonderland dungeon from PLAYER, and returns early
 * in battle-data mode. It finds the entry whose Type matches StarConType and sets its icon. It
 * then fills the Content label according to the condition: seconds left, remaining HP percent, or
 * a counter for crits, times crit, dodges or hit rate. The colour fields tint the Title label for
 * the counter conditions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonTrackItem : MonoBehaviour
{
    public PLAYER.VictoryConditionType VictoryConType;
    public PLAYER.StarConditionType StarConType;
    public Color CritColor;
    public Color BeenCritColor;
    public Color DodgeColor;
    public Color HitColor;


    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void OnUpdate()
    {
        List<PLAYER.StarCondition> StarConList = null;

        if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
        {
            StarConList = PLAYER.CurWLDungeonInfo.StarCondition;
        }
        else if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon)
        {
            StarConList = PLAYER.CurDungeonInfo.StarCondition;
        }
        else if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.BattleData)
        {
            return;
        }

        PLAYER.StarCondition StarCon = null;
        // Only the first condition with a matching Type is used.
        foreach (PLAYER.StarCondition iStarCon in StarConList)
        {
            if (StarConType == iStarCon.Type)
            {
                StarCon = iStarCon;
                break;
            }
        }

        // Only the Time case reads this value, as the total number of seconds allowed.
        float param = StarCon.Num;

        mSprites["Icon"].spriteName = StarCon.Icon;

        switch (StarConType)
        {
            case PLAYER.StarConditionType.Time:
                {
                    // Elapsed time is the synced clock minus the dungeon start time, so it counts
                    // from the start of the dungeon, not from when this item appeared.
                    TimeSpan BufferTime = Singleton<RefreshTimer>.inst.GetSyncTime() - PLAYER.DungeonStartTime;

                    float Time = (float)BufferTime.TotalSeconds;

                    // Remaining time is clamped to 0 once it runs out; a limit of 120 after 45.5 s
                    // elapsed shows 74.50.
                    if (param - Time <= 0)
                    {
                        mLabels["Content"].text = "0";
                    }
                    else
                    {
                        mLabels["Content"].text = (param - Time).ToString("f2");
                    }
                }
                break;
            case PLAYER.StarConditionType.RestBlood:
                {
                    float maxHp = (float)PLAYER.Nature[NatureType.PRO_MAX_HP];
                    float curHp = (float)PLAYER.Nature[NatureType.CAL_HP];

                    // Shown as a percentage with two decimals: 3000 of 4000 HP gives 0.75,
                    // displayed as 75.00.
                    float Percent = curHp / maxHp;
                    Percent = Percent * 100;

                    mLabels["Content"].text = Percent.ToString("f2");
                }
                break;
            case PLAYER.StarConditionType.CriticalTime:
                {
                    mLabels["Title"].text = TEXT.LABEL("Crit");
                    mLabels["Title"].color = CritColor;
                    mLabels["Content"].text = PLAYER.CritCnt.ToString();
                }
                break;
            case PLAYER.StarConditionType.BeenCriticalTime:
                {
                    mLabels["Title"].text = TEXT.LABEL("BeenCrit");
                    mLabels["Title"].color = BeenCritColor;
                    mLabels["Content"].text = PLAYER.BeenCritCnt.ToString();
                }
                break;
            case PLAYER.StarConditionType.Dodge:
                {
                    mLabels["Title"].text = TEXT.LABEL("DodgeCnt");
                    mLabels["Title"].color = DodgeColor;
                    mLabels["Content"].text = PLAYER.DodgeCnt.ToString();
                }
                break;
            case PLAYER.StarConditionType.HitRate:
                {
                    mLabels["Title"].text = TEXT.LABEL("HIT");
                    mLabels["Title"].color = HitColor;
                    // HitRate is taken as a fraction and truncated to a whole percent, so 0.876
                    // shows as 87%.
                    mLabels["Content"].text = ((int)(PLAYER.HitRate * 100)).ToString() + "%";
                }
                break;
            default:
                break;
        }
    }
}
