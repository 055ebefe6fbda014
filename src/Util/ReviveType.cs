// Where a dead player comes back (PKS_CZ_REVIVE.type).
namespace Util
{
    public enum ReviveType
    {
        HOME = 0,
        ENTRANCE = 1,
        FULLHP_SHOWUP = 2,
    }
}
