// Stands in for the missing DataProperty library: the kinds of thing that QueryName names.
namespace DataProperty
{
    public enum ItemType
    {
        Card,
        CARD,
        Item,
        Equip,
        Props,
        SOULS,
        CAMPGEM,
        Pet,
        Mount,
    }
}
