// The key of PLAYER.TotalDungeonInfo and DungeonList (the Stage table's DungeonType).
public enum DungeonType
{
    Normal = 1,
    Elite = 2,
    Coin = 6,
    Exp = 7,
    Treasure = 8,
    TeamNormal1 = 9,
    TeamNormal2 = 10,
    TeamNormal3 = 11,
    FamilyParty = 13,
    TeamGuard = 14,
    PVEExp = 19,
    FamilyDungeon = 21,
    TeamBoss = 12,
    Tower = 23,
}
