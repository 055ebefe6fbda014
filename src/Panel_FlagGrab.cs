/*
 * Fills a progress bar from 0 toward 1 over TotalTime seconds, then hides the panel. TotalTime is
 * read from the CollectDuring value of CampBattleConfig row 1. The caller sets text before
 * opening, and OnOpen copies it into the label.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Panel_FlagGrab : IPanel
    {

    UIProgressBar pBar;

    UISprite thumb;

    UILabel label;
    public string text;

    public void SetValue(float value)
    {
        pBar.value = value;
    }

    float tMaxWidth = 56f;

    float tLimitValue = 0.14f;

    float totalWidth = 313f;

    float TotalTime = 3f;

    protected override void OnAwake()
    {
        pBar = transform.GetComponentInChildren<UIProgressBar>();
        thumb = pBar.transform.Find("Foreground/t").GetComponent<UISprite>();
        label = transform.Find("Label").GetComponent<UILabel>();
        TotalTime = DataProperty.DataListManager.inst.GetData("CampBattleConfig", 1).GetFloat("CollectDuring");
    }

    protected override void OnOpen()
    {
        StartCoroutine(Do());
        label.text = text;
    }

    /// <summary>
    /// Each frame the bar is set to the fraction of time passed. With TotalTime 3, after 1.5 s it
    /// is 0.5. The loop ends once the elapsed time is over TotalTime, and the panel hides.
    /// </summary>
    IEnumerator Do()
    {
        float startTime = Time.time;
        float passTime = Time.time - startTime;
        while (passTime <= TotalTime)
        {
            float value = passTime / TotalTime;
            
            SetValue(value);
            yield return new WaitForEndOfFrame();
            passTime = Time.time - startTime;
        }
        SetVisible(false);
    }
}
