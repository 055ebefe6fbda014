// The project's Panel_Collection (missing from the tree): the gathering progress bar shown during a
// family battle; the battle result hides it.
public class Panel_Collection : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Collection>(this);
    }
}
