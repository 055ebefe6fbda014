// The kinds of thing that QueryName names.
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
