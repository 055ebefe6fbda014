// One wonderland (adventure map) stage, a WonderLand table row, and the player's state in it.
using System.Collections.Generic;
using DataProperty;

public class WLDungeonInfo
{
    public enum Status { Lock = 0, UnLock = 1, Processing = 2 }

    public int ID;
    /// <summary>The WonderLandMap row (1-based) that the stage belongs to.</summary>
    public int StageID;
    public int NameID;
    public Data WLDungeonData;
    public Status LockStatus = Status.Lock;
    public int StarNum;
    public List<PLAYER.StarCondition> StarCondition = new List<PLAYER.StarCondition>();
    public List<PLAYER.VictoryCondition> VictoryCondition = new List<PLAYER.VictoryCondition>();

    public WLDungeonInfo(Data data)
    {
        ID = data.ID;
        WLDungeonData = data;
        StageID = data.GetInt("StageID");
        NameID = data.GetInt("NameID");
        PLAYER.GetStarConditionList(StarCondition, data);
        PLAYER.GetVicitoryContitionList(VictoryCondition, data);
    }
}
