// One page (area) of the dungeon map with its normal and elite stages.
using System.Collections.Generic;

public class DungeonMap
{
    public int ID;
    public string Title = string.Empty;
    public int UnlockLevel;
    public List<int> NormalList = new List<int>();
    public List<int> EliteList = new List<int>();

    public DungeonMap(int id)
    {
        ID = id;
    }

    public int NormalCnt { get { return NormalList.Count; } }
    public int EliteCnt { get { return EliteList.Count; } }

    /// <summary>
    /// Mode 2 selects the elite stage ids. Any other value, including 1 for normal, falls back to
    /// the normal list.
    /// </summary>
    List<int> Stages(int mode)
    {
        return mode == 2 ? EliteList : NormalList;
    }

    /// <summary>
    /// Picks the player's progress table with the same mode rule as Stages, so a stage id is looked
    /// up only among records of its own mode.
    /// </summary>
    Dictionary<int, DungeonInfo> Infos(int mode)
    {
        return mode == 2 ? PLAYER.TotalEliteDungeonInfo : PLAYER.TotalNormalDungeonInfo;
    }

    /// <summary>
    /// Sums StarNum over this page's stages that have a progress record, and stages never entered
    /// add nothing. Example: three stages with records of 3 and 2 and one without a record give 5.
    /// </summary>
    public int GetPassedStar(int mode)
    {
        int n = 0;
        foreach (int id in Stages(mode))
            if (Infos(mode).ContainsKey(id))
                n += Infos(mode)[id].StarNum;
        return n;
    }

    /// <summary>
    /// Assumes three stars per stage, so a page of five elite stages gives 15.
    /// </summary>
    public int GetTotalStar(int mode)
    {
        return Stages(mode).Count * 3;
    }

    /// <summary>A stage of this mode (1 normal, 2 elite) waits to be played.</summary>
    public bool IsHaveEvent(int mode)
    {
        // Returns at the first stage whose record is in the Processing state. Stages without a
        // record are skipped.
        foreach (int id in Stages(mode))
            if (Infos(mode).ContainsKey(id) && Infos(mode)[id].DungeonStat == DungeonInfo.Stat.Processing)
                return true;
        return false;
    }
}
