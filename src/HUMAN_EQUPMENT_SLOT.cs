// Indexes of PLAYER.equipSlots (= Card ItemType); 10 to 12 hold the badges, which may stay empty.
public enum HUMAN_EQUPMENT_SLOT
{
    PENDANT_LEFT = 10,
    PENDANT_RIGHT = 12,
}
