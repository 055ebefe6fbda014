namespace Share
{
    /// <summary>
    /// Colour (quality) of an ability book attribute; Engrave is the perfect one.
    /// </summary>
    public enum AbilityQuality
    {
        AbilityWhite = 0,
        AbilityBlue = 1,
        AbilityPurple = 2,
        Engrave = 3,
    }
}
