/*
 * A two-state map flag in which the default value, 0, means CLOSE.
 */
namespace ServerBattle
{
    public enum MapState
    {
        CLOSE = 0,
        OPEN = 1
    }
}
