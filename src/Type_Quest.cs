// The Quest table's Tag, PKS_ZC_QUEST.Tag)
// and QUEST.TAG (the same column with its further values). One file: QUEST.cs and Quest.cs would collide.
public enum Type_Quest
{
    NONE = 0,
    MAIN = 1,
    BRUNCH = 2,
    PARTY = 3,
    ACTIVITY = 4,
    TREASURE = 5,
    CAMP = 6,
    CAMP_DAILY = 7,
}

public class QUEST
{
    public enum TAG
    {
        MAIN = 1,
        BRUNCH = 2,
        PARTY = 3,
        ACTIVITY = 4,
        TREASURE = 5,
        CAMP = 6,
        CAMP_DAILY = 7,
        FASHION_RELEASE = 8,
    }
}
