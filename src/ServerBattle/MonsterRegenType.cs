/*
 * Monster spawn kinds, where Normal is 0 and therefore the default.
 */
namespace ServerBattle
{
    public enum MonsterRegenType
    {
        Normal = 0,
        Encounter = 1,
        Task = 2,
    }

}
