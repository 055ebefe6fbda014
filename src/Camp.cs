// One of the two camps (its row of the Camp table) and, for the player's own camp, its four totems.
using System.Collections.Generic;

public class Camp
{
    public int ID;
    public string Name;
    public string IconName;
    public string Detail;
    public List<CampTotem> totemList = new List<CampTotem>();

    public Camp(int id)
    {
        ID = id;
        var data = DataProperty.DataListManager.inst.GetData("Camp", id);
        if (data == null)
            return;
        Name = data.Name;
        IconName = data.GetString("Icon");
        Detail = data.GetString("Detail");
    }

    public void SetTotemList(List<int> totemCnt)
    {
        totemList.Clear();
        for (int i = 0; i < 4; i++)
        {
            int cnt = totemCnt != null && i < totemCnt.Count ? totemCnt[i] : 0;
            totemList.Add(new CampTotem(ID, i + 1, cnt));
        }
    }

    public void UpdateTotems()
    {
        foreach (var totem in totemList)
            totem.Update();
    }
}
