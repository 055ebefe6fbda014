// The ItemType (worn slot) of fashion cards that the shop preview dresses.
public enum CARDTYPE
{
    HEAD = 6,
    BODY = 7,
    BACK = 8,
}
