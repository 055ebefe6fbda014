// One member of a family as the family panels list it.
using System;

public class FamilyMemberInfo
{
    public enum Type
    {
        None = 0,
        Top = 1,
        Second = 2,
        Elite = 3,
        Normal = 4,
    }

    public int Uid;
    public string Name;
    public int Level;
    public int JobID;
    public Type JobType;
    public int Contribution;
    public int HistoryContribution;
    public bool Online;
    public DateTime OfflineTime;
}
