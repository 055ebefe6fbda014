// The player's currency counts by currency id. A read with a callback also asks to be told when
using System;
using System.Collections.Generic;

// that currency changes.
public class Currencies
{
    private Dictionary<int, int> counts = new Dictionary<int, int>();
    private Dictionary<int, Action> watchers = new Dictionary<int, Action>();

    public bool ContainKey(int type)
    {
        return counts.ContainsKey(type);
    }

    public int this[int type]
    {
        get
        {
            int count;
            // An unknown currency reads as 0, while ContainKey still reports it absent.
            return counts.TryGetValue(type, out count) ? count : 0;
        }
        set
        {
            counts[type] = value;
            Action watcher;
            // The watcher runs synchronously on every set, even when the value is unchanged.
            if (watchers.TryGetValue(type, out watcher) && watcher != null)
                watcher();
        }
    }

    public int this[CurrenciesType type]
    {
        get { return this[(int)type]; }
        set { this[(int)type] = value; }
    }

    public int this[int type, Action onChange]
    {
        get
        {
            if (onChange != null)
            {
                Action watcher;
                watchers.TryGetValue(type, out watcher);
                // Removing before adding keeps one copy of an equal delegate, so the same handler
                // read every frame does not pile up: null - h + h = h, then h - h + h = h.
                watchers[type] = watcher - onChange + onChange;
            }
            return this[type];
        }
    }

    public int this[CurrenciesType type, Action onChange]
    {
        get { return this[(int)type, onChange]; }
    }
}
