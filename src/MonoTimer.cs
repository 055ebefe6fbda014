/*
 * Counts a duration down frame by frame inside a coroutine that the caller must start. Each frame
 * it reports the whole seconds left, and it invokes the time-out callback at the end unless
 * StopTimer cleared the flag while time remained.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using YunvaIM;

public class MonoTimer
{
    private bool waitForTimeOut;

    private float initVal;

    public IEnumerator TimeOut(float timeOut, Action onTimeOut, Action<int> onTiming = null)
    {
        initVal = timeOut;
        int toDisplay = (int)timeOut;
        waitForTimeOut = true;
        while (timeOut > 0)
        {
            if (waitForTimeOut)
            {
                if (onTiming != null)
                {
                    onTiming(toDisplay);
                }
                yield return null;
                timeOut -= Time.deltaTime;
                // Rounds up after each frame, so 59.98 seconds left is shown as 60.
                toDisplay = (int)timeOut + 1;
            }
            else
            {
                yield break;
            }
        }
        onTimeOut();
    }

    public void StopTimer()
    {
        waitForTimeOut = false;
    }
}
