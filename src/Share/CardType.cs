// The Card table's Type of an item; 4 is equipment.
namespace Share
{
    public enum CardType
    {
        EQUIP = 4,
    }
}
