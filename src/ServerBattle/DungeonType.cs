/*
 * Dungeon kinds start at 1, so default(DungeonType), which is 0, matches no named member.
 */
namespace ServerBattle
{
    public enum DungeonType
    {
        Normal = 1,
        Elite = 2,
        Arena = 3,
        Wonderland = 4,
        GroupPVP = 5,
        Coin = 6,
        Exp = 7,
        Treasure = 8,
    }
}
