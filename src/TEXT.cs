// Stands in for the missing TEXT class: UI labels and messages from the tables Label and Message
// (column "text"), by row Name or ID; a missing row gives its key back.
using DataProperty;

public class TEXT
{
    public static string LABEL(string key)
    {
        return Find(DataListManager.inst.GetData("Label", key), key);
    }

    public static string LABEL(int id)
    {
        return Find(DataListManager.inst.GetData("Label", id), id.ToString());
    }

    public static string MESSAGE(string key)
    {
        return Find(DataListManager.inst.GetData("Message", key), key);
    }

    public static string MESSAGE(int id)
    {
        return Find(DataListManager.inst.GetData("Message", id), id.ToString());
    }

    private static string Find(Data data, string key)
    {
        return data == null ? key : data.GetString("text");
    }
}
