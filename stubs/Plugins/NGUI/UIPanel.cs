// Stand-in for NGUI's panels and scrolling: UIPanel (depth, alpha, clip region), UIDrawCall,
// UIRoot, UIScrollView, UIDragScrollView, SpringPanel, UICenterOnChild, SpringPosition.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, AlphaClip = 2, SoftClip = 3, ConstrainButDontClip = 4 }
}

public class UIPanel : UIRect
{
    public static List<UIPanel> list = new List<UIPanel>();

    float mAlpha = 1f;
    int mDepth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;
    public Vector2 clipSoftness;
    public int sortingOrder;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Vector4 finalClipRegion
    {
        get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    public bool IsVisible(Vector3 worldPos)
    {
        // NGUI also returns false for a nearly transparent panel, but this stub ignores alpha.
        if (clipping == UIDrawCall.Clipping.None || clipping == UIDrawCall.Clipping.ConstrainButDontClip) return true;
        Vector3 p = transform.InverseTransformPoint(worldPos);
        Vector4 r = finalClipRegion;
        return Mathf.Abs(p.x - r.x) <= r.z * 0.5f && Mathf.Abs(p.y - r.y) <= r.w * 0.5f;
    }

    /// <summary>
    /// NGUI checks the widget's world corners against the clip region, but this stub tests only the
    /// widget's position.
    /// </summary>
    public bool IsVisible(UIWidget w) { return w != null && IsVisible(w.transform.position); }
    /// <summary>
    /// Empty here, while NGUI rebuilds the panel's draw calls.
    /// </summary>
    public void Refresh() { }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }
    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.FixedSize;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    /// <summary>
    /// Always manualHeight here, and pixelSizeAdjustment is always 1, whatever scalingStyle is. In
    /// NGUI, pixel-perfect scaling uses the screen height clamped to the minimum and maximum.
    /// </summary>
    public int activeHeight { get { return manualHeight; } }
    public float pixelSizeAdjustment { get { return 1f; } }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public delegate void OnDragFinished();

    public Movement movement = Movement.Horizontal;
    public OnDragFinished onDragFinished;
    public OnDragFinished OnFinalDragFinish;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public float scrollWheelFactor = 0.25f;
    bool mInit;
    Vector3 mStartPos;
    Vector2 mStartOffset;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    /// <summary>
    /// Always false here, unlike NGUI, which is true during a drag.
    /// </summary>
    public bool isDragging { get { return false; } }

    void Init()
    {
        if (mInit) return;
        mInit = true;
        mStartPos = transform.localPosition;
        mStartOffset = panel != null ? panel.clipOffset : Vector2.zero;
    }

    void Awake() { Init(); }

    public void ResetPosition()
    {
        Init();
        transform.localPosition = mStartPos;
        if (panel != null) panel.clipOffset = mStartOffset;
    }

    public void MoveRelative(Vector3 relative)
    {
        Init();
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    public void MoveAbsolute(Vector3 absolute)
    {
        MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
    }

    public void Scroll(float delta)
    {
        // Moves the content at once here, while NGUI adds up wheel scroll and applies it with
        // momentum over later frames.
        float d = delta * scrollWheelFactor * 100f;
        MoveRelative(movement == Movement.Horizontal ? new Vector3(d, 0f, 0f) : new Vector3(0f, -d, 0f));
    }

    /// <summary>
    /// These are empty here, so content never springs back inside the panel as it does in NGUI.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars) { }
    public void UpdatePosition() { }
    public void UpdateScrollbars(bool recalculateBounds) { }
    public void RestrictWithinBounds(bool instant) { }
    public void InvalidateBounds() { }

    public void DragFinished()
    {
        if (onDragFinished != null) onDragFinished();
        if (OnFinalDragFinish != null) OnFinalDragFinish();
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        // Snaps to the target in one frame and ignores strength, while NGUI's SpringPanel eases
        // there over several frames.
        transform.localPosition = target;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - (target.x - before.x), p.clipOffset.y - (target.y - before.y));
        enabled = false;
        if (onFinished != null) onFinished();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;
    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    public void Recenter()
    {
        Transform best = null;
        float min = float.MaxValue;
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeInHierarchy) continue;
            float d = t.localPosition.sqrMagnitude;
            if (sv != null) d = (sv.transform.localPosition + transform.localPosition + t.localPosition).sqrMagnitude;
            if (d < min) { min = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    public void CenterOn(Transform target)
    {
        if (target == null) return;
        mCenteredObject = target.gameObject;
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv != null && sv.gameObject != gameObject)
        {
            Vector3 offset = sv.transform.InverseTransformPoint(target.position);
            UIPanel p = sv.panel;
            if (p != null) offset -= new Vector3(p.finalClipRegion.x, p.finalClipRegion.y, 0f);
            Vector3 pos = sv.transform.localPosition - offset;
            if (sv.movement == UIScrollView.Movement.Horizontal) pos.y = sv.transform.localPosition.y;
            if (sv.movement == UIScrollView.Movement.Vertical) pos.x = sv.transform.localPosition.x;
            pos.z = sv.transform.localPosition.z;
            SpringPanel.Begin(sv.gameObject, pos, springStrength).onFinished = onFinished;
        }
        else if (onFinished != null) onFinished();
    }
}

public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public bool worldSpace;
    public OnFinished onFinished;

    void Update()
    {
        // Also snaps at once and ignores strength, unlike NGUI's gradual SpringPosition.
        if (worldSpace) transform.position = target; else transform.localPosition = target;
        enabled = false;
        if (onFinished != null) onFinished();
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
