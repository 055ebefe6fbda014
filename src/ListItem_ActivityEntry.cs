/*
 * Renders one entry of the activity entry list from a config Data row. Init fills the icon and
 * name, then OnInvalidate computes curCount and maxCount for the row's Type from player currencies
 * or managers. OnInvalidate also writes the count text and enables or disables the "Join" button
 * based on the open level and a per-type open-time string. OnJoinClick rechecks the count and the
 * Join collider, then dispatches on Type to a panel, a dungeon request, a family request or a
 * world-map warp. It then hides Panel_ActivityEntry; panels opened this way reopen it on close
 * through show.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using DataProperty;
using Share;

public class ListItem_ActivityEntry : MonoBehaviour {
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    Data myData;
    /// <summary>
    /// Both counts are written only by OnInvalidate. OnJoinClick compares them and OnCheckClick
    /// passes curCount to the detail panel, so the values stay stale until OnInvalidate runs again.
    /// </summary>
    int curCount;
    int maxCount;

    /// <summary>
    /// The lookups filled in Awake must already exist. Init stores the row for later OnInvalidate
    /// and click calls.
    /// </summary>
    public void Init(Data data)
    {
        myData = data;
        UI.UpdateItemIconSprite(mSprites["Icon"], data.GetString("Atlas"), data.GetString("Icon"));
        mLabels["Name"].text = data.GetString("ActivityName");
        OnInvalidate();
    }

    public void OnInvalidate()
    {
        // maxCount comes from CountMax, but Type 7 overrides it to 1 below.
        maxCount = myData.GetInt("CountMax");
        int type = myData.GetInt("Type");

        switch (type)
        {
            // Types 1, 4 and 7–8 first call RefreshRestTime on the matching RefreshTimer type.
            // Types 1 and 4 show a raw value. Types 2, 3 and 5 show maxCount minus a stored value,
            // for example CountMax 3 with a stored 1 gives 2. Unknown types show 0.
            case 1:
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.Treasure);
                curCount = PLAYER.Currrencise[CurrenciesType.ActivityTreasureCount];
                break;
            case 2:
                curCount = maxCount - PLAYER.Currrencise[CurrenciesType.TeamBossDungeonCount];
                break;
            case 3:
                curCount = maxCount - CampManager.AcquisitionCount;
                break;
            case 4:
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamGuard);
                curCount = Singleton<CampBattleManager>.inst.CampBattleTimes;
                break;
            case 5:
                curCount = maxCount - PLAYER.Currrencise[CurrenciesType.TeamGuardDungeonCount];
                break;
            case 6:
                // Type 6 shows the ticket card's pileNum, or 0 when the player holds no such card.
                var ticket = PLAYER.GetCardByID(DEF.PVPExpTicket);
                if (ticket != null)
                {
                    curCount = ticket.pileNum;
                }
                else
                {
                    curCount = 0;
                }
                break;
            case 7:
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PVESeconds);
                DataProperty.Data generalData = DataListManager.inst.GetData("ConstConfig", 1);
       
                // Type 7 becomes a 0/1 flag. Example: with PveExpTime 600 in ConstConfig row 1 and
                // a stored 200, restTime is 400, so the row shows 0/1. Once the stored value
                // reaches 600, it shows 1/1.
                int restTime = generalData.GetInt("PveExpTime") - PLAYER.Currrencise[CurrenciesType.PveExpTime];

                curCount = restTime > 0 ? 0 : 1;
                maxCount = 1;
                break;
            case 8:
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_FAMILY_DUNGEON);
                DataProperty.Data familyData = DataListManager.inst.GetData("FamilyDungeonConfig", 1);
                int limit = familyData.GetInt("Limit");
                curCount = limit - PLAYER.Currrencise[CurrenciesType.FamilyDungeon];
                // Type 8 counts down from the Limit in FamilyDungeonConfig and is floored at 0.
                // Example: Limit 2 and a stored 3 give -1, which becomes 0. maxCount still comes
                // from CountMax, not from Limit.
                curCount = curCount >= 0 ? curCount : 0;
                break;
            case 9:
                // Type 9 is clamped to the range 0 to TotalRewardCnt. Example: a total of 5 and a
                // stored 7 give -2, which becomes 0.
                curCount = Mathf.Clamp(TeamManager.TotalRewardCnt - PLAYER.Currrencise[CurrenciesType.TowerDungeonCount], 0, TeamManager.TotalRewardCnt);
                break;
            default:
                curCount = 0;
                break;
        }


        // Type 6 shows only the ticket count, through a format string. Every other type shows
        // "cur/max" after label 5185.
        if (type != 6)
        {
            mLabels["Count"].text = TEXT.LABEL(5185) + curCount + "/" + maxCount;
        }
        else
        {
            mLabels["Count"].text = string.Format(TEXT.LABEL("PVPExpTicket"), curCount);
        }

        // Below OpenLevel, the required level is printed in red using the [ff0000]…[-] color tags.
        // Join gets a gray sprite, its text is hidden and its collider is disabled.
        if (PLAYER.CurrentActorInfo.level < myData.GetInt("OpenLevel"))
        {
            mLabels["Open"].text = TEXT.LABEL(5186) + "[ff0000]" + myData.GetInt("OpenLevel") + "[-]";
            mLabels["Join"].alpha = 0.0f;
            mSprites["Join"].spriteName = "btn_new_gray";
            mSprites["Join"].GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            DateTime sysDt = Singleton<RefreshTimer>.inst.GetSyncTime();
            string openTime = GetOpenTime();

            // A non-empty string from GetOpenTime disables Join and shows that time followed by
            // label 4029. An empty string clears the Open text and re-enables Join.
            if (!string.IsNullOrEmpty(openTime))
            {
                mLabels["Open"].text = openTime + TEXT.LABEL(4029);
                mLabels["Open"].effectColor = COLOR.EffColor_Gray;
                mLabels["Join"].alpha = 0.0f;
                mSprites["Join"].spriteName = "btn_new_gray";
                mSprites["Join"].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                mLabels["Open"].text = string.Empty;
                mLabels["Join"].alpha = 1.0f;
                mSprites["Join"].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Only Types 2 to 5 ask a manager for an open-time string. Every other type returns empty, so
    /// once the level is met it is always joinable.
    /// </summary>
    private string GetOpenTime()
    {
        string time = string.Empty;

        switch (myData.GetInt("Type"))
        {
            case 2:
                time = Singleton<GameManager>.inst.GetWorldBossOpenTime();
                break;
            case 3:
                time = CampManager.BuildOpenTime;
                break;
            case 4:
                time = Singleton<CampBattleManager>.inst.CampBattleOpenTime;
                break;
            case 5:
                time = Singleton<CampBattleManager>.inst.CampBattleDungeonOpenTime;
                break;
            default:
                time = string.Empty;
                break;
        }


        return time;
    }

    #region 按钮功能

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        UIEventListener.Get(mSprites["Check"].gameObject).onClick = OnCheckClick;
        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnCheckClick;
        UIEventListener.Get(mSprites["Join"].gameObject).onClick = OnJoinClick;
    }

    private void OnCheckClick(GameObject go)
    {
        Panel_ActivityDetail curPanel = UI.GetPanel<Panel_ActivityDetail>();
        curPanel.Init(this, myData, curCount);
        curPanel.SetVisible(true);
    }

    /// <summary>
    /// Public handler that checks conditions in order. First the count, where Types 6 and 9 are
    /// exempt. Then the Join collider, which OnInvalidate uses as the open flag. Then the per-type
    /// checks. Each failure shows a floating message and returns before the entry panel is hidden.
    /// </summary>
    public void OnJoinClick(GameObject go)
    {
        // Example: with CountMax 3 and curCount 3 on Type 2, the DUNGEONFAILED_RESTTIME message is
        // shown and nothing opens.
        if (curCount >= maxCount && myData.GetInt("Type") != 6 && myData.GetInt("Type") != 9)
        {
            UI.FloatingBox(TEXT.MESSAGE("DUNGEONFAILED_RESTTIME"));
            return;
        }

        if (!mSprites["Join"].GetComponent<BoxCollider>().enabled)
        {
            UI.FloatingBox(TEXT.MESSAGE("OpenTimeError"));
            return;
        }

        if (myData.GetInt("Type") == 1)
        {
            // Type 1 requests a treasure task and turns on AutoCommitQuest.
            NET.GAME_REQ.Request_GetActivityTreasureTask();
            PLAYER.AutoCommitQuest = true;
        }
        else if (myData.GetInt("Type") == 2)
        {
            Panel_WorldBoss curPanel = UI.GetPanel<Panel_WorldBoss>();
            curPanel.SetVisible(true);
            // Types 2, 3, 4 and 9 open a panel whose close event runs show, so the entry list
            // comes back afterwards.
            curPanel.OnCloseEvent = show;
        }
        else if (myData.GetInt("Type") == 3)
        {
            Panel_CampBuild curPanel = UI.GetPanel<Panel_CampBuild>();
            curPanel.SetVisible(true);
            curPanel.OnCloseEvent = show;
        }
        else if (myData.GetInt("Type") == 4)
        {
            Panel_CampWarEntry curPanel = UI.GetPanel<Panel_CampWarEntry>();
            curPanel.SetVisible(true);
            curPanel.OnCloseEvent = show;
        }
        else if (myData.GetInt("Type") == 5)
        {
            // Type 5 needs the TeamBuilding114 condition and CanEnterWorldMap. Before changing the
            // actor to the WRAP state, the warp sets the target map to the battle's ID and clears
            // auto-pathfinding, treasure-finding and the current quest.
            bool canOpen = Util.Verification.Verify(Share.GlobalCondition.Enums.TeamBuilding114, PLAYER.CurrentActor);

            if(!canOpen)
            {
                UI.FloatingBox(TEXT.MESSAGE("Function_Closed"));
                return;
            }
            bool canEnter = Singleton<CampBattleManager>.inst.CanEnterWorldMap(PLAYER.CurrentActor);
            if (!canEnter)
            {
                UI.FloatingBox(TEXT.MESSAGE("CampBattleMapClose"));
                return;
            }
            PLAYER.WrapToWorldMapIndex = Singleton<CampBattleManager>.inst.BattleID;
            PLAYER.isAutoPathfinding = 0;
            PLAYER.autoPFTarget = string.Empty;
            PLAYER.autoPFType = -1;
            PLAYER.CurrentActorInfo.WrapInfo = Actor_Info.QuestWrapStatus.Start;
            PLAYER.CurrentActor.ChangeState(Util.CharacterState.WRAP, true);
            QuestManager.FindTreasureState = false;
            BattleAssistManager.inst.AutoNPCInPVP2 = true;
            PLAYER.curQuestInfo = null;
        }
        else if(myData.GetInt("Type") == 6)
        {
            bool canOpen = Util.Verification.Verify(Share.GlobalCondition.Enums.Function122, PLAYER.CurrentActor);

            if (canOpen)
            {
                // Type 6 needs Function122 and at least one ticket. Its warp target is the map
                // that GetSuitableMapId picks for the actor's level.
                CardInfo ticket = PLAYER.GetCardByID(PVPExpManager.Inst.TicketId);

                if (ticket != null && ticket.pileNum > 0)
                {
                    PLAYER.WrapToWorldMapIndex = PVPExpManager.Inst.GetSuitableMapId(PLAYER.CurrentActorInfo.level);
                    PLAYER.isAutoPathfinding = 0;
                    PLAYER.autoPFTarget = string.Empty;
                    PLAYER.autoPFType = -1;
                    PLAYER.CurrentActorInfo.WrapInfo = Actor_Info.QuestWrapStatus.Start;
                    PLAYER.CurrentActor.ChangeState(Util.CharacterState.WRAP, true);
                    QuestManager.FindTreasureState = false;
                    PLAYER.curQuestInfo = null;
                }
                else
                {
                    UI.FloatingBox(TEXT.MESSAGE("PVPExpTicketNotEnough"));
                }
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("PVPEnterLimit"));
                return;
            }
        }
        else if(myData.GetInt("Type") == 7)
        {
            bool canOpen = Util.Verification.Verify(Share.GlobalCondition.Enums.Function123, PLAYER.CurrentActor);

            if(canOpen)
            {
                // Type 7 needs Function123 and enters the first DungeonInfo of
                // PLAYER.TotalDungeonInfo[19], in enumeration order. This throws if that
                // collection is empty.
                List<DungeonInfo> pveExpList = PLAYER.TotalDungeonInfo[19].Values.ToList();
                NET.GAME_REQ.Request_EnterDungeon(pveExpList[0].ID , PLAYER.CurrentActor.Info.uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("Function_Closed"));
                return;
            }
        }
        else if(myData.GetInt("Type") == 8)
        {
            // Type 8 stops when RealTimeFamilyId is -1. The unlock checks return the required
            // level through their out parameters, and that level goes into the message. Only when
            // both pass is the family dungeon info requested.
            if (FamilyManager.Inst.RealTimeFamilyId == -1)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyFirst"));
                return;
            }

            int familyLevel = 0;
            if (!FamilyDungeonManager.Inst.IsFamilyLevelUnlock(FamilyManager.Inst.RealTimeLevel, out familyLevel))
            {
                UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyLevelForbidden"), familyLevel));
                return;
            }

            int actorLevel = 0;
            if (!FamilyDungeonManager.Inst.IsActorLevelUnlock(out actorLevel))
            {
                UI.FloatingBox(string.Format(TEXT.MESSAGE("LevelForbidden"), actorLevel));
                return;
            }

            FamilyDungeonManager.Inst.RequesetFamilyDungeonInfo();
        }
        else if(myData.GetInt("Type") == 9)
        {
            Panel_TeamDungeonItem curPanel = UI.GetPanel<Panel_TeamDungeonItem>();
            curPanel.SetVisible(true);
            curPanel.Init(23);
            curPanel.OnCloseEvent = show;
        }
        // Reached by every type that did not return early above.
        UI.SetVisiblePanel<Panel_ActivityEntry>(false);
    }

    /// <summary>
    /// Close-event handler used by the panels opened from OnJoinClick. It makes the entry list
    /// visible again.
    /// </summary>
    private void show()
    {
        Panel_ActivityEntry curPanel = UI.GetPanel<Panel_ActivityEntry>();
        curPanel.SetVisible(true);
    }
    #endregion
}
