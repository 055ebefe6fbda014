// One property of an item (id, table name, shown name, value).
public class PropInfo
{
    public int ID;
    public string Name;
    public string CName;
    public int Num;

    public PropInfo(int id, string name, string cName, int num)
    {
        ID = id;
        Name = name;
        CName = cName;
        Num = num;
    }
}
