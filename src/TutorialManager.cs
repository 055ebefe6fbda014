/// <summary>
/// Guide steps that open with the player's progress; each value is the "Limit" row that Verification
/// checks for it.
/// </summary>
public static class TutorialManager
{
    public enum GuideCondition
    {
        OgreIntensive = 129,
    }
}
