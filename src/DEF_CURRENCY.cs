// A currency's icon, from the Currencies table.
using DataProperty;

public static class DEF_CURRENCY
{
    public static string GetSpriteName(int id)
    {
        Data data = DataListManager.inst.GetData("Currencies", id);
        return data == null ? string.Empty : data.GetString("icon");
    }
}
