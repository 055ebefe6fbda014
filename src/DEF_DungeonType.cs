// The Stage table's DungeonType values that the HUD tells apart.
public static class DEF_DungeonType
{
    public const int NormalPve = 1;
    public const int AdvantureElite = 2;
    public const int FamilyParty = 13;
    public const int Family = 21;
    public const int PartnerDungeon = 15;
    public const int FailySoulElite = 16;
    public const int ArtifactS1Elite = 17;
    public const int ArtifactS2Elite = 20;
    public const int NormalPveAdv = 24;
}
