// Stands in for the missing PlayerJoystick: the player's virtual joystick.
using UnityEngine;

public class PlayerJoystick : MonoBehaviour
{
}
