// Card table column Type: 2 is material, 4 worn equipment.
namespace Share
{
    public enum cardItem_Type
    {
        CARD_TYPE_MAT = 2,
        CARD_TYPE_EQUIP = 4,
    }
}
