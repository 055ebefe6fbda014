// Count of the fixed equipment slots (PLAYER.equipSlots).
public enum FixedSlot
{
    MAX = 13,
}
