/*
 * Item categories, with NONE at 0 as the default value.
 */
namespace ServerBattle
{
    public enum ItemsType
    {
        NONE = 0,
        FASHION = 1,
        MATERIAL = 2,
        CONSUMABLES = 3,
        EQUIPMENT = 4

    }
}
