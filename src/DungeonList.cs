// The dungeon ids of one DungeonType, in table order.
using System.Collections.Generic;

public class DungeonList
{
    public int Type;
    public List<int> List = new List<int>();

    public DungeonList(int type)
    {
        Type = type;
    }
}
