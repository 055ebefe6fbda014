// The Quality column of Card and Pet rows.
namespace Util
{
    public enum ItemQuality
    {
        White = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Orange = 5,
        Gold = 6,
        PInk = 7,
        Red = 8,
    }
}
