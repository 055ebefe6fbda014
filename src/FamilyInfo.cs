// A family as lists, rankings and the detail panel show it.
using System.Collections.Generic;

public class FamilyInfo
{
    public int ID;
    public string Name;
    public int Level;
    public int Rank;
    public int TotalMemCnt;
    public int MaxMem;
    public int OnlineCnt;
    public bool Applied;
    public string Declaration;
    public string Announcement;
    public int HistoryContribution;
    public int NextLevelContribution;
    public int WeekContribute;
    public FamilyMemberInfo TopOne;
    public Dictionary<int, FamilyMemberInfo> MemDic = new Dictionary<int, FamilyMemberInfo>();
}
