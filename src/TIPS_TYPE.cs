/// <summary>
/// How Panel_OgreDetail shows a monster card; a handbook card offers where to get it.
/// </summary>
public enum TIPS_TYPE
{
    HANDBOOK = 3,
}
