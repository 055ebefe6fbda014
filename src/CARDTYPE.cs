// Card kinds (Card table column Type) of the fashion preview.
public enum CARDTYPE
{
    HEAD = 1,
    BODY = 2,
    BACK = 3,
}
