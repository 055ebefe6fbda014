// Indexes of PLAYER.equipSlots; the pendant slots are optional.
public enum HUMAN_EQUPMENT_SLOT
{
    WEAPON,
    HEAD,
    BODY,
    HAND,
    FOOT,
    NECK,
    RING_LEFT,
    RING_RIGHT,
    BACK,
    WING,
    PENDANT_LEFT,
    PENDANT_RIGHT,
    FASHION,
    MAX,
}
