// Limit ids named by function.
namespace Share
{
    public static class GlobalCondition
    {
        public enum Enums
        {
            TeamBuilding114 = 114,
            Function122 = 122,
            Function123 = 123,
        }
    }
}
