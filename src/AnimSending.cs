/*
 * While playing, spins trans about its Z axis by -720 degrees per second.
 */
using UnityEngine;

public class AnimSending : AnimBase
{
    public Transform trans;

    protected override void OnUpdate()
    {
        float delta = Time.deltaTime;
        trans.Rotate(0, 0, -delta * 720);
    }
}
