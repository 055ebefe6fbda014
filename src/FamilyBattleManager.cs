/*
 * Tracks the client side of a weekly family battle: the schedule, bracket, roster selection,
 * in-match scoring and rewards. `InitFromXML` reads a "day|time" table once, and `UpdateState`
 * turns each entry into a date in the current week to choose `myState`. Network responses arrive
 * through the `Init` and `On*` handlers, which fill the shared lists and then show or refresh
 * panels. Request methods set `UI.Wait` or guard flags that the matching handlers clear. `Update`
 * does nothing until the config is loaded, then recomputes the state and the observer flag each
 * call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// All state is instance data, but callers reach it through the shared `inst` object, so every
/// panel reads one schedule, one bracket and one roster.
/// </summary>
public class FamilyBattleManager
{
    #region Field
    //选拔赛开始
    public KeyValuePair<int, DateTime> selectStart;
    //选拔赛结束
    public KeyValuePair<int, DateTime> selectEnd;
    //半决赛准备阶段开始
    public KeyValuePair<int, DateTime> semiPrepareStart;
    //半决赛准备阶段结束
    public KeyValuePair<int, DateTime> semiPrepareEnd;
    //半决赛开始
    public KeyValuePair<int, DateTime> semiStart;
    //半决赛结束
    public KeyValuePair<int, DateTime> semiEnd;
    //决赛准备阶段开始
    public KeyValuePair<int, DateTime> finalPrepareStart;
    //决赛准备阶段结束
    public KeyValuePair<int, DateTime> finalPrepareEnd;
    //决赛开始
    public KeyValuePair<int, DateTime> finalStart;
    //决赛结束
    public KeyValuePair<int, DateTime> finalEnd;
    //配置的半决赛和决赛副本ID
    public int[] dungeonAry = new int[3];

    #region 日常
    //得分点坐标
    public Util.Vec2 scorePoint;
    //得分点区域
    public double radius;
    //得分点积分
    public int CenterScore;
    //buff状态（是否正在读条）
    public bool isBuffLoading;
    //得分状态（是否正在读条）
    public bool isScoreLoading;
    //得分源CD时间
    public float CenterCD;
    //采集buff物品CD时间
    public float BuffCollectCD;
    //自身信息
    public int curUid;
    #endregion

    #region 家族战时间
    //未激活
    public DateTime SelectStartTime;
    //选拔开始 | 未激活
    public DateTime SelectEndTime;
    //选拔结束 | 准备半决赛
    public DateTime SemiPrepareStartTime;
    //准备半决赛 | 半决赛准备
    public DateTime SemiPrepareEndTime;
    //半决赛准备 | 半决赛开始
    public DateTime SemiStartTime;
    //半决赛开始 | 准备决赛
    public DateTime SemiEndTime;
    //准备决赛 | 决赛准备
    public DateTime FinalPrepareStartTime;
    //决赛准备 | 决赛开始
    public DateTime FinalPrepareEndTime;
    //决赛开始 | 未激活
    public DateTime FinalStartTime;
    //决赛结束 | 未激活
    public DateTime FinalEndTime;
    #endregion

    #region 家族战信息
    // 家族战当前状态
    public State myState;
    // 当前阶段选择的排行榜类型
    public int RankType;

    /// <summary>
    /// Set only at the end of `InitFromXML`. It stops that method from re-adding `buffInfo` keys
    /// and keeps `Update` idle until the schedule exists.
    /// </summary>
    bool InitFinish = false;
    #endregion

    #region 结算界面
    /// <summary>
    /// Filled elsewhere for the settlement panel; `BattleResult.Reset` clears its lists but not its
    /// scores or names.
    /// </summary>
    public BattleResult Result = new BattleResult();
    #endregion

    #region 数据字典
    // 本届家族战比赛信息
    public Dictionary<int, List<BattleFamiyInfo>> familyDic = new Dictionary<int, List<BattleFamiyInfo>>();
    // 名次
    public List<KeyValuePair<int, string>> winnerList = new List<KeyValuePair<int, string>>();
    // 冠军
    public string winnerFamily;
    // 往届战力
    public List<KeyValuePair<int, string>> oldWinnerList = new List<KeyValuePair<int, string>>();
    // 得分排行家族最终列表
    public List<string> FamilyNameList = new List<string>();
    // 得分排行家族分数最终列表
    public List<int> FamilyScoreList = new List<int>();
    // buff数据
    public Dictionary<int, BattleBuffInfo> buffInfo = new Dictionary<int, BattleBuffInfo>();
    // 分数Top3
    public Dictionary<string, BattleMemInfo> top3ScoreDic = new Dictionary<string, BattleMemInfo>();
    // 采集物Top3
    public Dictionary<string, BattleMemInfo> top3CollectionDic = new Dictionary<string, BattleMemInfo>();
    #endregion
    /// <summary>
    /// True while a member-page request is in flight, so `OpenOptMember` cannot send a second one.
    /// `OnMemberList` and `Reset` clear it.
    /// </summary>
    private bool isSendMemberList = false;
    #region 参赛选手界面
    public TimeSpan limitTime;
    // 剩余参赛时间
    public TimeSpan RestTime;
    public bool IsStarted = false;
    // 玩家是否为观众（不能参加本届比赛）
    public bool IsAudience;
    // 是否全部完成
    private bool IsDone = false;
    /// <summary>
    /// Filter code sent with every member-page request. `OpenMemberByFilter` changes it and `Reset`
    /// restores it to 1.
    /// </summary>
    private int _sortFilter = 1;

    /// <summary>
    /// Accumulates every member page received; `ContainsMember` updates existing entries by uid
    /// instead of adding duplicates.
    /// </summary>
    public List<FamilyBattleMemberInfo> memberList = new List<FamilyBattleMemberInfo>();
    /// <summary>
    /// Members chosen to fight. It is replaced from the server only while `isSubmitListChanged` is
    /// false, so local edits survive page refreshes.
    /// </summary>
    public List<FamilyBattleMemberInfo> submitList = new List<FamilyBattleMemberInfo>();
    // 参赛列表已更改且未保存
    public bool isSubmitListChanged = false;

    /// <summary>
    /// Last page number the server returned; the next request asks for this value plus one.
    /// </summary>
    public int curMemberPage = 0;
    /// <summary>
    /// Page count derived from the server's total, ten members per page.
    /// </summary>
    private int totalMemberPage = 0;

    /// <summary>
    /// Selects the `SortMemberList` key: true puts online members first, false sorts by power from
    /// highest to lowest.
    /// </summary>
    public bool sortFlag = true;

    #endregion

    #region 家族战得分
    /// <summary>
    /// Raised by `CenterScore` on each confirmed score collect and zeroed by `ShowBattleInfo` when
    /// a match view opens.
    /// </summary>
    public int myScore;

    /// <summary>
    /// Count of confirmed buff-item collects in the current match; also zeroed by `ShowBattleInfo`.
    /// </summary>
    public int myCollection;

    #endregion

    #region 观众排行
    public int AudienceCnt;
    public List<FamilyInfo> RankList = new List<FamilyInfo>();

    public FamilyInfo RankOwnInfo = new FamilyInfo();

    public int weekRank;
    public int weekValue;
    #endregion
    #endregion

    private static FamilyBattleManager mInst;
    /// <summary>
    /// Created lazily on first access and reused afterwards. The public constructor still allows
    /// separate instances that would not share this state.
    /// </summary>
    public static FamilyBattleManager inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new FamilyBattleManager();
            }
            return mInst;
        }
    }

    public FamilyBattleManager()
    {
    }

    #region Method
    /// <summary>
    /// True only inside the family-war dungeon while a semifinal or final is actually running. The
    /// enter states and every other state give false.
    /// </summary>
    public bool IsExceedPrepareTime
    {
        get
        {
            if (isInFamilyWar)
            {
                DateTime curTime = RefreshTimer.inst.GetSyncTime();

                if (myState == State.SemiEnter)
                {
                    return false;
                }
                else if (myState == State.SemiProcess)
                {
                    return true;
                }
                else if (myState == State.FinalEnter)
                {
                    return false;
                }
                else if (myState == State.FinalProcess)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Adds the configured points per score-source collect, so five collects with `CenterScore` 20
    /// give 100.
    /// </summary>
    public void AddScore()
    {
        myScore += CenterScore;
    }
    public void AddCollection()
    {
        myCollection++;
    }

    /// <summary>
    /// Identifies the family-war map by dungeon mode Dungeon, a non-null current dungeon and
    /// dungeon type 22.
    /// </summary>
    public bool isInFamilyWar
    {
        get
        {
            bool result = false;
            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon && PLAYER.CurDungeonInfo != null)
            {
                if (PLAYER.CurDungeonInfo.DungeonType == 22)
                    result = true;
            }
            return result;
        }
    }

    public bool IsFamilyRewardEnable
    {
        get
        {
            bool result = false;
            // Reward is available while the player's `FamilyWarReward` currency counter is zero.
            result = PLAYER.Currrencise[CurrenciesType.FamilyWarReward] == 0;
            return result;
        }
    }

    /// <summary>
    /// True only while `RestOptTime` is strictly positive, so the moment the prepare deadline
    /// passes the roster can no longer be edited.
    /// </summary>
    public bool CanOption
    {
        get
        {
            return RestOptTime.TotalSeconds > 0;
        }
    }
    /// <summary>
    /// Time left until the end of the current prepare window. It is the semi deadline in
    /// `SemiPrepare` or `SelectEnd`, the final deadline in `FinalPrepare`, and zero otherwise.
    /// </summary>
    public TimeSpan RestOptTime
    {
        get
        {
            TimeSpan res = new TimeSpan();
            DateTime curTime = RefreshTimer.inst.GetSyncTime();
            if (myState == State.SemiPrepare || myState == State.SelectEnd)
            {
                // Builds today's date at the configured time, then shifts it by weekday
                // difference. With a deadline of "4|21:00" on Tuesday (2) at 20:00 it lands on
                // Thursday 21:00, leaving 2 days 1 hour.
                DateTime time = new DateTime(curTime.Year, curTime.Month, curTime.Day, semiPrepareEnd.Value.Hour,
                    semiPrepareEnd.Value.Minute, semiPrepareEnd.Value.Second);
                int day = semiPrepareEnd.Key - (int)curTime.DayOfWeek;
                time = time.AddDays(day);
                res = time - curTime;
            }
            else if (myState == State.FinalPrepare)
            {
                DateTime time = new DateTime(curTime.Year, curTime.Month, curTime.Day, finalPrepareEnd.Value.Hour,
                    finalPrepareEnd.Value.Minute, finalPrepareEnd.Value.Second);
                int day = finalPrepareEnd.Key - (int)curTime.DayOfWeek;
                time = time.AddDays(day);
                res = time - curTime;
            }
            return res;
        }
    }
    #endregion

    #region Methods for HTTP

    /// <summary>
    /// Rebuilds the bracket from the war-list message, loads the schedule, computes the state, then
    /// opens or refreshes the entry panel.
    /// </summary>
    public void Init(PKS_ZC_FAMILY_WAR_LIST msg)
    {
        curUid = msg.uid;
        // Clears the group lists in place, so keys 1 and 2 can remain with empty lists when this
        // message has no semifinalists.
        foreach (List<BattleFamiyInfo> data in familyDic.Values)
        {
            data.Clear();
        }
        winnerList.Clear();
        oldWinnerList.Clear();
        for (int i = 0; i < msg.familyList.Count; i++)
        {
            // Ranks are split by value: 2 and 3 go to group 1, 1 and 4 go to group 2, 5 and 6 are
            // finalists, 7 is the champion. Any other value is ignored.
            int rank = msg.familyList[i].sort;
            if (rank == 2 || rank == 3)
            {
                BattleFamiyInfo info = new BattleFamiyInfo();
                info.Name = msg.familyList[i].familyName;
                info.Id = msg.familyList[i].fid;
                info.Rank = msg.familyList[i].sort;
                AddItemToFamilyDic(1, info);
            }
            else if (rank == 1 || rank == 4)
            {
                BattleFamiyInfo info = new BattleFamiyInfo();
                info.Name = msg.familyList[i].familyName;
                info.Id = msg.familyList[i].fid;
                info.Rank = msg.familyList[i].sort;
                AddItemToFamilyDic(2, info);
            }
            else if (rank == 5 || rank == 6)
            {
                KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(
                    rank, msg.familyList[i].familyName);
                winnerList.Add(kvp);
            }
            else if (rank == 7)
            {
                // Assigned only when a rank-7 entry arrives, so otherwise the previous champion
                // name stays until `Reset`.
                winnerFamily = msg.familyList[i].familyName;
            }
        }
        foreach (PKS_ZC_FAMILY_SIMPLE_INFO i in msg.hitoryList)
        {
            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i.sort, i.familyName);
            oldWinnerList.Add(kvp);
        }

        // The order matters: groups are sorted before `GetDungeonID` reads their positions, and
        // `InitFromXML` must run before `UpdateState` reads the configured times.
        SortFamilyDic();
        InitFromXML();
        UpdateState();
        // Players the server marks as unable to fight become audience, which `Update` and
        // `ShowBattleInfo` use to set observer mode.
        IsAudience = !msg.CanWar;

        if (!UI.IsPanelVisible<Panel_FamilyBattleEntry>())
        {
            Panel_FamilyBattleEntry panel = UI.GetPanel<Panel_FamilyBattleEntry>();
            panel.SetVisible(true, false);
        }
        else
        {
            Panel_FamilyBattleEntry panel = UI.GetPanel<Panel_FamilyBattleEntry>();
            panel.Invalidate();
        }
    }

    /// <summary>
    /// Sorts each group by ascending rank: group 1 becomes rank 2 then 3, and group 2 becomes rank
    /// 1 then 4. Finalists and past winners are sorted by their key.
    /// </summary>
    private void SortFamilyDic()
    {
        foreach (KeyValuePair<int, List<BattleFamiyInfo>> kvp in familyDic)
        {
            List<BattleFamiyInfo> list = kvp.Value;
            list.Sort(
                delegate(BattleFamiyInfo f1, BattleFamiyInfo f2)
                {
                    return f1.Rank.CompareTo(f2.Rank);
                });
        }
        winnerList.Sort(
            delegate(KeyValuePair<int, string> kvp1, KeyValuePair<int, string> kvp2)
            {
                return kvp1.Key.CompareTo(kvp2.Key);
            });
        oldWinnerList.Sort(
            delegate(KeyValuePair<int, string> kvp1, KeyValuePair<int, string> kvp2)
            {
                return kvp1.Key.CompareTo(kvp2.Key);
            });
    }

    /// <summary>
    /// Converts each configured weekday and time into a date in the current week, then picks the
    /// first window that contains now. Starts are inclusive and ends are exclusive.
    /// </summary>
    public void UpdateState()
    {
        DateTime now = RefreshTimer.inst.GetSyncTime();

        SelectStartTime = GetResponseTime(selectStart.Key, selectStart.Value.Hour, selectStart.Value.Minute, selectStart.Value.Second, now);
        SelectEndTime = GetResponseTime(selectEnd.Key, selectEnd.Value.Hour, selectEnd.Value.Minute, selectEnd.Value.Second, now);
        SemiPrepareStartTime = GetResponseTime(semiPrepareStart.Key, semiPrepareStart.Value.Hour, semiPrepareStart.Value.Minute, semiPrepareStart.Value.Second, now);
        SemiPrepareEndTime = GetResponseTime(semiPrepareEnd.Key, semiPrepareEnd.Value.Hour, semiPrepareEnd.Value.Minute, semiPrepareEnd.Value.Second, now);
        SemiStartTime = GetResponseTime(semiStart.Key, semiStart.Value.Hour, semiStart.Value.Minute, semiStart.Value.Second, now);
        SemiEndTime = GetResponseTime(semiEnd.Key, semiEnd.Value.Hour, semiEnd.Value.Minute, semiEnd.Value.Second, now);
        FinalPrepareStartTime = GetResponseTime(finalPrepareStart.Key, finalPrepareStart.Value.Hour, finalPrepareStart.Value.Minute, finalPrepareStart.Value.Second, now);
        FinalPrepareEndTime = GetResponseTime(finalPrepareEnd.Key, finalPrepareEnd.Value.Hour, finalPrepareEnd.Value.Minute, finalPrepareEnd.Value.Second, now);
        FinalStartTime = GetResponseTime(finalStart.Key, finalStart.Value.Hour, finalStart.Value.Minute, finalStart.Value.Second, now);
        FinalEndTime = GetResponseTime(finalEnd.Key, finalEnd.Value.Hour, finalEnd.Value.Minute, finalEnd.Value.Second, now);

        // If now falls before `SelectStartTime` or exactly on `FinalEndTime`, no branch matches
        // and `myState` keeps its previous value.
        if (now >= SelectStartTime && now < SelectEndTime)
        {
            myState = State.SelectStart;
        }
        else if (now >= SelectEndTime && now < SemiPrepareStartTime)
        {
            myState = State.SelectEnd;
        }
        else if (now >= SemiPrepareStartTime && now < SemiPrepareEndTime)
        {
            myState = State.SemiPrepare;
        }
        else if (now >= SemiPrepareEndTime && now < SemiStartTime)
        {
            myState = State.SemiEnter;
        }
        else if (now >= SemiStartTime && now < SemiEndTime)
        {
            myState = State.SemiProcess;
        }
        else if (now >= SemiEndTime && now < FinalPrepareEndTime)
        {
            myState = State.FinalPrepare;
        }
        else if (now >= FinalPrepareEndTime && now < FinalStartTime)
        {
            myState = State.FinalEnter;
        }
        else if (now >= FinalStartTime && now < FinalEndTime)
        {
            myState = State.FinalProcess;
        }
        else if (now > FinalEndTime)
        {
            myState = State.SelectStart;
        }
    }

    /// <summary>
    /// `DayOfWeek` counts Sunday as 0, so dates are anchored to a Sunday-started week. On Friday
    /// (5), day 3 at 20:00 gives `deltaDay` -2, which is Wednesday of the same week at 20:00.
    /// </summary>
    private DateTime GetResponseTime(int day, int hour, int min, int sec, DateTime curTime)
    {
        int deltaDay = 0;
        DateTime time = new DateTime(curTime.Year, curTime.Month, curTime.Day, hour, min, sec);
        deltaDay = day - (int)curTime.DayOfWeek;
        time = time.AddDays(deltaDay);
        return time;
    }

    /// <summary>
    /// Runs once because of `InitFinish`; a second call would otherwise throw when `buffInfo.Add`
    /// meets existing keys.
    /// </summary>
    public void InitFromXML()
    {
        if (InitFinish) { return; }
        DataProperty.Data data = DataListManager.inst.GetData("FamilyConfig", 1);
        // Each schedule entry is "weekday|time". Only the Hour, Minute and Second of the parsed
        // time are used later; the date part parsed today is ignored.
        string[] dataTime = data.GetString("SelectionStart").Split('|');
        selectStart = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("SelectionEnd").Split('|');
        selectEnd = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("SemiFinalsPrepareStart").Split('|');
        semiPrepareStart = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("SemiFinalsPrepareEnd").Split('|');
        semiPrepareEnd = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("SemiFinalsStart").Split('|');
        semiStart = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("SemiFinalsEnd").Split('|');
        semiEnd = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("FinalsPrepareStart").Split('|');
        finalPrepareStart = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("FinalsPrepareEnd").Split('|');
        finalPrepareEnd = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("FinalsStart").Split('|');
        finalStart = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        dataTime = data.GetString("FinalsEnd").Split('|');
        finalEnd = new KeyValuePair<int, DateTime>(ZALVEROUtil.ToInt(dataTime[0]), DateTime.Parse(dataTime[1]));
        // Indices 0 and 1 are the two semifinal dungeons, and index 2 is the final dungeon.
        dungeonAry[0] = data.GetInt("SemiFinalDungeonId1");
        dungeonAry[1] = data.GetInt("SemiFinalDungeonId2");
        dungeonAry[2] = data.GetInt("FinalDungeonId");
        float posX = data.GetFloat("CollectPositionX");
        float posY = data.GetFloat("CollectPositionY");
        scorePoint = new Util.Vec2(posX, posY);
        radius = data.GetFloat("CollectPositionLength");
        CenterCD = data.GetFloat("SourceCollectCD");
        BuffCollectCD = data.GetFloat("CountCollectCD");
        CenterScore = data.GetInt("WarSource");
        // Buff keys 1 to 6 equal their `Index`; 4 to 6 reuse the max times of 1 to 3. Other keys
        // make `UpdateBuffInfo` throw `KeyNotFoundException`.
        buffInfo.Add(1, InitBattleInfo(1, data.GetFloat("RestoreLifeBuffMaxTime")));
        buffInfo.Add(2, InitBattleInfo(2, data.GetFloat("AttackBuffMaxTime")));
        buffInfo.Add(3, InitBattleInfo(3, data.GetFloat("ScoreBuffMaxTime")));
        buffInfo.Add(4, InitBattleInfo(4, data.GetFloat("RestoreLifeBuffMaxTime")));
        buffInfo.Add(5, InitBattleInfo(5, data.GetFloat("AttackBuffMaxTime")));
        buffInfo.Add(6, InitBattleInfo(6, data.GetFloat("ScoreBuffMaxTime")));
        InitFinish = true;
    }

    private BattleBuffInfo InitBattleInfo(int index, float maxTime)
    {
        BattleBuffInfo info = new BattleBuffInfo();
        info.Index = index;
        info.MaxTime = maxTime;
        info.RestTime = 0f;
        return info;
    }

    /// <summary>
    /// Groups families by key, creating the list on the first add.
    /// </summary>
    private void AddItemToFamilyDic(int key, BattleFamiyInfo value)
    {
        if (familyDic.ContainsKey(key))
        {
            familyDic[key].Add(value);
        }
        else
        {
            List<BattleFamiyInfo> list = new List<BattleFamiyInfo>();
            list.Add(value);
            familyDic.Add(key, list);
        }
    }

    /// <summary>
    /// Matches the player's family by id against both semifinal groups, then requires the player to
    /// pass `PlayerIsTop` or `IsSecond`.
    /// </summary>
    public bool IsLeaderOfSemiCompetition()
    {
        foreach (KeyValuePair<int, List<BattleFamiyInfo>> kvp in familyDic)
        {
            foreach (BattleFamiyInfo info in kvp.Value)
            {
                if (info.Id == FamilyManager.Inst.RealTimeFamilyId)
                {
                    if (FamilyManager.Inst.PlayerIsTop() || FamilyManager.Inst.IsSecond())
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the semifinal check, finalists are matched by family name, because `winnerList`
    /// stores names only.
    /// </summary>
    public bool IsLeaderOfCompetition()
    {
        foreach (KeyValuePair<int, string> kvp in winnerList)
        {
            if (kvp.Value == FamilyManager.Inst.CurInfo.Name)
            {
                if (FamilyManager.Inst.PlayerIsTop() || FamilyManager.Inst.IsSecond())
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsMemberofSemiCompetition()
    {
        foreach (KeyValuePair<int, List<BattleFamiyInfo>> kvp in familyDic)
        {
            foreach (BattleFamiyInfo info in kvp.Value)
            {
                if (info.Id == FamilyManager.Inst.RealTimeFamilyId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsMemberOfCompetition()
    {
        foreach (KeyValuePair<int, string> kvp in winnerList)
        {
            if (kvp.Value == FamilyManager.Inst.CurInfo.Name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stores the requested rank type so the ranking panel knows which board the response belongs
    /// to.
    /// </summary>
    public void SendWeekRank(int type)
    {
        RankType = type;
        NET.GAME_REQ.FamilyRank(type);
    }

    public void OnRecRank()
    {
        Panel_Ranks panel = UI.GetPanel<Panel_Ranks>();
        panel.Refresh();
    }

    /// <summary>
    /// During a semifinal the action depends on group sizes. If both groups have 2 families, or
    /// both have 1, the callback runs. If only group 1 has 2, the player enters dungeon 0; if only
    /// group 2 has 2, dungeon 1. Any other combination does nothing.
    /// </summary>
    public void CheckWatch(Action callback)
    {
        DateTime time = RefreshTimer.inst.GetSyncTime();
        DateTime start = new DateTime(time.Year, time.Month, time.Day, semiStart.Value.Hour, semiStart.Value.Minute, semiStart.Value.Second);
        DateTime end = new DateTime(time.Year, time.Month, time.Day, finalStart.Value.Hour, finalStart.Value.Minute, finalStart.Value.Second);
        if (myState == State.SemiProcess)
        {
            //半决赛观看两课树，直接用观战按钮观战即可
            if (familyDic.ContainsKey(1) && familyDic[1].Count == 2 && familyDic.ContainsKey(2) && familyDic[2].Count == 2)
            {
                callback();
            }
            //一课树在观战，另外一课树没开赛，则用观战按钮去战场
            else if (familyDic.ContainsKey(1) && familyDic[1].Count == 2 && familyDic.ContainsKey(2) && familyDic[2].Count <= 1)
            {
                NET.GAME_REQ.Request_EnterFamilyWar(dungeonAry[0]);
            }
            //两课树在观战，另外一课树已经决赛结束，则用观战按钮去战场
            else if (familyDic.ContainsKey(1) && familyDic[1].Count <= 1 && familyDic.ContainsKey(2) && familyDic[2].Count == 2)
            {
                NET.GAME_REQ.Request_EnterFamilyWar(dungeonAry[1]);
            }
            //已经打入决赛，则观战按钮直接进入战场
            else if (familyDic.ContainsKey(1) && familyDic[1].Count == 1 && familyDic.ContainsKey(2) && familyDic[2].Count == 1)
            {
                callback();
            }
        }
        else if (myState == State.FinalProcess)
        {
            NET.GAME_REQ.Request_EnterFamilyWar(dungeonAry[2]);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyBattleCantWatch"));
        }
    }

    public void OrderByPower()
    {
        memberList.Sort(
            delegate(FamilyBattleMemberInfo m1, FamilyBattleMemberInfo m2)
            {
                // Comparing m2 against m1 sorts power from highest to lowest.
                return m2.power.CompareTo(m1.power);
            });
    }

    public void OrderByOnline()
    {
        memberList.Sort(
            delegate(FamilyBattleMemberInfo m1, FamilyBattleMemberInfo m2)
            {
                // `bool.CompareTo` ranks true above false, so the reversed comparison lists online
                // members first.
                return m2.isOnline.CompareTo(m1.isOnline);
            });
    }

    /// <summary>
    /// If the entry panel is already showing, the bracket is loaded, so the player enters directly;
    /// otherwise fresh war info is requested.
    /// </summary>
    public void OpenFamilyBattleEntry()
    {
        if (UI.IsPanelVisible<Panel_FamilyBattleEntry>())
        {
            FamilyBattleManager.inst.Enter();
        }
        else
        {
            NET.GAME_REQ.Request_GetFamilyWarInfo();
        }
    }

    public void UpdateFamilyBattleEntry()
    {
        NET.GAME_REQ.Request_GetFamilyWarInfo();
    }

    /// <summary>
    /// Requests the next page only when no request is pending. When the last page is already
    /// loaded, a no-record tip is shown instead. On first open `totalMemberPage` is 0, so the
    /// request always goes out.
    /// </summary>
    public void OpenOptMember()
    {
        if (!isSendMemberList)
        {
            if (curMemberPage == totalMemberPage && totalMemberPage > 0)
            {
                UI.FloatingBox(TEXT.LABEL("FamilyNoRecord"));
                return;
            }
            isSendMemberList = true;
            UI.Wait();
            NET.GAME_REQ.Request_OpenFamilyWarMember(_sortFilter, curMemberPage + 1);
        }
    }

    /// <summary>
    /// Restarts paging at page 1 with the new filter. It does not set the in-flight guard, so it
    /// can overlap a pending page request.
    /// </summary>
    public void OpenMemberByFilter(int filter)
    {
        _sortFilter = filter;
        UI.Wait();
        NET.GAME_REQ.Request_OpenFamilyWarMember(_sortFilter, 1);
    }

    /// <summary>
    /// Marks the match as finished so later `UpdateBattleInfo` calls stop reopening the battle
    /// panel, then swaps the in-match panels for the settlement panel.
    /// </summary>
    public void OnRecResult()
    {
        IsDone = true;
        Actor.DestroyAutoHunt();
        UI.GetPanel<Panel_Collection>().SetVisible(false);
        UI.GetPanel<Panel_FamilyBattle>().SetVisible(false);
        Panel_FamilyBattleSettleAccounts panel = UI.GetPanel<Panel_FamilyBattleSettleAccounts>();
        panel.SetVisible(true, false);
    }

    /// <summary>
    /// Merges a page into `memberList`, re-sorts it and, if there are no unsaved edits, refreshes
    /// `submitList`. It always ends by releasing the wait and showing the member panel.
    /// </summary>
    public void OnMemberList(Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_MEMVER_LIST msg)
    {
        isSendMemberList = false;
        Panel_FamilyBattleMember panel = UI.GetPanel<Panel_FamilyBattleMember>();
        if (panel.IsVisible() && msg.AllMembers.Count == 0)
        {
            UI.ReleaseWait();
            UI.FloatingBox(TEXT.LABEL("FamilyNoRecord"));
        }
        curMemberPage = msg.Page;
        // Rounds up to whole pages of ten: a total of 25 gives (25 + 9) / 10 = 3, and 0 gives 0.
        totalMemberPage = (msg.MaxCount + 9) / 10;
        foreach (PKS_ZC_FAMILY_WAR_MEMBER_INFO t in msg.AllMembers)
        {
            if (!ContainsMember(t))
            {
                FamilyBattleMemberInfo newMember = new FamilyBattleMemberInfo();
                newMember.uid = t.uid;
                newMember.memberName = t.name;
                newMember.power = t.power;
                newMember.isOnline = t.isOnline;
                // Stores the time since last login as a `TimeSpan` from the synced clock; the
                // server string must be parseable by `DateTime.Parse`.
                newMember.ts = RefreshTimer.inst.GetSyncTime() - DateTime.Parse(t.lastLoginTime);
                memberList.Add(newMember);
            }
        }
        // An empty first page means the filter matched nobody, so earlier pages are dropped rather
        // than merged.
        if (msg.AllMembers.Count == 0 && curMemberPage == 1)
        {
            memberList.Clear();
        }
        // `List.Sort` is not stable, so members that tie on the active key may change relative
        // order between refreshes.
        memberList.Sort(new Comparison<FamilyBattleMemberInfo>(SortMemberList));
        if (!isSubmitListChanged)
        {
            // An empty `WarMembers` list leaves the current selection unchanged instead of
            // clearing it.
            if (msg.WarMembers.Count > 0)
            {
                submitList.Clear();
            }
            foreach (PKS_ZC_FAMILY_WAR_MEMBER_INFO t in msg.WarMembers)
            {
                FamilyBattleMemberInfo newMember = new FamilyBattleMemberInfo();
                newMember.uid = t.uid;
                newMember.memberName = t.name;
                newMember.power = t.power;
                newMember.isOnline = t.isOnline;
                newMember.isInSubmitList = true;
                newMember.ts = RefreshTimer.inst.GetSyncTime() - DateTime.Parse(t.lastLoginTime);
                submitList.Add(newMember);
            }
        }
        OnRefreshRecord();
    }

    public void ClearChange()
    {
        memberList.Clear();
        submitList.Clear();
        isSubmitListChanged = false;        
    }
    
    /// <summary>
    /// Compares only one key at a time: online status when `sortFlag` is set, otherwise power from
    /// highest to lowest. Ties return 0.
    /// </summary>
    private int SortMemberList(FamilyBattleMemberInfo m1, FamilyBattleMemberInfo m2)
    {
        if (sortFlag)
        {
            if (m1.isOnline && !m2.isOnline)
            {
                return -1;
            }
            else if (!m1.isOnline && m2.isOnline)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            if (m1.power > m2.power)
            {
                return -1;
            }
            else if (m1.power < m2.power)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Sends the uids in `submitList` order; `isSubmitListChanged` stays true until
    /// `OnSaveSubmitList` sees result 0.
    /// </summary>
    public void SubmitMemberList()
    {
        List<int> uids = new List<int>();
        foreach (FamilyBattleMemberInfo info in submitList)
        {
            uids.Add(info.uid);
        }
        NET.GAME_REQ.Request_SaveFamilyWarMember(uids);
    }

    /// <summary>
    /// Result 0 clears the unsaved flag; `RESULT.ERROR` shows an error, and any other code shows
    /// nothing.
    /// </summary>
    public void OnSaveSubmitList(Message.Server.Game.Protocol.ZC.PKS_ZC_SAVE_FAMILY_WAR_MEMBER msg)
    {
        if (msg.Result == 0)
        {
            FamilyBattleManager.inst.isSubmitListChanged = false;
            UI.FloatingBox(TEXT.MESSAGE("SaveWarMemberSuccess"));
        }
        else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_SAVE_FAMILY_WAR_MEMBER.RESULT.ERROR)
        {
            UI.FloatingBox(TEXT.MESSAGE("SaveWarMemberError"));
        }
    }

    public void Request_OBReward()
    {
        NET.GAME_REQ.Request_FamilyBattleObserver();
    }

    public void GetReward()
    {
        UI.Wait();
        NET.GAME_REQ.Request_GetFamilyWarReward();
    }

    /// <summary>
    /// Each reward string is a '|'-separated list parsed item by item. A null or empty string gives
    /// an empty list, so the panel can show one category alone.
    /// </summary>
    public void OnGetReward(Message.Server.Game.Protocol.ZC.PKS_ZC_GET_FAMILY_WAR_REWARD msg)
    {
        UI.ReleaseWait();
        if (msg.Result == 0)
        {
            List<PLAYER.RewardInfo> lstFamilyWar = new List<PLAYER.RewardInfo>();
            List<PLAYER.RewardInfo> lstGuide = new List<PLAYER.RewardInfo>();
            if (!string.IsNullOrEmpty(msg.FamilyWar))
            {
                string[] rewards = msg.FamilyWar.Split('|');
                foreach (string reward in rewards)
                {
                    lstFamilyWar.Add(PLAYER.ParseReward(reward));
                }
            }
            if (!string.IsNullOrEmpty(msg.Guide))
            {
                string[] rewards = msg.Guide.Split('|');
                foreach (string reward in rewards)
                {
                    lstGuide.Add(PLAYER.ParseReward(reward));
                }
            }
            Panel_FamilyBattleRewardReceive panel = UI.GetPanel<Panel_FamilyBattleRewardReceive>();
            panel.Init(lstFamilyWar, lstGuide);
            panel.SetVisible(true, false);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("BoxGetFailed"));
        }
    }

    /// <summary>
    /// Finds the player's family by its position in the sorted groups. The first entry of either
    /// group (rank 2 or rank 1) maps to dungeon 0, the second entry (rank 3 or rank 4) to dungeon
    /// 1, and anything else to -1.
    /// </summary>
    private int GetDungeonID()
    {
        if ((familyDic.ContainsKey(1) && FamilyManager.Inst.RealTimeFamilyId == familyDic[1][0].Id) ||
            (familyDic.ContainsKey(2) && FamilyManager.Inst.RealTimeFamilyId == familyDic[2][0].Id))
        {
            return dungeonAry[0];
        }
        else if ((familyDic.ContainsKey(1) && familyDic[1].Count > 1 && FamilyManager.Inst.RealTimeFamilyId == familyDic[1][1].Id) ||
            (familyDic.ContainsKey(2) && familyDic[2].Count > 1 && FamilyManager.Inst.RealTimeFamilyId == familyDic[2][1].Id))
        {
            return dungeonAry[1];
        }
        return -1;
    }

    /// <summary>
    /// Sends the enter request only in semifinal or final enter/process states. The semifinal
    /// dungeon comes from `GetDungeonID`, which can be -1, and that value is sent as is.
    /// </summary>
    public void Enter()
    {
        DateTime now = RefreshTimer.inst.GetSyncTime();
        DateTime time = new DateTime(now.Year, now.Month, now.Day, semiPrepareEnd.Value.Hour,
            semiPrepareEnd.Value.Minute, semiPrepareEnd.Value.Second);
        int day = semiPrepareEnd.Key - (int)now.DayOfWeek;
        time = time.AddDays(day);

        DateTime final = new DateTime(now.Year, now.Month, now.Day, finalPrepareEnd.Value.Hour,
            finalPrepareEnd.Value.Minute, finalPrepareEnd.Value.Second);
        day = finalPrepareEnd.Key - (int)now.DayOfWeek;
        final = final.AddDays(day);

        if (myState == State.SemiEnter || myState == State.SemiProcess)
        {
            UI.Wait();
            int dunId = GetDungeonID();
            NET.GAME_REQ.Request_EnterFamilyWar(dunId);
        }
        else if (myState == State.FinalEnter || myState == State.FinalProcess)
        {
            UI.Wait();
            NET.GAME_REQ.Request_EnterFamilyWar(dungeonAry[2]);
        }
    }

    /// <summary>
    /// The entry panel is hidden only on success; a failed result leaves it visible.
    /// </summary>
    public void OnEnter(Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_FAMILY_WAR msg)
    {
        if (msg.Result == 0)
        {
            UI.SetVisiblePanel<Panel_FamilyBattleEntry>(false, false);
        }
    }

    /// <summary>
    /// Skips once `OnRecResult` has marked the match done, so late battle updates cannot cover the
    /// settlement panel.
    /// </summary>
    public void UpdateBattleInfo()
    {
        if (IsDone) { return; }
        if (UI.IsPanelVisible<Panel_FamilyBattleEntry>())
        {
            UI.SetVisiblePanel<Panel_FamilyBattleEntry>(false, false);
        }
        Panel_FamilyBattle panel = UI.GetPanel<Panel_FamilyBattle>();
        panel.UpdateBattleInfo();
        panel.SetVisible(true, false);
        panel.Invalidate();
    }

    public void UpdateBuffInfo(int index)
    {
        Panel_FamilyBattle panel = UI.GetPanel<Panel_FamilyBattle>();
        panel.UpdateBuff(buffInfo[index].Index);
    }

    /// <summary>
    /// Refreshes each listed buff; every entry must be a key that `InitFromXML` added.
    /// </summary>
    public void UpdateBuffsInfo(List<int> list)
    {
        Panel_FamilyBattle panel = UI.GetPanel<Panel_FamilyBattle>();
        for (int i = 0; i < list.Count; i++)
        {
            panel.UpdateBuff(buffInfo[list[i]].Index);
        }
    }

    /// <summary>
    /// Starts a match view by clearing the done flag and personal counters. Audience players also
    /// lose the attack panel, and the leave-dungeon button is hidden for everyone.
    /// </summary>
    public void ShowBattleInfo()
    {
        if (UI.IsPanelVisible<Panel_FamilyBattleEntry>())
        {
            UI.SetVisiblePanel<Panel_FamilyBattleEntry>(false, false);
        }
        IsDone = false;
        myScore = 0;
        myCollection = 0;
        Panel_FamilyBattle panel = UI.GetPanel<Panel_FamilyBattle>();
        panel.SetVisible(true, false);
        panel.UpdateOwnScore();
        if (IsAudience)
        {
            UI.GetPanel<Panel_Attack>().SetVisible(false);
        }
        UI.GetPanel<Panel_PlayerInfoSimple>().LeaveDungeon.gameObject.SetActive(false);
    }

    private FamilyBattleMemberInfo GetMemberInfo(int uid)
    {
        foreach (FamilyBattleMemberInfo info in memberList)
        {
            if (uid == info.uid)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Also copies fresh status, name, power and login age into a matching entry, so a repeated
    /// page refreshes existing rows instead of duplicating them.
    /// </summary>
    private bool ContainsMember(PKS_ZC_FAMILY_WAR_MEMBER_INFO m)
    {
        foreach (FamilyBattleMemberInfo info in memberList)
        {
            if (info.uid == m.uid)
            {
                info.isOnline = m.isOnline;
                info.memberName = m.name;
                info.power = m.power;
                info.ts = RefreshTimer.inst.GetSyncTime() - DateTime.Parse(m.lastLoginTime);
                return true;
            }
        }
        return false;
    }

    private bool InWarMember(int uid)
    {
        foreach (FamilyBattleMemberInfo info in submitList)
        {
            if (info.uid == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shared exit of the member-list flow: it releases the wait and then either redraws the open
    /// panel or opens it.
    /// </summary>
    public void OnRefreshRecord()
    {
        UI.ReleaseWait();
        Panel_FamilyBattleMember panel = UI.GetPanel<Panel_FamilyBattleMember>();
        if (panel.IsVisible())
        {
            panel.Invalidate();
        }
        else
        {
            panel.SetVisible(true, false);
        }
    }

    /// <summary>
    /// Clears roster paging and winner data but keeps `familyDic`, the schedule, `myState` and
    /// `InitFinish`, so the config is not reloaded.
    /// </summary>
    public void Reset()
    {
        memberList.Clear();
        submitList.Clear();
        isSubmitListChanged = false;
        curMemberPage = 0;
        totalMemberPage = 0;
        isSendMemberList = false;
        _sortFilter = 1;
        winnerList.Clear();
        winnerFamily = string.Empty;
        oldWinnerList.Clear();
    }

    public void ClearSubmitList()
    {
        isSubmitListChanged = false;
        submitList.Clear();
        memberList.Clear();
    }

    /// <summary>
    /// The prompt appears only outside dungeons; a yes answer reuses the normal entry flow.
    /// </summary>
    public void OnNoticeFamilyMember(Message.Server.Game.Protocol.ZC.PKS_ZC_NOTICE_FAMILY_WAR_MEMBER msg)
    {
        if (!PLAYER.IsInDungeon)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("FamilyWarNoticeMember"), MsgBoxCallback);
        }
    }

    private void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            OpenFamilyBattleEntry();
        }
    }

    /// <summary>
    /// Opens the channeling panel once on entering the score radius; `isScoreLoading` prevents
    /// reopening on each call while inside.
    /// </summary>
    public void CheckScoreRange()
    {
        double dis = Util.Vec2.GetRange(scorePoint, PLAYER.CurrentActor.Info.cPos);
        if (dis <= radius && !isScoreLoading)
        {
            isScoreLoading = true;
            Panel_FamilyBattleScoreLoading panel = UI.GetPanel<Panel_FamilyBattleScoreLoading>();
            panel.SetVisible(true, false);
        }
    }

    /// <summary>
    /// Called when channeling ends. It clears the loading flag and sends the collect only if the
    /// player is still in range and the loading panel is still visible.
    /// </summary>
    public void CheckSendScore()
    {
        double dis = Util.Vec2.GetRange(scorePoint, PLAYER.CurrentActor.Info.cPos);
        isScoreLoading = false;
        if (dis <= radius && UI.IsPanelVisible<Panel_FamilyBattleScoreLoading>())
        {
            FamilyBattleManager.inst.CollectItem();
        }
    }

    /// <summary>
    ///采集buff物品
    /// </summary>
    /// <param name="goodsId">gooodsId</param>
    public void CollectItem(int goodsId)
    {
        // Type 1 is a buff-item collect identified by `goodsId`.
        NET.GAME_REQ.Request_CollectItem(1, goodsId);
    }
    /// <summary>
    /// 采集得分源
    /// </summary>
    public void CollectItem()
    {
        isScoreLoading = false;
        // Type 2 is the score source, which needs no goods id, so 0 is sent.
        NET.GAME_REQ.Request_CollectItem(2, 0);
    }

    /// <summary>
    /// Counts only successful collects, and ignores them while the local actor is dead or dizzy.
    /// Type 1 adds a collection and shows a buff tip keyed by `sort`, with sort 0 meaning an empty
    /// buff. Type 2 adds `CenterScore` and redraws the score.
    /// </summary>
    public void OnFamilyWarCollect(Message.Server.Game.Protocol.ZC.PKS_ZC_COLLECT_ITEM msg)
    {
        if (msg.Result == 0)    //成功
        {
            if (PLAYER.CurrentActor)
            {
                if (PLAYER.CurrentActor.IsDead || PLAYER.CurrentActor.Info.IsDizzy)
                {
                    return;
                }
            }

            if (msg.type == 1)
            {
                AddCollection();
                if (msg.sort == 0)
                {
                    UI.FloatingBox(TEXT.MESSAGE("FamilyBattleNullBuffTip"),100,default(Color),400,"UI","Sound/system/button_click_2");
                }
                else
                {
                    UI.FloatingBox(TEXT.MESSAGE("FamilyBattleBuffTip" + msg.sort), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                }
            }
            else if (msg.type == 2)
            {
                AddScore();
                Panel_FamilyBattle panel = UI.GetPanel<Panel_FamilyBattle>();
                panel.UpdateOwnScore();
            }
        }
    }
    #endregion

    #region Method for battle
    #region Value of effect from Skill
    private Effect scoreEff = null;
    #endregion

    /// <summary>
    /// Runs every call once config is loaded, so `myState` follows the clock without new server
    /// messages. Inside the war map, the actor's observer flag is set to match `IsAudience`.
    /// </summary>
    public void Update()
    {
        if (!InitFinish) { return; }
        UpdateState();
        if (isInFamilyWar && PLAYER.CurrentActor != null)
        {
            if (IsAudience)
            {
                PLAYER.CurrentActorInfo.IsObserver = true;
            }
            else
            {
                PLAYER.CurrentActorInfo.IsObserver = false;
            }
        }
    }
    #endregion

    #region Class for Battle
    public class BattleMemInfo
    {
        public string Name;
        public int Score;

        public int Fid;
    }

    /// <summary>
    /// `MaxTime` comes from config; `RestTime` starts at 0 and is changed outside this file.
    /// </summary>
    public class BattleBuffInfo
    {
        public int Index;
        public float MaxTime;
        public float RestTime;
    }

    public class BattleFamiyInfo
    {
        public int Id;
        public string Name;
        public int Rank;
    }

    public class BattleResult
    {
        // Tow families score
        public int Score1;
        public int Score2;
        public string FName1;
        public string FName2;
        public int OwnScore;
        public int OwnCollect;
        public bool IsWin;

        public List<BattleMemInfo> SourceRank = new List<BattleMemInfo>();
        public List<BattleMemInfo> CollectRank = new List<BattleMemInfo>();
        public List<PLAYER.RewardInfo> ScoreReward = new List<PLAYER.RewardInfo>();
        public List<PLAYER.RewardInfo> FamilyReward = new List<PLAYER.RewardInfo>();

        public BattleResult()
        { }

        /// <summary>
        /// Clears only the rank and reward lists; scores, names and `IsWin` keep their last values.
        /// </summary>
        public void Reset()
        {
            SourceRank.Clear();
            CollectRank.Clear();
            ScoreReward.Clear();
            FamilyReward.Clear();
        }
    }
    #endregion
    /// <summary>
    /// The order follows the weekly windows that `UpdateState` checks, from selection through the
    /// final.
    /// </summary>
    public enum State
    {
        SelectStart,
        SelectEnd,
        SemiPrepare,
        SemiEnter,
        SemiProcess,
        FinalPrepare,
        FinalEnter,
        FinalProcess,
        FinalCheck,
        Over
    }
}
