// One player asking to join the family.
using System;

public class ApplyInfo
{
    public int Uid;
    public string Name;
    public int Level;
    public int Job;
    public int Power;
    public DateTime Time;
}
