// Stand-in for NGUI's UIDragDropItem: a drag (UICamera.DragDrop) calls its overridable
// OnDragDropStart, OnDragDropMove and OnDragDropRelease as NGUI does.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;
    public bool cloneOnDrag;
    public float pressAndHoldDelay = 1f;
    protected Transform mTrans;
    protected Transform mParent;
    protected int mTouchID = int.MinValue;
    protected float mPressTime;
    protected bool mDragging;
    protected UICamera.MouseOrTouch mTouch;

    protected virtual void Start()
    {
        mTrans = transform;
    }

    void OnPress(bool isPressed)
    {
        if (isPressed) mPressTime = RealTime.time;
    }

    void OnDragStart()
    {
        if (!enabled || mTouchID != int.MinValue) return;
        OnDragDropStart();
    }

    void OnDrag(Vector2 delta)
    {
        if (!mDragging || !enabled || mTouchID != UICamera.currentTouchID) return;
        OnDragDropMove(new Vector3(delta.x, delta.y, 0f));
    }

    void OnDragEnd()
    {
        if (!mDragging || !enabled || mTouchID != UICamera.currentTouchID) return;
        mDragging = false;
        OnDragDropRelease(UICamera.hoveredObject);
    }

    // As in NGUI, the drag's touch is taken here, so a clone that a subclass hands the drag to can start it.
    protected virtual void OnDragDropStart()
    {
        if (mTrans == null) mTrans = transform;
        mTouch = UICamera.currentTouch;
        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mDragging = true;
    }

    protected virtual void OnDragDropMove(Vector3 delta)
    {
        if (mTrans != null) mTrans.localPosition += delta;
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        mTouchID = int.MinValue;
        if (cloneOnDrag) NGUITools.Destroy(gameObject);
    }
}
