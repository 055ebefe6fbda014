// A buff's Desc text with {value} filled in.
using DataProperty;

namespace Share
{
    public static class BuffDescriptionParser
    {
        public static string GetDescription(Data data, int value)
        {
            return data.GetString("Desc").Replace("{value}", value.ToString());
        }
    }
}
