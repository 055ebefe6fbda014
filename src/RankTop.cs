// The project's RankTop (missing from the tree): one top entry of the rank tree (table Rank, row
// without a Parent) with its children by name.
using System.Collections.Generic;
using DataProperty;

public class RankTop : RankNode
{
    public Dictionary<string, RankNode> Children = new Dictionary<string, RankNode>();

    public RankTop(Data data) : base(data) { }
}
