// A skill's Desc text with {level} filled in.
namespace Share
{
    public static class SkillDescriptionParser
    {
        public static string GetDescription(SkillInfo info)
        {
            return info.Description.Replace("{level}", info.Level.ToString());
        }
    }
}
