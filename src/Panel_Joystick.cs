// Stands in for the missing Panel_Joystick: the virtual joystick panel.
using UnityEngine;

public class Panel_Joystick : IPanel
{
}
