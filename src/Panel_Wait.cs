// The waiting panel that UI.Wait shows until UI.ReleaseWait (missing from the tree).
public class Panel_Wait : IPanel
{
}
