// Slots of the ten-entry appearance array of a preview model.
public enum EQUIP_ITEM_INDEX
{
    WEAPON_L,
    WEAPON_L_VARIATION,
    WEAPON_R,
    BACK,
    HEAD,
    HAIR,
    FACE,
    ARMOR,
    BOOTS,
    PET,
}
