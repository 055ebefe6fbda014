/*
 * Steps a sprite's fill amount through a repeating cycle while playing, leaving it empty on Play
 * and full on Stop.
 */
using UnityEngine;

public class AnimVoiceFillAmount : AnimBase
{
    public UISprite Sprite;

    public float FirTimestamp = 0.33f;
    public float SecTimestamp = 0.66f;
    public float ThirdTimestamp = 0.99f;
    public float FourthTimestamp = 1.2f;
    public float FifthTimestamp = 1.4f;

    public float FirFill = 0.25f;
    public float SecFill = 0.67f;
    public float ThirdFill = 1f;
    public float FourthFill = 1f;

    protected override void OnUpdate()
    {
        // Bands are tested from the largest threshold down, so the thresholds must increase for
        // every band to be reachable. For example, 0.5 s elapsed fails the 1.4, 1.2, 0.99 and 0.66
        // tests and gives FirFill 0.25. Past 1.4 s the clock restarts, and the fill stays
        // unchanged for that frame.
        if (Time.time - mStartTime > FifthTimestamp)
        {
            mStartTime = Time.time;
        }
        else if (Time.time - mStartTime > FourthTimestamp)
        {
            Sprite.fillAmount = FourthFill;
        }
        else if (Time.time - mStartTime > ThirdTimestamp)
        {
            Sprite.fillAmount = ThirdFill;
        }
        else if (Time.time - mStartTime > SecTimestamp)
        {
            Sprite.fillAmount = SecFill;
        }
        else if (Time.time - mStartTime > FirTimestamp)
        {
            Sprite.fillAmount = FirFill;
        }
        else
        {
            Sprite.fillAmount = 0f;
        }
    }

    protected override void OnStop()
    {
        Sprite.fillAmount = 1f;
    }

    protected override void OnPlay()
    {
        Sprite.fillAmount = 0f;
    }
}
