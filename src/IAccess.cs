// A place that gives an item (a dungeon): name, icon, open state and the jump there.
public interface IAccess
{
    string CNName { get; }
    bool IsOpen { get; }
    string Altas { get; }
    string Icon { get; }
    void Go();
}
