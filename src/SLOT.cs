// Slots of the ten-entry appearance array of a shown character.
public enum SLOT
{
    WEAPON,
    HEAD_BOTTOM,
    HEAD_TOP,
    HEAD_CENTER,
    FASION_TOP,
    FASION_CLOTH,
    FASION_BOTTOM,
}
