// The slots of the look array (PLAYER.GetEquipInfo order).
public enum BODYPARTS
{
    HAIR,
    HAIRCOLOR,
    EYE,
    WEAPON,
    WEAPON_R,
    HAT,
    HEAD,
    BACK,
    MOUNT,
    BODY,
}
