// Family constants (a title of 0 means no family rank).
public static class DEF_FAMILY
{
    public const int TitleNormal = 0;
}
