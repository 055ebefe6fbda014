/*
 * Shows the player's PVP experience against the current map's maximum, both as a "current/max"
 * label and as a slider. OnOpen and every OnUpdate refresh the PVESeconds timer in RefreshTimer
 * and then recompute the display.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PVPExp : IPanel
{
    Dictionary<string , UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    UISlider mSlider;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PVPExp>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        mSlider = transform.Find("Progress").GetComponent<UISlider>();

        SetShowPosition(new Vector2(0, 144));
    }

    protected override void OnOpen()
    {
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PVESeconds);
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        string content = PLAYER.Currrencise[CurrenciesType.PVPExp] + "/" + PVPExpManager.Inst.CurMap.MaxExp;
        mLabels["Ratio"].text = content;

        // The float cast avoids integer division, so 30 out of 120 gives 0.25 instead of 0.
        mSlider.value = PLAYER.Currrencise[CurrenciesType.PVPExp] / (float)PVPExpManager.Inst.CurMap.MaxExp;
    }

    protected override void OnUpdate()
    {
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PVESeconds);
        UpdateInfo();
    }
}
