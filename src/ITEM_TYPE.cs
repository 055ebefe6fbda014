// Item kinds (Card table column ItemType) whose icons the equipment list draws smaller.
public enum ITEM_TYPE
{
    NATURE = 31,
    ELEMENT = 32,
    RACE = 33,
}
