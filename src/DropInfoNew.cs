// The ways of getting an item or currency, read from its row's "Access" column:
using System.Collections.Generic;
using DataProperty;

// "|"-separated entries "shop:ID" (a shop), "dungeon:ID" (a dungeon) or "pay:0" (the top-up).
public class DropInfoNew : IDropInfoNew
{
    private List<IAccessNew> dropActionList = new List<IAccessNew>();

    public DropInfoNew(Data data)
    {
        if (data == null)
            return;
        string access = data.GetString("Access");
        if (string.IsNullOrEmpty(access))
            return;
        foreach (string entry in access.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = entry.Split(':');
            if (kv.Length == 2)
                dropActionList.Add(new AccessNew(kv[0], ZALVEROUtil.ToInt(kv[1])));
        }
    }

    public List<IAccessNew> DropActionList
    {
        get { return dropActionList; }
    }
}
