using System.Collections.Generic;

/// <summary>
/// A character's or item's stats by name ("VIP", "Power", "EP" ...). A stat that was never sent
/// reads as 0.
/// </summary>
public class ZooStat : Dictionary<string, int>
{
    public new int this[string key]
    {
        get { int value; TryGetValue(key, out value); return value; }
        set { base[key] = value; }
    }
}
