// The camp battle (territory capture) map, its schedule (CampBattleConfig row 1) and the areas' owners.
using System;
using System.Collections.Generic;

public class CampBattleManager : Singleton<CampBattleManager>
{
    public enum State
    {
        None = 0,
        Prepare = 1,
        Start = 2,
        End = 3,
    }

    public State CurState = State.None;
    public bool IsFamous;
    public int CampBattleTimes;
    public int Winner;
    public int KillCnt;
    /// <summary>
    /// Area id to owner; SetAreaOwner overwrites any earlier owner.
    /// </summary>
    public Dictionary<int, int> AreaOwner = new Dictionary<int, int>();

    /// <summary>
    /// The row is fetched again on every read, so it is null until the table is loaded.
    /// </summary>
    DataProperty.Data Config { get { return DataProperty.DataListManager.inst.GetData("CampBattleConfig", 1); } }

    /// <summary>
    /// DEF_PVP.ZONE2 is the map id used while no config row exists.
    /// </summary>
    public int BattleID { get { return Config == null ? DEF_PVP.ZONE2 : Config.GetInt("MapID"); } }

    DateTime ConfigTime(string key)
    {
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        DateTime t;
        if (Config == null || !DateTime.TryParse(Config.GetString(key), out t))
            return DateTime.MinValue;
        // Only the time of day comes from config, placed on today's synced date, e.g. "22:00:00"
        // becomes today at 22:00; a missing row or unparsable text gives MinValue.
        return new DateTime(now.Year, now.Month, now.Day, t.Hour, t.Minute, t.Second);
    }

    public DateTime CurCleanTime { get { return ConfigTime("CleanTime"); } }
    public DateTime CurRefreshTime { get { return ConfigTime("RefreshTime"); } }

    /// <summary>Empty while the battle map is open, else the opening time to show.</summary>
    public string CampBattleOpenTime
    {
        get
        {
            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            // The map is closed from CleanTime until RefreshTime. With Clean at 02:00 and Refresh
            // at 10:00, 05:00 returns the RefreshTime text and 11:00 returns empty. With no
            // config, RefreshTime is MinValue, so the result is empty before Config is
            // dereferenced.
            return now >= CurRefreshTime || now < CurCleanTime ? string.Empty : Config.GetString("RefreshTime");
        }
    }

    public string CampBattleDungeonOpenTime { get { return CampBattleOpenTime; } }

    public bool IsBattleMap(int id)
    {
        // -1 stands for the current zone.
        if (id == -1)
            id = Singleton<MapManager>.inst.zoneID;
        return id == BattleID;
    }

    public bool CanEnterWorldMap(Actor actor)
    {
        if (!PLAYER.IsAlreadyJoin)
            return false;
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        // Entry is blocked in the same [CleanTime, RefreshTime) window; when both are MinValue the
        // window is empty and entry is allowed.
        return !(now >= CurCleanTime && now < CurRefreshTime);
    }

    public void SetAreaOwner(int areaID, int owner)
    {
        AreaOwner[areaID] = owner;
    }
}
