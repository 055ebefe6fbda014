// Limit ids of the functions that Verification checks by name.
public enum ConditionType
{
    FUNCTION_VISIABLE_CONDITION = 23,
    COIN_DUNGEON = 69,
    EXP_DUNGEON = 70,
    TREASURE_DUNGEON = 71,
}
