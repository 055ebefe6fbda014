// The floating PVP kill and death line (UI.PVPFloating).
public class Panel_UIFloating : Panel_DungeonToast
{
}
