// UI labels and messages from the tables Label and Message
// (column "text"), by row Name or ID; a missing row gives "" (UI.MessageBox then shows the key itself).
using DataProperty;

public class TEXT
{
    public static string LABEL(string key)
    {
        return Text(DataListManager.inst.GetData("Label", key));
    }

    public static string LABEL(int id)
    {
        return Text(DataListManager.inst.GetData("Label", id));
    }

    public static string MESSAGE(string key)
    {
        return Text(DataListManager.inst.GetData("Message", key));
    }

    public static string MESSAGE(int id)
    {
        return Text(DataListManager.inst.GetData("Message", id));
    }

    private static string Text(Data data)
    {
        return data == null ? string.Empty : data.GetString("text");
    }
}
