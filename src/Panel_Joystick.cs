// The panel that shows the virtual joystick; Enable
// turns the joystick itself on or off.
using UnityEngine;

public class Panel_Joystick : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Joystick>(this);
    }

    public bool Enable
    {
        get { return PLAYER.Joystick.enable; }
        set
        {
            PLAYER.Joystick.enable = value;
            PLAYER.Joystick.virtualJoystick = value;
        }
    }
}
