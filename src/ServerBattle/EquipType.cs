/*
 * Gear slots take 0 to 5, and the badge kinds jump to 10 through 12.
 */
namespace ServerBattle
{
    public enum EquipType
    {
        Weapon = 0,
        Necklace = 1,
        Armor = 2,
        Ring = 3,
        Wrister = 4,
        Shoes = 5,
        CampBadge = 10,
        VipBadge = 11,
        ClanBadge = 12,
    }
}
