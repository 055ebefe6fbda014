/*
 * Shows the live state of one victory condition during a dungeon run. OnUpdate picks the
 * victory-condition list for the current dungeon or wonderland dungeon, returns early in
 * battle-data mode, and takes the first entry whose Type matches VictoryCon.Type. It measures the
 * seconds elapsed since PLAYER.DungeonStartTime on the synced clock. Survival, kill and damage
 * conditions then show a countdown when time-limited; untimed kill and damage conditions show the
 * elapsed battle time instead. Dungeons of type 19 get their own title label and, for survival,
 * take the limit from PLAYER.PVERestSeconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonVictoryTrackItem : MonoBehaviour {
    /// <summary>
    /// Only its Type is read here; the displayed values come from the matching entry in the live
    /// list, not from this field.
    /// </summary>
    public PLAYER.VictoryCondition VictoryCon;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void OnUpdate()
    {
        List<PLAYER.VictoryCondition> VictoryConList = null;

        switch (PLAYER.DungeonModeInfo)
        {
            case PLAYER.DungeonMode.Dungeon:
                VictoryConList = PLAYER.CurDungeonInfo.VictoryCondition;
                break;
            case PLAYER.DungeonMode.WonderLand:
                VictoryConList = PLAYER.CurWLDungeonInfo.VictoryCondition;
                break;
            case PLAYER.DungeonMode.BattleData:
                return;
        }

        PLAYER.VictoryCondition CurCon = null;
        foreach (PLAYER.VictoryCondition iVictoryCon in VictoryConList)
        {
            if (VictoryCon.Type == iVictoryCon.Type)
            {
                CurCon = iVictoryCon;
                break;
            }
        }

        float param = CurCon.Param;
        TimeSpan BufferTime = Singleton<RefreshTimer>.inst.GetSyncTime() - PLAYER.DungeonStartTime;

        float Time = (float)BufferTime.TotalSeconds;

        switch (VictoryCon.Type)
        {
            case PLAYER.VictoryConditionType.Survival:
                {
                    // A survival condition without a time limit updates no labels.
                    if (CurCon.LimitTime)
                    {
                        // The PVE seconds refresh is requested on each update of a time-limited
                        // survival condition, before the countdown is computed.
                        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PVESeconds);

                        if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon && PLAYER.CurDungeonInfo.DungeonType == 19)
                        {
                            mLabels["Title"].text = TEXT.LABEL("LimitSurviveToday");
                        }
                        else
                        {
                            mLabels["Title"].text = TEXT.LABEL("LimitSurvive");
                        }

                        // The limit is PLAYER.PVERestSeconds for type 19 and the condition's own
                        // Time otherwise; a 60 s limit after 12.25 s elapsed shows 47.75 followed
                        // by the Second label.
                        float param1 = PLAYER.CurDungeonInfo.DungeonType == 19 ? PLAYER.PVERestSeconds : CurCon.Time;

                        // Once the limit is used up, the text is a bare 0 without the Second
                        // label.
                        if (param1 - Time <= 0)
                        {
                            mLabels["Content"].text = "0";
                        }
                        else
                        {
                            mLabels["Content"].text = (param1 - Time).ToString("f2") + TEXT.LABEL("Second");
                        }
                    }
                }
                break;
            case PLAYER.VictoryConditionType.Killl:
                {
                    if (CurCon.LimitTime)
                    {
                        mLabels["Title"].text = TEXT.LABEL("LimitKill");

                        if (CurCon.Time - Time <= 0)
                        {
                            mLabels["Content"].text = "0";
                        }
                        else
                        {
                            mLabels["Content"].text = (CurCon.Time - Time).ToString("f2") + TEXT.LABEL("Second");
                        }
                    }
                    else
                    {
                        // Untimed kill conditions count up instead of down, showing the seconds
                        // elapsed.
                        mLabels["Title"].text = TEXT.LABEL("BattleTime");
                        mLabels["Content"].text = Time.ToString("f2") + TEXT.LABEL("Second");
                    }
                }
                break;
            case PLAYER.VictoryConditionType.Damage:
                {
                    if (CurCon.LimitTime)
                    {
                        // Damage reuses the survival title labels but always counts down from the
                        // condition's own Time, even for type 19.
                        if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon && PLAYER.CurDungeonInfo.DungeonType == 19)
                        {
                            mLabels["Title"].text = TEXT.LABEL("LimitSurviveToday");
                        }
                        else
                        {
                            mLabels["Title"].text = TEXT.LABEL("LimitSurvive");
                        }

                        if (CurCon.Time - Time <= 0)
                        {
                            mLabels["Content"].text = "0";
                        }
                        else
                        {
                            mLabels["Content"].text = (CurCon.Time - Time).ToString("f2") + TEXT.LABEL("Second");
                        }
                    }
                    else
                    {
                        mLabels["Title"].text = TEXT.LABEL("BattleTime");
                        mLabels["Content"].text = Time.ToString("f2") + TEXT.LABEL("Second");
                    }
                }
                break;
            default:
                break;
        }
    }
}
