/*
 * A draggable card that starts the drag on a copy instead of moving itself. The copy is offset,
 * has its empty, new, equipped and reinforce markers hidden, and is given the current touch. When
 * the copy is released it destroys itself. Two static events report drag start and release to any
 * listener.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Share;

public class UI_DragDropCard : UIDragDropItem
{

    private CardInfo m_cardInfo;

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    private void OnDragStart()
    {
        // Returns while the component is disabled or while mTouchID holds anything other than
        // int.MinValue.
        if (!enabled || mTouchID != int.MinValue)
            return;



        if (restriction != Restriction.None)
        {
            if (restriction == Restriction.Horizontal)
            {
                // With the Horizontal restriction, the drag is ignored when it has moved more
                // vertically than horizontally; Vertical is the reverse.
                Vector2 totalDelta = UICamera.currentTouch.totalDelta;
                if (Mathf.Abs(totalDelta.x) < Mathf.Abs(totalDelta.y))
                    return;
            }
            else if (restriction == Restriction.Vertical)
            {
                Vector2 totalDelta = UICamera.currentTouch.totalDelta;
                if (Mathf.Abs(totalDelta.x) > Mathf.Abs(totalDelta.y))
                    return;
            }
            else if (restriction == Restriction.PressAndHold)
            {
                // With PressAndHold, the drag only starts after the press has lasted at least one
                // second.
                if (mPressTime + 1f > RealTime.time) return;
            }
        }

        {
            GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);

            // The copy is moved 35 units left, 35 up and 1 along z from the original card.
            clone.transform.localPosition = transform.localPosition + new Vector3(-35f, 35f, 1f);
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;

            Transform self = clone.transform.FindChild("Card_Small");
            
            Dictionary<string, UISprite> sprite;
            Dictionary<string, UILabel> label;
            
            if (self != null)
            {
                sprite = UI.GetUIElement<UISprite>(self);
                label = UI.GetUIElement<UILabel>(self);

                sprite["empty"].enabled = false;
                sprite["new"].enabled = false;
                sprite["isEquip"].enabled = false;

                label["reinforce"].enabled = false;
            }

            // Pointing the current touch at the copy makes the rest of the gesture drag the copy
            // while the original card stays in place.
            UICamera.currentTouch.pressed = clone;
            UICamera.currentTouch.dragged = clone;

            UI_DragDropCard item = clone.GetComponent<UI_DragDropCard>();
            // Start is called directly on the new copy, and its animation is turned off before its
            // drag begins.
            item.Start();
            item.animation.enabled = false;
            item.OnDragDropStart();

            // send event
            EventHandler<EventArgs> evt = DragStartEvent;
            if (evt != null)
            {
                // The sender of this event is the original card, not the copy.
                evt(this, new EventArgs());
            }
        }
    }

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        // This runs on the dragged copy, so the copy is destroyed, and that copy is also the
        // sender of the release event.
        NGUITools.Destroy(gameObject);

        // send event
        EventHandler<EventArgs> evt = ReleaseEvent;
        if (evt != null)
        {
            evt(this, new EventArgs());
        }
    }

    // custom event
    public static event EventHandler<EventArgs> DragStartEvent;
    public static event EventHandler<EventArgs> ReleaseEvent;
}
