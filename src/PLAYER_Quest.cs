// PLAYER members for quests, dungeons, the wonderland, the team boss and the arena that the tree lacks.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public static partial class PLAYER
{
    /// <summary>The last guide step the server has saved (PKS_ZC_GUIDE_INFO).</summary>
    public static int GuideId;

    private static Dictionary<int, WLDungeonInfo> mWLDungeonInfo = new Dictionary<int, WLDungeonInfo>();
    private static int mPrayMapID;
    public static int WonderLandEnterNumber;
    public static Dictionary<int, WonderLandMap> WLMap = new Dictionary<int, WonderLandMap>();
    public static List<int> KilledMonsterInDungeon = new List<int>();

    /// <summary>Walks to what the pressed quest asks for: its turn-in NPC once complete, else its target
    /// (prog_type1/prog_id1: KILL a ZoneMonster, COLLECT a ZoneGoods, else an NPC). A complete quest without an NPC is turned in at once.</summary>
    public static void OnPressQuest()
    {
        Quest quest = curQuestInfo;
        if (quest == null)
            return;
        if (quest.IsComplete)
        {
            string npc = quest.data.GetString("complete_trigger");
            if (string.IsNullOrEmpty(npc))
            {
                quest.isCommit = true;
                NET.GAME_REQ.QuestComplete(quest.ID);
            }
            else
                NET.GAME_REQ.Request_AutoPathFinding(npc, 1);
            return;
        }
        string type = quest.data.GetString("prog_type1");
        string target = quest.data.GetString("prog_id1");
        if (string.IsNullOrEmpty(target))
            return;
        NET.GAME_REQ.Request_AutoPathFinding(target, type == "KILL" ? 2 : type == "COLLECT" ? 3 : 1);
    }

    #region dungeons
    public static Dictionary<int, DungeonInfo> TotalNormalDungeonInfo { get { return DungeonsOf((int)DungeonType.Normal); } }
    public static Dictionary<int, DungeonInfo> TotalEliteDungeonInfo { get { return DungeonsOf((int)DungeonType.Elite); } }

    private static Dictionary<int, DungeonInfo> DungeonsOf(int type)
    {
        if (!mTotalDungeonInfo.ContainsKey(type))
            mTotalDungeonInfo[type] = new Dictionary<int, DungeonInfo>();
        return mTotalDungeonInfo[type];
    }

    /// <summary>The dungeon map pages, in the order of the DungeonMap table.</summary>
    public static DungeonMap[] DungeonMapInfo
    {
        get
        {
            DungeonMap[] maps = new DungeonMap[mDungeonMap.Count];
            for (int i = 0; i < maps.Length; i++)
                maps[i] = mDungeonMap[i];
            return maps;
        }
    }

    /// <summary>Builds every dungeon from the Stage table (grouped by DungeonType, placed on the DungeonMap
    /// page of its Map column) with the first stage of each type open.</summary>
    public static void InitDungeonMap()
    {
        mTotalDungeonInfo.Clear();
        mDungeonList.Clear();
        mDungeonMap.Clear();
        teamBossDungeonDic.Clear();
        Dictionary<int, int> pageOf = new Dictionary<int, int>();
        DataList maps = DataListManager.inst.GetDataList("DungeonMap");
        for (int i = 0; maps != null && i < maps.Count; i++)
        {
            Data row = maps.GetByIndex(i);
            DungeonMap map = new DungeonMap(row.ID);
            map.Title = row.GetString("Title");
            map.UnlockLevel = row.GetInt("UnlockLevel");
            mDungeonMap[i] = map;
            pageOf[row.ID] = i;
        }
        DataList stages = DataListManager.inst.GetDataList("Stage");
        for (int i = 0; stages != null && i < stages.Count; i++)
        {
            DungeonInfo info = new DungeonInfo(stages.GetByIndex(i));
            DungeonsOf(info.DungeonType)[info.ID] = info;
            if (info.DungeonType == (int)DungeonType.FamilyDungeon)
                FamilyDungeonManager.Inst.Infos[info.ID] = new FamilyDungeonManager.FamilyDungeonInfo(info.ID);
            if (!mDungeonList.ContainsKey(info.DungeonType))
            {
                mDungeonList[info.DungeonType] = new DungeonList(info.DungeonType);
                info.DungeonStat = DungeonInfo.Stat.Processing;
            }
            mDungeonList[info.DungeonType].List.Add(info.ID);
            // A team (world) boss dungeon is listed under the lowest level it lets in.
            if (DataListManager.inst.GetData("TeamBossNPC", info.ID) != null)
            {
                TeamBossDungeon boss = new TeamBossDungeon(info.ID, info);
                if (!teamBossDungeonDic.ContainsKey(boss.MinLevelReq))
                    teamBossDungeonDic[boss.MinLevelReq] = new List<TeamBossDungeon>();
                teamBossDungeonDic[boss.MinLevelReq].Add(boss);
            }
            int page;
            if (pageOf.TryGetValue(info.DungeonData.GetInt("Map"), out page))
            {
                if (info.DungeonType == (int)DungeonType.Elite)
                    mDungeonMap[page].EliteList.Add(info.ID);
                else if (info.DungeonType == (int)DungeonType.Normal)
                    mDungeonMap[page].NormalList.Add(info.ID);
            }
        }
        FamilyDungeonManager.Inst.InitReward();
    }

    /// <summary>Map pages of the mode (1 normal, 2 elite) that hold an opened stage; the first always counts.</summary>
    public static int GetPassedMapCnt(int mode)
    {
        int cnt = 0;
        foreach (DungeonMap map in DungeonMapInfo)
        {
            List<int> list = mode == 2 ? map.EliteList : map.NormalList;
            Dictionary<int, DungeonInfo> dict = mode == 2 ? TotalEliteDungeonInfo : TotalNormalDungeonInfo;
            foreach (int id in list)
                if (dict.ContainsKey(id) && dict[id].IsOpen) { cnt++; break; }
        }
        return System.Math.Max(cnt, mDungeonMap.Count > 0 ? 1 : 0);
    }

    /// <summary>Applies the server's dungeon states (PKS_ZC_DUNGEONSTATES): stars, entries, and the next stage opened.</summary>
    public static void UpdateDungeonStates(List<PKS_ZC_DUNGEON_STATE> states)
    {
        foreach (PKS_ZC_DUNGEON_STATE state in states)
        {
            DungeonInfo info = GetDungeonInfo(state.DungeonUid);
            if (info == null)
                continue;
            info.StarNum = state.StarCount;
            info.CurrentNumber = state.CurrentNumber;
            info.ResetNum = state.ResetNum;
            UpdateStarConditionStatus(info.StarCondition, state.StarState);
            if (state.StarCount > 0)
                PassDungeon(info);
        }
    }

    /// <summary>Marks a dungeon passed and opens the one after it (NextDungeonID, else the next of its type).</summary>
    public static void PassDungeon(DungeonInfo info)
    {
        info.DungeonStat = DungeonInfo.Stat.UnLock;
        DungeonInfo next = GetDungeonInfo(info.NextDungeonID);
        if (next == null && mDungeonList.ContainsKey(info.DungeonType))
        {
            List<int> list = mDungeonList[info.DungeonType].List;
            int i = list.IndexOf(info.ID);
            if (i >= 0 && i + 1 < list.Count)
                next = GetDungeonInfo(list[i + 1]);
        }
        if (next != null && next.DungeonStat == DungeonInfo.Stat.Lock)
            next.DungeonStat = DungeonInfo.Stat.Processing;
    }

    /// <summary>The team dungeon whose Stage Scene is the team type.</summary>
    public static DungeonInfo GetTeamDungeon(int teamType)
    {
        foreach (Dictionary<int, DungeonInfo> dict in mTotalDungeonInfo.Values)
            foreach (DungeonInfo info in dict.Values)
                if (info.SceneID == teamType && info.DungeonType >= (int)DungeonType.TeamNormal1)
                    return info;
        return null;
    }

    public static DungeonInfo GetBeginingDungeon(int type)
    {
        if (!mDungeonList.ContainsKey(type) || mDungeonList[type].List.Count == 0)
            return null;
        return GetDungeonInfo(mDungeonList[type].List[0]);
    }

    public static bool IsInDungeonMode()
    {
        return DungeonModeInfo != DungeonMode.None;
    }

    /// <summary>Ends the dungeon on the client: no more victory or star checks (every zone entry calls it too).</summary>
    public static void SetDungeonEnd()
    {
        mVictoryConditionPassed.Clear();
        KilledMonsterInDungeon.Clear();
        // A zone entry other than the dungeon's own (the way out) ends the dungeon mode.
        if (MapTransforming && !EnteringDungeon)
        {
            DungeonModeInfo = DungeonMode.None;
            IsInDungeon = false;
        }
        if (MapTransforming)
            EnteringDungeon = false;
    }

    /// <summary>Set by the dungeon entry until its zone is entered.</summary>
    public static bool EnteringDungeon;

    /// <summary>Tells the server a client-run dungeon is over, with the star mask that was reached.</summary>
    public static void SendDungeonEnd()
    {
        if (DungeonResMode == DungeonMode.WonderLand && CurWLDungeonInfo != null)
            NET.GAME_REQ.Request_DungeonEnd(CurWLDungeonInfo.ID, DungeonUid, Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_END.DungeonIdType.Wonderland, CheckDungeonStar(CurWLDungeonInfo.StarCondition));
        else if (CurDungeonInfo != null)
            NET.GAME_REQ.Request_DungeonEnd(CurDungeonInfo.ID, DungeonUid, Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_END.DungeonIdType.Dungeon, CheckDungeonStar(CurDungeonInfo.StarCondition));
    }

    public static void SendDungeonLeave()
    {
        int id = DungeonResMode == DungeonMode.WonderLand && CurWLDungeonInfo != null ? CurWLDungeonInfo.ID : CurDungeonInfo != null ? CurDungeonInfo.ID : 0;
        SetDungeonEnd();
        DungeonModeInfo = DungeonMode.None;
        NET.GAME_REQ.Request_DungeonLeave(id, DungeonUid);
    }
    #endregion

    #region dungeon conditions
    public static Dictionary<VictoryCondition, ConditionRes> CurVictoryCondtion { get { return mVictoryConditionPassed; } }

    /// <summary>The victory conditions of the dungeon entered, none reached yet (Res 1).</summary>
    private static void InitVictoryCondition()
    {
        mVictoryConditionPassed.Clear();
        mKilledMonsterList.Clear();
        KilledMonsterInDungeon.Clear();
        DungeonStartTime = Singleton<RefreshTimer>.inst.GetSyncTime();
        List<VictoryCondition> list = DungeonModeInfo == DungeonMode.WonderLand && CurWLDungeonInfo != null ? CurWLDungeonInfo.VictoryCondition
            : CurDungeonInfo != null ? CurDungeonInfo.VictoryCondition : null;
        if (list == null)
            return;
        foreach (VictoryCondition vc in list)
        {
            vc.CurParam = vc.Type == VictoryConditionType.Killl ? 0 : 100;
            mVictoryConditionPassed[vc] = new ConditionRes();
        }
    }

    /// <summary>In a dungeon run on the client: once every condition is reached (kills made, the target's hp down
    /// to its percent, survived for the time) the dungeon ends and the server is told.</summary>
    public static void CheckVictoryCondition()
    {
        if (!IsDungeonOnClient || mVictoryConditionPassed.Count == 0)
            return;
        float secs = (float)(Singleton<RefreshTimer>.inst.GetSyncTime() - DungeonStartTime).TotalSeconds;
        foreach (KeyValuePair<VictoryCondition, ConditionRes> pair in mVictoryConditionPassed)
        {
            VictoryCondition vc = pair.Key;
            bool done = vc.Type == VictoryConditionType.Killl ? vc.CurParam >= vc.Param
                : vc.Type == VictoryConditionType.Damage ? vc.CurParam <= vc.Param
                : vc.LimitTime && secs >= vc.Time && vc.CurParam > 0;
            pair.Value.Res = done ? 0 : 1;
            if (!done)
                return;
        }
        SendDungeonEnd();
        SetDungeonEnd();
    }

    /// <summary>A monster died in a limit area: one fewer holds it; at none the area opens.</summary>
    public static void UpdateLimitAreaMonsterCnt(Actor actor, MapManager.LimitArea limit)
    {
        if (!actor.Info.IsMonster || UnityEngine.Vector3.Distance(actor.transform.position, limit.Center) > limit.Radius)
            return;
        limit.MonsterCount--;
        if (limit.MonsterCount <= 0)
            Singleton<MapManager>.inst.LimitList.Remove(limit);
    }

    public static void ResetPVEReward()
    {
        PVERewards.Clear();
        PVEGolds = 0;
        PVEExp = 0;
    }

    public static bool IsWorldBossDungeon(int teamType)
    {
        DungeonInfo info = GetTeamDungeon(teamType);
        return info != null && info.DungeonType == (int)DungeonType.TeamBoss;
    }

    public static bool IsTeamGuardDungeon(int teamType)
    {
        DungeonInfo info = GetTeamDungeon(teamType);
        return info != null && info.DungeonType == (int)DungeonType.TeamGuard;
    }
    #endregion

    #region wonderland
    /// <summary>Builds the wonderland maps (WonderLandMap table) and their stages (WonderLand table, by StageID); the first stage is open.</summary>
    public static void InitWonderLandMap()
    {
        WLMap.Clear();
        mWLDungeonInfo.Clear();
        ProcessingWLInfo = null;
        DataList maps = DataListManager.inst.GetDataList("WonderLandMap");
        for (int i = 0; maps != null && i < maps.Count; i++)
            WLMap[i] = new WonderLandMap(maps.GetByIndex(i));
        DataList stages = DataListManager.inst.GetDataList("WonderLand");
        for (int i = 0; stages != null && i < stages.Count; i++)
        {
            WLDungeonInfo info = new WLDungeonInfo(stages.GetByIndex(i));
            mWLDungeonInfo[info.ID] = info;
            if (WLMap.ContainsKey(info.StageID - 1))
                WLMap[info.StageID - 1].StageList.Add(info.ID);
            if (ProcessingWLInfo == null)
            {
                info.LockStatus = WLDungeonInfo.Status.Processing;
                ProcessingWLInfo = info;
            }
        }
    }

    public static WLDungeonInfo GetWLDungeonInfo(int id)
    {
        WLDungeonInfo info;
        return mWLDungeonInfo.TryGetValue(id, out info) ? info : null;
    }

    /// <summary>Applies PKS_ZC_WONDERLAND_STATE: stage stars, the stage in progress, entries and the prayer map.</summary>
    public static void UpdateWonderLand(PKS_ZC_WONDERLAND_STATE msg)
    {
        WonderLandEnterNumber = msg.EnterNumber;
        mPrayMapID = msg.PrayMapId;
        foreach (PKS_ZC_WONDERLAND_STAGE stage in msg.Stages)
        {
            WLDungeonInfo info = GetWLDungeonInfo(stage.StageId);
            if (info == null)
                continue;
            info.StarNum = stage.StarCount;
            info.LockStatus = stage.StarCount > 0 ? WLDungeonInfo.Status.UnLock : WLDungeonInfo.Status.Processing;
            UpdateStarConditionStatus(info.StarCondition, stage.StarState);
            if (info.LockStatus == WLDungeonInfo.Status.Processing || ProcessingWLInfo == null || info.ID > ProcessingWLInfo.ID)
                ProcessingWLInfo = info;
        }
    }

    /// <summary>Stars won on the wonderland map at index (0-based).</summary>
    public static int GetWonderLandMapStarCnt(int index)
    {
        int cnt = 0;
        foreach (WLDungeonInfo info in mWLDungeonInfo.Values)
            if (info.StageID == index + 1)
                cnt += info.StarNum;
        return cnt;
    }

    public static int GetPrayMapID()
    {
        return mPrayMapID;
    }
    #endregion

    #region team boss
    public static void EnterTeamBossDungeon(NET.Callback_Request<PKS_ZC_ENTER_TEAM_BOSS_DUNGEON> callback)
    {
        enterCallback = callback;
        NET.GAME_REQ.Request_EnterTeamBossDungeon(curTBDInfo.DungeonID);
    }

    public static void OnEnterTeamBossDungeon(PKS_ZC_ENTER_TEAM_BOSS_DUNGEON msg)
    {
        if (enterCallback != null)
            enterCallback(msg);
        enterCallback = null;
    }
    #endregion
}
