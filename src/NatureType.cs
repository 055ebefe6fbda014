// The keys of an actor's attributes (the server's
// nature keys and the NatureORM ids).
public static class NatureType
{
    /// <summary>
    /// Ids 1 to 18 run without gaps.
    /// </summary>
    public const int PRO_MAX_HP = 1;
    public const int PRO_ATK = 2;
    public const int PRO_DEF = 3;
    public const int PRO_HIT = 4;
    public const int PRO_DODGE = 5;
    public const int PRO_CRIT = 6;
    public const int PRO_TENACITY = 7;
    public const int PRO_CRIT_MULTIPLE_LEVEL = 8;
    public const int PRO_PENETRATION_ARMOR_LEVEL = 9;
    public const int PRO_ABSORB_LEVEL = 10;
    public const int PRO_REBOUND_LEVEL = 11;
    public const int PRO_MEDICINE_VALUE = 12;
    public const int PRO_MEDICINE_CD_NARROW_RATIO = 13;
    public const int EFF_DAMAGE_RATIO = 14;
    public const int EFF_DDAMAGE_RATIO = 15;
    public const int EFF_MOVING_SPEED_RATIO = 16;
    public const int EFF_SHORTEN_SKILL_CD_RATIO = 17;
    public const int EFF_CONTROL_RESIST_RATIO = 18;
    /// <summary>
    /// Holds current HP rather than a property. SetHP writes it together with info.hp, and writes
    /// the max into PRO_MAX_HP.
    /// </summary>
    public const int CAL_HP = 32;
    /// <summary>
    /// Speed and attack speed are declared out of numeric order, as 22 and 21.
    /// </summary>
    public const int speed = 22;
    public const int attackSpeed = 21;
}
