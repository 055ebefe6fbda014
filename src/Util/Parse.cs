// Parsers of the tables' list columns.
using System.Collections.Generic;

namespace Util
{
    public static class Parse
    {
        /// <summary>"1:10|2:20" as the pairs (1,10), (2,20), in order.</summary>
        public static List<KeyValuePair<int, int>> ParseInt_Int(string text)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            // Null or empty text gives an empty list, never null.
            if (string.IsNullOrEmpty(text))
                return list;
            // Empty entries are dropped, and entries without exactly one ':' are skipped. Example:
            // "1:10||bad|2:20" gives (1,10), (2,20).
            foreach (string entry in text.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = entry.Split(':');
                if (kv.Length == 2)
                    list.Add(new KeyValuePair<int, int>(ZALVEROUtil.ToInt(kv[0]), ZALVEROUtil.ToInt(kv[1])));
            }
            return list;
        }
    }
}
