/// <summary>
/// Global static switch for a slow test mode, off by default.
/// </summary>
public static class DEV
{
    public static bool isTest_SlowMode = false;
}
