// Which lucky wheel a button opens (LuckDraw.Normal, LuckDraw.DiamondNor).
namespace ENUM
{
    public enum LuckDrawType
    {
        DEFAULT = 1,
        DIAMOND = 3,
    }
}
