// Stands in for the missing Panel_UIFloating: the floating PVP kill and death line (UI.PVPFloating).
public class Panel_UIFloating : Panel_DungeonToast
{
}
