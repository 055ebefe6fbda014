// The "ready, go" count before an arena fight; then it calls OnFinish.
using System;
using System.Collections;
using UnityEngine;

public class Panel_ArenaReadyGo : IPanel
{
    public Action OnFinish;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ArenaReadyGo>(this);
    }

    protected override void OnOpen()
    {
        StartCoroutine(CountDown());
    }

    IEnumerator CountDown()
    {
        yield return new WaitForSeconds(2f);
        SetVisible(false);
        if (OnFinish != null)
            OnFinish();
    }
}
