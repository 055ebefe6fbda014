using System.Collections.Generic;

/// <summary>
/// A character's or item's stats by name ("VIP", "Power", "EP" ...).
/// </summary>
public class ZooStat : Dictionary<string, int>
{
}
