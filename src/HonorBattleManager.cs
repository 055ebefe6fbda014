// The camp honour battle's schedule (CampConfig row 1), live top three, scores and ranking.
using System;
using System.Collections.Generic;

public class HonorBattleManager : Singleton<HonorBattleManager>
{
    public class RankInfo
    {
        public string Name = string.Empty;
        public int Score;
        public int Camp;
        public int Rank;
    }

    public class RankResInfo
    {
        public string Name = string.Empty;
        public int Scroe;
        public int KilledCnt;
        public int DeadCnt;
        public int Rank = -1;
        public string Hud;
    }

    /// <summary>
    /// Holds the live ranking by position: index rank - 1 holds the row for that rank.
    /// </summary>
    public List<RankInfo> RankInfos = new List<RankInfo>();
    /// <summary>
    /// Holds the final ranking per camp; each list is indexed by rank - 1, as in RankInfos.
    /// </summary>
    public Dictionary<int, List<RankInfo>> EndRankInfos = new Dictionary<int, List<RankInfo>>();
    /// <summary>
    /// Holds the rows of the paged ranking, keyed by a string. Its Count is what GetRestRank
    /// compares with TotalRankCnt and turns into a page number.
    /// </summary>
    public Dictionary<string, RankResInfo> RankList = new Dictionary<string, RankResInfo>();
    public RankResInfo RankOwnInfo = new RankResInfo();
    public int TotalRankCnt;
    public int FreedomKill, RoyalKill, FreedomScore, RoyalScore;
    public int OwnScore, OwnKill, OwnDead;
    /// <summary>1 Freedom, 2 Royal, 3 a draw.</summary>
    public int Winner;
    int mRankCamp;

    public bool InBattle { get { return Singleton<MapManager>.inst.PVPType == Util.PVPType.HonorBattle; } }

    /// <summary>
    /// Turns a time of day from CampConfig row 1 into a full DateTime on the synced clock's date. A
    /// missing row or an unparsable value gives DateTime.MinValue. Example: with end 21:00 and
    /// start 20:00, asking at 22:00 gives tomorrow at 20:00, and asking at 19:00 gives today at
    /// 20:00.
    /// </summary>
    DateTime ConfigTime(string key)
    {
        var data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        DateTime t, end;
        if (data == null || !DateTime.TryParse(data.GetString(key), out t))
            return DateTime.MinValue;
        // Once today's battle has ended, its times are the next day's.
        bool ended = DateTime.TryParse(data.GetString("HonorBattleEndTime"), out end) && now.TimeOfDay >= end.TimeOfDay;
        return now.Date.AddDays(ended ? 1 : 0) + t.TimeOfDay;
    }

    public DateTime CleanTime { get { return ConfigTime("HonorBattleCleanTime"); } }
    public DateTime StartTime { get { return ConfigTime("HonorBattleStartTime"); } }
    public DateTime CanInTime { get { return ConfigTime("HonorBattleCanInTime"); } }
    public DateTime EndTime { get { return ConfigTime("HonorBattleEndTime"); } }

    /// <summary>
    /// The window includes the start and excludes the end. Once the day's end has passed, both
    /// times move to the next day, so this stays false until the next start.
    /// </summary>
    public bool InBattleTime
    {
        get
        {
            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            return now >= StartTime && now < EndTime;
        }
    }

    public void UpdateRankInfo(string name, int score, int camp, int rank)
    {
        // Pads the list with numbered placeholder rows, so a rank 3 that arrives first still lands
        // at index 2. rank must be at least 1, or the index below is out of range.
        while (RankInfos.Count < rank)
            RankInfos.Add(new RankInfo { Rank = RankInfos.Count + 1 });
        var info = RankInfos[rank - 1];
        info.Name = name;
        info.Score = score;
        info.Camp = camp;
        info.Rank = rank;
    }

    public void UpdateEndRankInfo(string name, int score, int camp, int rank)
    {
        // Creates the camp's list the first time that camp reports a row.
        if (!EndRankInfos.ContainsKey(camp))
            EndRankInfos[camp] = new List<RankInfo>();
        var list = EndRankInfos[camp];
        while (list.Count < rank)
            list.Add(new RankInfo { Rank = list.Count + 1 });
        list[rank - 1].Name = name;
        list[rank - 1].Score = score;
        list[rank - 1].Camp = camp;
    }

    /// <summary>
    /// Writes into the object it is given rather than creating one, so it can fill RankOwnInfo or a
    /// RankList entry. killedCnt goes to DeadCnt and job goes to Hud.
    /// </summary>
    public void UpdateRankResInfo(string name, int score, int killCnt, int killedCnt, int rank, string job, RankResInfo info)
    {
        info.Name = name;
        info.Scroe = score;
        info.KilledCnt = killCnt;
        info.DeadCnt = killedCnt;
        info.Rank = rank;
        info.Hud = job;
    }

    public void UpdateWidgetRank()
    {
        // The widget always shows three rows, so nothing is drawn until ranks 1 to 3 exist, and
        // nothing is drawn off the honour battle map.
        if (!InBattle || RankInfos.Count < 3)
            return;
        var widget = UI.GetPanel<Panel_PlayerInfoSimple>().HonorBattle;
        for (int i = 0; i < 3; i++)
            widget.UpdateSingleInfo(RankInfos[i], i);
    }

    public void UpdatePanelInfo()
    {
        if (UI.IsPanelVisible<Panel_HonorBattle>())
            UI.GetPanel<Panel_HonorBattle>().Refresh();
    }

    public void SendRank(int camp)
    {
        mRankCamp = camp;
        // Starts a fresh ranking: earlier rows and own info are cleared before page 0 is
        // requested.
        RankList.Clear();
        RankOwnInfo = new RankResInfo();
        NET.GAME_REQ.Requset_HonorBattleRank(camp, 0);
    }

    /// <summary>Asks for the next page (ten rows a page) while rows are missing.</summary>
    public void GetRestRank(int camp)
    {
        // Paging stops once the held rows reach TotalRankCnt. With TotalRankCnt 0, nothing is ever
        // requested.
        if (RankList.Count >= TotalRankCnt)
            return;
        UI.Wait(true);
        // The page is rows held divided by ten, truncated: holding 20 rows requests page 2.
        NET.GAME_REQ.Requset_HonorBattleRank(camp, RankList.Count / 10);
    }

    public void GetReward()
    {
        UI.Wait(true);
        NET.GAME_REQ.Requset_HonorBattleReward();
    }

    public void OnRecRank()
    {
        UI.GetPanel<Panel_Ranks>().Refresh();
    }
}
