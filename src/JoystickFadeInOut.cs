/*
 * Fades the player's joystick in or out each frame, depending on Mode (1 fades in, 2 fades out;
 * other values do nothing). The step size is based on elapsed time, so a full 0-to-1 fade takes
 * the configured "time" seconds. The touch alpha is given the area alpha. Fading out disables the
 * joystick once the area alpha drops below 0.05.
 */
using UnityEngine;

public class JoystickFadeInOut : MonoBehaviour 
{
    public const int FADEIN = 1;
    public const int FADEOUT = 2;
    float mFadeTime;
    public int Mode;
	// Use this for initialization
	void Start () 
    {
        mFadeTime = PLAYER.GameConfig.Get("JoystickFadeInOut").GetFloat("time");
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Mode == 1) //fadein
            FadeIn();
        else if (Mode == 2) //fadeout
            FadeOut();
	}
    void FadeOut()
    {
        if(PLAYER.Joystick.areaColor.a > 0)
        {
            // Example: with time 0.5 and deltaTime 0.02, each frame changes alpha by 0.04, so a
            // full fade takes 25 frames.
            float v = Time.deltaTime / mFadeTime;
            float _tAlpha = PLAYER.Joystick.areaColor.a - v;
            PLAYER.Joystick.areaColor.a = _tAlpha;
            PLAYER.Joystick.touchColor.a = _tAlpha;
            if (PLAYER.Joystick.areaColor.a < 0.05)
            {
                PLAYER.DisableJoystick(true);
            }
        }
    }
    void FadeIn()
    {
        if(PLAYER.Joystick.areaColor.a < 1)
        {
            float v = Time.deltaTime / mFadeTime;
            float _tAlpha = PLAYER.Joystick.areaColor.a + v;
            PLAYER.Joystick.areaColor.a = _tAlpha;
            PLAYER.Joystick.touchColor.a = _tAlpha;
        }
    }
}
