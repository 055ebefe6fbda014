// The panel that shows the resting joystick while the virtual joystick (PLAYER.Joystick) is not held;
// Enable turns that picture on or off (DisableJoystick shows it as the joystick itself goes off).
using UnityEngine;

public class Panel_Joystick : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Joystick>(this);
    }

    public bool Enable { get; set; }
}
