/*
 * Base for looping animations: Play stamps mStartTime and sets a flag, Unity's per-frame Update
 * calls OnUpdate only while that flag is set, and Stop clears it, with subclasses overriding the
 * three hooks.
 */
using UnityEngine;

public class AnimBase : MonoBehaviour
{
    public enum AnimType { Rotate = 0, FillAmount = 1 }
    public AnimType Type;
    bool mStart;

    protected float mDuration;
    protected float mStartTime;

    public void Play()
    {
        mStart = true;
        mStartTime = Time.time;
        OnPlay();
    }

    public void Stop()
    {
        mStart = false;
        OnStop();
    }

    void Update()
    {
        if (!mStart)
        {
            return;
        }
        OnUpdate();
    }
    protected virtual void OnUpdate()
    { }

    protected virtual void OnStop()
    { }

    protected virtual void OnPlay()
    { }
}
