/*
 * Gathers one team boss dungeon's data from three tables and exposes it as display strings and
 * numbers. The "TeamBossNPC" row is found by dungeon ID, by map ID or by NPC ID, depending on the
 * constructor. Each constructor then loads the "NPC" row named in that row's "NPCID" column and
 * the "DungeonText" row stored under the same ID. Most getters return an empty string or 0 when
 * their row is null.
 */
using DataProperty;

public class TeamBossDungeon
{
    Data mData;
    Data npcData;
    Data dtextData;
    DungeonInfo dungeonInfo;
    public TeamBossDungeon(int dungeonID, DungeonInfo dInfo)
    {
        dungeonInfo = dInfo;
        // The TeamBossNPC and DungeonText rows are both looked up under the same dungeonID key.
        mData = DataListManager.inst.GetData("TeamBossNPC", dungeonID);
        int npcID = mData.GetInt("NPCID");
        npcData = DataListManager.inst.GetData("NPC", npcID);
        dtextData = DataListManager.inst.GetData("DungeonText", dungeonID);
    }

    public TeamBossDungeon(int mapID)
    {
        DataList list = DataListManager.inst.GetDataList("TeamBossNPC");
        // The scan is linear and the first row whose MapID matches wins. If no row matches, mData
        // stays null and reading "NPCID" below fails.
        for (int i = 0; i < list.Count; i++)
        {
            Data data = list.GetByIndex(i);
            if (data.GetInt("MapID") == mapID)
            {
                mData = data;
                break;
            }
        }
        int npcID = mData.GetInt("NPCID");
        npcData = DataListManager.inst.GetData("NPC", npcID);
        // Keying DungeonText by the found row's ID ties the text to the dungeon rather than to the
        // map.
        dtextData = DataListManager.inst.GetData("DungeonText", mData.ID);
    }

    public TeamBossDungeon(Data NPCData)
    {
        DataList list = DataListManager.inst.GetDataList("TeamBossNPC");
        for (int i = 0; i < list.Count; i++)
        {
            Data data = list.GetByIndex(i);
            // This matches the given row's ID against each row's NPCID column. npcData is then
            // reloaded from the NPC table instead of reusing the row that was passed in.
            if (data.GetInt("NPCID") == NPCData.ID)
            {
                mData = data;
                break;
            }
        }
        int npcID = mData.GetInt("NPCID");
        npcData = DataListManager.inst.GetData("NPC", npcID);
        dtextData = DataListManager.inst.GetData("DungeonText", mData.ID);
    }

    public int DungeonID
    {
        get { return mData.ID; }
    }

    public string BossIcon
    {
        get
        {
            if (npcData != null)
                return npcData.GetString("Icon");
            return string.Empty;
        }
    }

    public string BossName
    {
        get
        {
            if (npcData != null)
                return npcData.GetString("NpcName");
            return string.Empty;
        }
    }
    public string NPCName
    {
        get
        {
            // Unlike BossName, this has no null check and reads the row's Name rather than its
            // "NpcName" column.
            return npcData.Name;

        }
    }

    public string BossLevel
    {
        get
        {
            if (npcData != null)
                return "Lv." + npcData.GetString("level");
            return string.Empty;
        }
    }

    public string BossMapName
    {
        get
        {
            if (dtextData != null)
                return dtextData.GetString("NameCHS");
            return string.Empty;
        }
    }

    public string BossReward
    {
        get
        {
            if (dtextData != null)
                return dtextData.GetString("DescriptionCHS");
            return string.Empty;
        }
    }

    public string BossDesc
    {
        get
        {
            if (dtextData != null)
                return dtextData.GetString("RuleDescriptionCHS");
            return string.Empty;
        }
    }

    public int MapID
    {
        get
        {
            if (mData != null)
                return mData.GetInt("MapID");
            return 0;
        }
    }

    public int MinLevelReq
    {
        get
        {
            if (mData != null)
                return mData.GetInt("MinLevel");
            return 0;
        }
    }

    public int MaxLevelReq
    {
        get
        {
            if (mData != null)
                return mData.GetInt("MaxLevel");
            return 0;
        }
    }

    public int MemberCntLimit
    {
        get
        {
            // The Stage table is read under the same dungeon ID, with no null check on either row.
            Data stageData = DataListManager.inst.GetData("Stage", mData.ID);
            return stageData.GetInt("LeastPcCount");
        }
    }
}
