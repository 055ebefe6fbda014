// Moves an effect from one transform (plus offsets) to another.
using UnityEngine;

public class ZooTweenTransform : UITweener
{
    public Transform from;
    public Transform to;
    public Vector3 sop;
    public Vector3 sor;
    public Vector3 eop;
    public bool parentWhenFinished;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // If either end is missing, the position is left as it is.
        if (from == null || to == null)
            return;
        // Both ends are read on every update, so moving transforms are followed. A factor of 0.5
        // lands halfway between from + sop and to + eop.
        transform.position = (from.position + sop) * (1f - factor) + (to.position + eop) * factor;
        if (isFinished && parentWhenFinished)
            transform.parent = to;
    }
}
