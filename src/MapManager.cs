// The current map (zone id, PVP type from the Zone table), loading a map
// into the Zone scene, and the ground queries of the map (no navigation mesh here: straight lines, all walkable but the no-ground mark).
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using Util;

public class MapManager : Singleton<MapManager>
{
    public class LimitArea
    {
        public int ID;
        public Vector3 Center;
        public float Radius;
        public int MonsterCount;
    }

    public int zoneID;
    public PVPType PVPType = PVPType.None;
    public List<LimitArea> LimitList = new List<LimitArea>();
    public Actor CurrentBoss;
    public bool StartToPVPEnd;

    public void LoadMap(int zone)
    {
        zoneID = zone;
        Data data = DataListManager.inst.GetData("Zone", zone);
        PVPType = data != null ? (PVPType)data.GetInt("PVPType") : PVPType.None;
        LimitList.Clear();
        CurrentBoss = null;
        Singleton<GameManager>.inst.ChangeScene("Zone");
    }

    public void OnEnterZone()
    {
        PLAYER.MapTransforming = false;
        UI.GetPanel<Panel_MiniMap>().OnInit();
        UI.GetPanel<Panel_Loading>().IsEnd = true;
        // In exp fields only: elsewhere the scene change has dropped its panel, and a new one adds itself in OnAwake, escaping GetPanel's hide (UI.cs:435).
        if (PVPExpManager.Inst.IsInMap()) PVPExpManager.Inst.CheckShowPVPExp();
        NET.GAME_REQ.Request_MapLoadingDone(zoneID, PLAYER.Channel);
    }

    public bool IsTown()
    {
        return !PLAYER.IsInDungeonMode() && PVPType == PVPType.None; // Peace maps have monsters to fight (CharacterManager.CanHit)
    }

    public bool InPVPMap()
    {
        return PVPType != PVPType.None && PVPType != PVPType.Peace && PVPType != PVPType.PVE;
    }

    public bool CheckJoinTeam()
    {
        return PLAYER.IsInDungeonMode() || InPVPMap();
    }

    public Queue<Vec2> GetPath(Vec2 start, Vec2 end)
    {
        Queue<Vec2> path = new Queue<Vec2>();
        path.Enqueue(start);
        path.Enqueue(end);
        return path;
    }

    public Vector3 GetViewPosition(Vector3 pos)
    {
        return pos;
    }

    public Vector3 GetDirection(Vector3 from, Vector3 to)
    {
        return to;
    }

    // A touch whose ray met no ground carries the point 999,999,999 (GestureInputOnPhone.CheckTouchEvent).
    public bool IsWalkable(Vector3 pos)
    {
        return pos != new Vector3(999f, 999f, 999f);
    }

    public bool PointInTriangles(Vector3 pos)
    {
        return true;
    }

    public bool IsInLimitArea(Vector3 pos)
    {
        foreach (LimitArea area in LimitList)
            if (Vector3.Distance(area.Center, pos) <= area.Radius) return true;
        return false;
    }

    public void RecoverMeshCollider() { }

    public void BackTown()
    {
        foreach (Data d in DataListManager.inst.GetDataList("Zone").AllData.Values)
        {
            if ((PVPType)d.GetInt("PVPType") == PVPType.None)
            {
                NET.GAME_REQ.MoveZone(d.ID, 0);
                return;
            }
        }
    }

    public void MoveToNPC(string npcName)
    {
        StartCoroutine(StartMoveToTarget(zoneID, npcName));
    }

    public IEnumerator StartMoveToTarget(int mapId, string npcName)
    {
        if (mapId != zoneID) NET.GAME_REQ.MoveZone(mapId, 0);
        while (zoneID != mapId || PLAYER.MapTransforming) yield return null;
    }
}
