/// <summary>
/// Keeps a single string key so that each reader and writer spells it the same way.
/// </summary>
public static class PLAYERPREFSPATH
{
    public const string LASTSELECT = "last_select";
}
