/*
 * Movement kinds numbered implicitly from 0, so COMMON is the default.
 */
namespace ServerBattle
{
    /// <summary>
    /// 移动类型：普通、击飞、冲锋
    /// </summary>
    public enum MoveType
    {
        COMMON,
        KNOCK_FLY,
        CHARGE
    }
}
