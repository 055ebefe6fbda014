// Stands in for the missing PracticeInfo: one family practice (guild skill) and the player's progress in it.
public class PracticeInfo
{
    public int Index;
    public string Name;
    public int Level;
    public int Exp;
}
