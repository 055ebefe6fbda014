// One way of getting an item, shown as a line with a jump button in Panel_GetMaterialNew.
public interface IAccessNew
{
    string DropText { get; }
    bool IsOpen { get; }
    string SpriteName { get; }
    string ButtonName { get; }
    IPanel TargetPanel { get; }
    bool Check();
    void Go(System.Action callback);
}
