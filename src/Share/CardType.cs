// Stands in for the missing Share.CardType: the Card table's Type of an item; 4 is equipment.
namespace Share
{
    public enum CardType
    {
        EQUIP = 4,
    }
}
