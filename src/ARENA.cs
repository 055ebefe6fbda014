// The instance ids of the two fighters in an arena replay.
public static class ARENA
{
    public const int FirID = 1;
    public const int SecID = 2;
}
