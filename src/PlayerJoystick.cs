// On the VirtualJoystick object, it turns the joystick's
// axis (PLAYER.Joystick), turned by the main camera's yaw so it runs the
// way it is pushed on the screen, into moves of the player a short step ahead.
using UnityEngine;

public class PlayerJoystick : MonoBehaviour
{
    public float StepDistance = 2f;

    void Update()
    {
        EasyJoystick joy = PLAYER.Joystick;
        Actor me = PLAYER.CurrentActor;
        if (joy == null || !joy.enable || me == null || me.IsDead || joy.JoystickAxis == Vector2.zero)
            return;
        PLAYER.JoystickTouchMoved = true;
        Vector3 dir = Quaternion.Euler(0f, Camera.main.transform.eulerAngles.y, 0f) * new Vector3(joy.JoystickAxis.x, 0f, joy.JoystickAxis.y).normalized;
        NET.GAME_REQ.Move(me.View_Pos + dir * StepDistance);
    }
}
