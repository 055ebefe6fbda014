// The project's RankNode (missing from the tree): one leaf of the rank tree (table Rank, row with a Parent).
using DataProperty;

public class RankNode
{
    public string Name;
    public string CNName;
    public string GridName;
    public string ItemType;
    public string Param;

    public RankNode(Data data)
    {
        Name = data.Name;
        CNName = TEXT.LABEL(data.GetString("CNName"));
        GridName = data.GetString("Grid");
        ItemType = data.GetString("Item");
        Param = data.GetString("Param");
    }
}
