// One family practice (guild skill); its level is the last FamilyPracticeLevel row whose Exp the player's exp reaches.
public class PracticeInfo
{
    public int Index;
    public string Name;
    public int Exp;

    public int Level
    {
        get
        {
            int level = 0;
            var list = DataProperty.DataListManager.inst.GetDataList("FamilyPracticeLevel");
            for (int i = 0; list != null && i < list.Count; i++)
            {
                if (list.GetByIndex(i).GetInt("Exp") > Exp)
                    break;
                level = list.GetByIndex(i).ID;
            }
            return level;
        }
    }
}
