// Stand-in for EasyJoystick (Hedgehog Team, with the game's virtualJoystick flag): while enabled,
// its axis comes from the player's input (arrow keys or WASD held in the engine stand-in's Input); shown as a
// virtual joystick where a finger went down, from the way that finger has slid since.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
    public bool virtualJoystick;
    public Color areaColor = Color.white;
    public Color touchColor = Color.white;

    public Vector2 JoystickAxis { get; set; }
    public Vector2 JoystickTouch { get; set; }

    Vector2 down;

    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) down = Input.GetTouch(0).position;
        if (!enable) return;
        float x = (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) ? 1f : 0f) - (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) ? 1f : 0f);
        float y = (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) ? 1f : 0f) - (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S) ? 1f : 0f);
        Vector2 slid = Input.touchCount > 0 && Input.GetTouch(0).phase != TouchPhase.Ended ? Input.GetTouch(0).position - down : Vector2.zero;
        JoystickAxis = virtualJoystick && slid.magnitude > 0 ? slid / slid.magnitude : new Vector2(x, y);
        JoystickTouch = JoystickAxis;
    }
}
