// Stand-in for NGUI's tweens: UITweener and TweenPosition/TweenAlpha/TweenScale/TweenColor.
// Begin reaches the target value after the duration, then fires onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public GameObject eventReceiver;
    public string callWhenFinished;
    float mFactor;
    float mAmountPerDelta = 1000f;
    float mDuration;
    float mDelayLeft;

    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * System.Math.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    void Update()
    {
        // Nothing here loads mDelayLeft from delay, since Begin and Play leave it at zero. So
        // delay has no effect, while NGUI waits delay seconds before starting.
        if (mDelayLeft > 0f) { mDelayLeft -= Time.deltaTime; return; }
        // Always uses Time.deltaTime, so ignoreTimeScale has no effect, while NGUI uses unscaled
        // real time when it is set.
        mFactor += amountPerDelta * Time.deltaTime;
        if (style == Style.Loop) { if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor); }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - 1f); mAmountPerDelta = -mAmountPerDelta; }
            else if (mFactor < 0f) { mFactor = -mFactor; mAmountPerDelta = -mAmountPerDelta; }
        }
        if (style == Style.Once && (duration == 0f || mFactor >= 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            if (current == null)
            {
                UITweener before = current;
                current = this;
                EventDelegate.Execute(onFinished);
                if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                    eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
                current = before;
            }
        }
        else Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void RemoveOnFinished(EventDelegate del) { onFinished.Remove(del); }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        // BounceIn and BounceOut are sampled linearly here, while NGUI applies a bounce curve to
        // them.
        if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
        else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
        OnUpdate(val, isFinished);
    }

    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
        Update();
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }
    public void ResetToBeginning() { mFactor = mAmountPerDelta < 0f ? 1f : 0f; Sample(mFactor, false); }
    public void Toggle() { mAmountPerDelta = -amountPerDelta; enabled = true; }

    public virtual void SetStartToCurrentValue() { }
    public virtual void SetEndToCurrentValue() { }
    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.mDelayLeft = 0f;
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public bool worldSpace;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.worldSpace = worldSpace;
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    public float value
    {
        get { UIRect r = Rect(); return r != null ? r.alpha : 1f; }
        set { UIRect r = Rect(); if (r != null) r.alpha = value; }
    }

    UIRect Rect()
    {
        UIRect[] rs = GetComponents<UIRect>();
        return rs.Length > 0 ? rs[0] : null;
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;

    public Color value
    {
        get { UIWidget[] w = GetComponents<UIWidget>(); return w.Length > 0 ? w[0].color : Color.white; }
        set { foreach (UIWidget w in GetComponents<UIWidget>()) w.color = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor, from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
    }
    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}
