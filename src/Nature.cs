// An actor's attribute values by NatureType key.
using System.Collections.Generic;

public class Nature
{
    /// <summary>
    /// Keyed by the NatureType constants.
    /// </summary>
    private Dictionary<int, int> values = new Dictionary<int, int>();

    public bool ContainKey(int key)
    {
        return values.ContainsKey(key);
    }

    public int this[int key]
    {
        get
        {
            int v;
            // A missing key reads as 0. ContainKey tells a missing key apart from a stored 0.
            return values.TryGetValue(key, out v) ? v : 0;
        }
        // Adds the key or overwrites its value.
        set { values[key] = value; }
    }
}
