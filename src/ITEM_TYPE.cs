// Item kinds (Card table column ItemType) read by the item detail.
public enum ITEM_TYPE
{
    NATURE = 1,
    ELEMENT = 2,
    RACE = 3,
}
