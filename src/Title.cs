// A title the player owns; isEquip is its equip index, -1 when not worn.
using DataProperty;

public class Title
{
    public int Id;
    public int isEquip = -1;

    public Title(int id, int equipIndex)
    {
        Id = id;
        isEquip = equipIndex;
    }

    public Data Data { get { return DataListManager.inst.GetData("Title", Id); } }

    public string Name { get { return Data != null ? Data.GetString("Name") : Id.ToString(); } }
}
