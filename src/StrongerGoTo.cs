// The project's StrongerGoTo (missing from the tree): one "where to go" hint of a stronger category.
using DataProperty;

public class StrongerGoTo
{
    public string Name;
    public string Dec;

    public StrongerGoTo(Data data)
    {
        Name = data.Name;
        Dec = TEXT.LABEL(data.GetString("Dec"));
    }
}
