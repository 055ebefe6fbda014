// The team dungeon grades (their Stage DungeonType).
public enum DungeonCharacterGrade
{
    DCG_TEAM_NORMAL_1 = 9,
    DCG_TEAM_NORMAL_2 = 10,
    DCG_TEAM_NORMAL_3 = 11,
    DCG_TEAM_BOSS = 12,
    DCG_TOWER = 23,
}
