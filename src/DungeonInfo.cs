// One dungeon (a Stage table row) and the player's state in it.
using System.Collections.Generic;
using DataProperty;

public class DungeonInfo : IAccess
{
    /// <summary>
    /// LOCKED is an alias of Lock with value 0, so the two compare equal.
    /// </summary>
    public enum Stat { Lock = 0, UnLock = 1, Processing = 2, PreOpen = 3, LOCKED = Lock }

    public static class DUNGEON_STAT
    {
        public const Stat PRE_OPEN = Stat.PreOpen;
    }

    /// <summary>The Stage table's DungeonType values.</summary>
    public enum TYPE
    {
        NORMAL = 1, ELITE = 2, COIN = 6, EXP = 7, TREASURE = 8,
        TEAM = 9, TEAM_COIN = 10, TEAM_EXP = 11, TEAM_GUARD = 14, TEAM_TREASURE = 18,
    }

    /// <summary>
    /// global:: is needed because inside this class the int field DungeonType hides the type of the
    /// same name.
    /// </summary>
    public enum Type { FamilyDungeon = global::DungeonType.FamilyDungeon }

    public int ID;
    public Data DungeonData;
    /// <summary>
    /// The raw table value, to be compared with TYPE; -7 when the column is missing.
    /// </summary>
    public int DungeonType;
    public int SceneID;
    public int LevelReq;
    public int TaskReq;
    public int IndexInMap;
    public int NextDungeonID;
    /// <summary>
    /// Starts locked; nothing in this class changes it afterwards.
    /// </summary>
    public Stat DungeonStat = Stat.Lock;
    public int StarNum;
    public int CurrentNumber;
    public int ResetNum;
    public List<PLAYER.StarCondition> StarCondition = new List<PLAYER.StarCondition>();
    public List<PLAYER.VictoryCondition> VictoryCondition = new List<PLAYER.VictoryCondition>();

    public DungeonInfo(Data data)
    {
        ID = data.ID;
        DungeonData = data;
        DungeonType = data.GetInt("DungeonType");
        SceneID = data.GetInt("Scene");
        LevelReq = data.GetInt("LevelReq");
        TaskReq = data.GetInt("TaskReq");
        IndexInMap = data.GetInt("IndexInMap");
        NextDungeonID = data.GetInt("NextDungeonID");
        // PLAYER fills both condition lists from the same row.
        PLAYER.GetStarConditionList(StarCondition, data);
        PLAYER.GetVicitoryContitionList(VictoryCondition, data);
    }

    public int OpenLevel { get { return LevelReq; } }
    public string Name { get { return DungeonData.Name; } }
    public string CNName { get { return Name; } }
    public string Altas { get { return DungeonData.GetString("Altas"); } }
    public string Icon { get { return DungeonData.GetString("Icon"); } }
    /// <summary>
    /// PreOpen and Lock both count as closed.
    /// </summary>
    public bool IsOpen { get { return DungeonStat == Stat.UnLock || DungeonStat == Stat.Processing; } }

    /// <summary>Open, and the player has the level and the main quest that it asks for.</summary>
    public bool CanEnter
    {
        get
        {
            // Entry is also refused when there is no current actor info.
            if (!IsOpen || PLAYER.CurrentActorInfo == null || PLAYER.CurrentActorInfo.level < LevelReq)
                return false;
            // TaskReq of 0 or less, including -7 for a missing column, needs no quest, and having
            // no current main quest also passes; otherwise e.g. TaskReq 1200 with main quest 1150
            // gives false.
            return TaskReq <= 0 || QuestManager.curMainQuest == null || QuestManager.curMainQuest.ID >= TaskReq;
        }
    }

    public void Go()
    {
        // Go does not test CanEnter; it sets the panel's ID before Invalidate and only then shows
        // it.
        Panel_DungeonEntry panel = UI.GetPanel<Panel_DungeonEntry>();
        panel.ID = ID;
        panel.Invalidate();
        panel.SetVisible(true);
    }
}
