// The player's camp (0 none, 1 Freedom "zylm", 2 Royal "hjwd"); callers name the two camps several ways.
namespace Util
{
    public enum CampType
    {
        NONE = 0,
        None = 0,
        FREEDOM = 1,
        Freedom = 1,
        CampType_Freedom = 1,
        Zylm = 1,
        Hex = 1,
        CAMP_ONE = 1,
        CampA = 1,
        UnityCamp = 1,
        RED_CAMP = 1,
        blue = 1,
        ROYAL = 2,
        Royal = 2,
        CampType_Royal = 2,
        CAMP_TWO = 2,
        CampB = 2,
        ForceCamp = 2,
        BLUE_CAMP = 2,
        red = 2,
        红方 = 1,
        蓝方 = 2,
    }
}
