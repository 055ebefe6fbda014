/*
 * Tracks the PVP experience maps read from the PVPExp table and shows or hides Panel_PVPExp
 * depending on whether the current zone is one of them. Init must run first: it fills MapList
 * keyed by row ID, and the other methods only query it. CheckShowPVPExp sets CurMap from
 * MapManager's zone ID, and CheckAddExp refreshes the panel only while CurMap is set.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using DataProperty;

public class PVPExpManager
{
    public class PVPExpMapInfo
    {
        public int MapID;
        public int MinLevel;
        public int MaxLevel;
        public int MaxExp;
    }

    private static PVPExpManager mInst;

    public static PVPExpManager Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new PVPExpManager();
            }

            return mInst;
        }
    }

    public int TicketId;
    public Dictionary<int, PVPExpMapInfo> MapList = new Dictionary<int, PVPExpMapInfo>();
    public PVPExpMapInfo CurMap;

    private DataProperty.DataList mDataList;

    public void Init()
    {
        mDataList = DataListManager.inst.GetDataList("PVPExp");

        // Clearing first lets Init run again without Add throwing on repeated map IDs.
        MapList.Clear();
        foreach (Data temp in mDataList.AllData.Values)
        {
            PVPExpMapInfo info = new PVPExpMapInfo();
            info.MapID = temp.ID;
            // Every row overwrites this, so TicketId ends up holding the ticket of the last row
            // enumerated.
            TicketId = temp.GetInt("ticket");
            info.MinLevel = temp.GetInt("minLv");
            info.MaxLevel = temp.GetInt("maxLv");
            info.MaxExp = temp.GetInt("maxExp");

            MapList.Add(info.MapID, info);
        }

    }
    /// <summary>
    /// 根据等级匹配地图
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int GetSuitableMapId(int level)
    {
        // Returns the first map, in enumeration order, whose inclusive level range contains level;
        // for example, a range of 10–20 matches both 10 and 20.
        foreach (var info in MapList.Values)
        {
            if (level >= info.MinLevel && level <= info.MaxLevel)
            {
                return info.MapID;
            }
        }

        return -1; //nothing
    }

    public bool IsInMap()
    {
        // already in map
        if (MapList.ContainsKey(Singleton<MapManager>.inst.zoneID))
        {
            return true;
        }

        return false;
    }

    public void CheckShowPVPExp()
    {
        var zoneID = Singleton<MapManager>.inst.zoneID;
        if (MapList.ContainsKey(zoneID))
        {
            CurMap = MapList[zoneID];

            Panel_PVPExp panel = UI.GetPanel<Panel_PVPExp>();
            panel.SetVisible(true, false);
        }
        else
        {
            Panel_PVPExp panel = UI.GetPanel<Panel_PVPExp>();
            panel.SetVisible(false, false);

            CurMap = null;
        }
    }

    public void CheckAddExp(int mapId, int add)
    {
        if (MapList.ContainsKey(mapId)
            && CurMap != null)
        {
            Panel_PVPExp panel = UI.GetPanel<Panel_PVPExp>();
            panel.SetVisible(true, false);
            panel.UpdateInfo();
        }
    }
}
