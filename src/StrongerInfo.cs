// The project's StrongerInfo (missing from the tree): one tab of the "get stronger" panel.
using System.Collections.Generic;
using UnityEngine;
using DataProperty;

public class StrongerInfo
{
    public string Name;
    public string NameCN;
    public int Index;
    public GameObject OpObj;
    public Dictionary<int, StrongerItemInfo> Items = new Dictionary<int, StrongerItemInfo>();
    public List<StrongerGoTo> GotoList = new List<StrongerGoTo>();

    public StrongerInfo(Data data)
    {
        Name = data.Name;
        Index = data.ID - 1; // tabs count from 0 (Panel_Stronger selects Index 0 first); ID from 1
        NameCN = TEXT.LABEL(data.GetString("NameCN"));
    }
}
