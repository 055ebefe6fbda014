// The PLAYER members that the family jobs use and the tree lacks.
public static partial class PLAYER
{
    /// <summary>Clears what the last family party (bar) gave, on entering a zone.</summary>
    public static void ResetFamilyPartyReward()
    {
        FamilyPartyRewards.Clear();
        FamilyPartyExp = 0;
    }
}
