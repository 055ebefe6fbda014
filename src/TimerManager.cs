// Named repeating timers; its one caller (Launcher.LoadServerFile)
// is never called, so no timer is ever run.
using System;

public static class TimerManager
{
    public static void AddTimerRepeat(string name, float interval, Action callback)
    {
    }
}
