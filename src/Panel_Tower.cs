// The tower dungeon HUD, wave, score left and the countdown to the next wave.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Tower : IPanel
{
    private Dictionary<string, UILabel> mLabels;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Tower>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
    }

    public void Refresh()
    {
        // Both labels read as current over total, for example "3/10" waves.
        mLabels["Wave"].text = TeamManager.curWave + "/" + TeamManager.TotalWave;
        mLabels["Score"].text = TeamManager.restScore + "/" + TeamManager.TotalScore;
    }

    /// <summary>The score dropped: monsters got through.</summary>
    public void Warnning()
    {
        UI.FloatingBox(TEXT.MESSAGE("TowerScoreDown"));
    }

    public void NextWave(int seconds)
    {
        // Stops any running countdown, so a new wave's timer replaces the old one instead of both
        // writing to the Time label.
        StopAllCoroutines();
        StartCoroutine(CountDown(seconds));
    }

    IEnumerator CountDown(int seconds)
    {
        // The count includes zero: 3 shows 3, 2, 1 and 0, one second apart, and the label is then
        // cleared, about four seconds in all.
        for (; seconds >= 0; seconds--)
        {
            mLabels["Time"].text = seconds.ToString();
            yield return new WaitForSeconds(1f);
        }
        mLabels["Time"].text = string.Empty;
    }
}
