/*
 * Shows the bonus-treasure panel: three tiers from BonusTreasure.dataList with their payment and
 * total diamond return, two date ranges, a status text, an action button and a progress slider.
 * OnOpen fills the fixed labels, refreshes the BonusTreasure timer and calls OnInvalidate, which
 * picks the recharge or dividend layout. OnUpdate repeats that refresh when the synced clock
 * reaches midnight. The button's click handler is reassigned for each state, either to open the
 * VIP pay panel or to request the reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_BonusTreasure : IPanel {

    Dictionary<string, UILabel>     mLabels;
    Dictionary<string, UISprite>    mSprites;

    UISlider mySlider;
    /// <summary>
    /// Slider positions of the tier-1 and tier-2 thresholds; tier 3 sits at 1.
    /// </summary>
    float[] sliderValueAry = new float[]{0.313f, 0.644f };

    protected override void OnAwake() {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mySlider = transform.GetComponentInChildren<UISlider>();

        // Assignment rather than += leaves exactly one close handler.
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
    }

    protected override void OnOpen() {

        mLabels["Title1"].text = TEXT.LABEL("BonusStep1");
        mLabels["Title2"].text = TEXT.LABEL("BonusStep2");
        mLabels["Title3"].text = TEXT.LABEL("BonusStep3");
        mLabels["Diamond"].text = TEXT.LABEL("BonusDiamond");
        mLabels["PayTime"].text = TEXT.LABEL("PayTimeLimit");
        mLabels["DailyRate"].text = TEXT.LABEL("DailyRate");
        mLabels["BonusCycle"].text = TEXT.LABEL("BonusCycle");
        mLabels["Desc2"].text = TEXT.LABEL("BonusDescription");

        mLabels["Money1"].text = string.Format(TEXT.LABEL("PayMoney1"), BonusTreasure.dataList[0].GetInt("Money"));
        // The diamond return shown is the tier's daily Diamond value multiplied by TotalDays.
        mLabels["Diamond1"].text = string.Format(TEXT.LABEL("ReturnDiamond"), BonusTreasure.dataList[0].GetInt("Diamond") * BonusTreasure.TotalDays);
        mLabels["Money2"].text = string.Format(TEXT.LABEL("PayMoney1"), BonusTreasure.dataList[1].GetInt("Money"));
        mLabels["Diamond2"].text = string.Format(TEXT.LABEL("ReturnDiamond"), BonusTreasure.dataList[1].GetInt("Diamond") * BonusTreasure.TotalDays);
        mLabels["Money3"].text = string.Format(TEXT.LABEL("PayMoney1"), BonusTreasure.dataList[2].GetInt("Money"));
        mLabels["Diamond3"].text = string.Format(TEXT.LABEL("ReturnDiamond"), BonusTreasure.dataList[2].GetInt("Diamond") * BonusTreasure.TotalDays);
        mLabels["Time1"].text = string.Format(TEXT.LABEL("TimeRange"), BonusTreasure.StartTime1.ToString("yyyy-MM-dd"), BonusTreasure.EndTime1.ToString("yyyy-MM-dd"));
        mLabels["Time2"].text = string.Format(TEXT.LABEL("TimeRange"), BonusTreasure.StartTime2.ToString("yyyy-MM-dd"), BonusTreasure.EndTime2.ToString("yyyy-MM-dd"));

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.BonusTreasure);
        OnInvalidate();
    }

    protected override void OnUpdate()
    {
        // The refresh runs only on frames where the synced time reads exactly 00:00:00, and it
        // runs on each such frame within that second.
        System.DateTime date = Singleton<RefreshTimer>.inst.GetSyncTime();
        if (date.Hour == 0 && date.Minute == 0 && date.Second == 0)
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.BonusTreasure);
            OnInvalidate();
        }
    }

    protected override void OnInvalidate() {
       

        // The recharge period takes precedence; if neither period applies, only the slider is
        // updated.
        if (BonusTreasure.IsRechargePeriod)
        {
            mLabels["Text1"].text = string.Format(TEXT.LABEL("BonusDesc1"), BonusTreasure.RechargeRestTime,BonusTreasure.currentTreasure,BonusTreasure.Step);
            mLabels["Text2"].text = TEXT.LABEL("BonusDesc4") ;
            mLabels["Btn"].text = TEXT.LABEL("BonusPay");
            mLabels["AlreadyGet"].text = string.Empty;

            // Assigning onClick replaces the previous handler, so the button always follows the
            // current state.
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnClickPay;
        }
        else if(BonusTreasure.IsDividendPeriod)
        {
            // Below the tier-1 amount there is nothing to claim, so the button is hidden.
            if (BonusTreasure.currentTreasure < BonusTreasure.dataList[0].GetInt("Money"))
            {
                mSprites["Btn"].gameObject.SetActive(false);
                mLabels["Text1"].text = string.Format(TEXT.LABEL("BonusDesc3"), BonusTreasure.currentTreasure);
                mLabels["Text2"].text = TEXT.LABEL("BonusDesc6");
            }
            else
            {
                mSprites["Btn"].gameObject.SetActive(true);
                mLabels["Text1"].text = string.Format(TEXT.LABEL("BonusDesc2"), BonusTreasure.currentTreasure, BonusTreasure.Step, BonusTreasure.EndTime2.ToString("yyyy-MM-dd HH:mm:ss"), BonusTreasure.DailyDiamond);
                mLabels["Text2"].text = TEXT.LABEL("BonusDesc5");
            }

            // Once a tier is reached and its claim count too, the button stays hidden,
            // overriding the branch above.
            if (BonusTreasure.Step > 0 && BonusTreasure.currentTreasureReceive >= BonusTreasure.CanGetCount)
            {
                mSprites["Btn"].gameObject.SetActive(false);
                mLabels["AlreadyGet"].text = TEXT.LABEL("BonusAlreadyGet");
            }
            else
            {
                // The button is shown again only when tier 1 is reached, matching the branch
                // above.
                if(BonusTreasure.currentTreasure >= BonusTreasure.dataList[0].GetInt("Money"))
                {
                    mSprites["Btn"].gameObject.SetActive(true);
                }
                mLabels["AlreadyGet"].text = string.Empty;
            }

            mLabels["Btn"].text = TEXT.LABEL("BonusGet");
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGetClick;
        }

        InvalidateSlider();
    }

    /// <summary>
    /// Maps currentTreasure piecewise linearly onto the slider between tier thresholds. Example:
    /// with thresholds 100, 500 and 1000 and a treasure of 300, value = 0.313 + (200/400) × (0.644
    /// - 0.313), which is about 0.479.
    /// </summary>
    void InvalidateSlider()
    {
        float value = 0;
        int value1 = 0;
        if (BonusTreasure.currentTreasure >= BonusTreasure.dataList[2].GetInt("Money"))
        {
            value = 1;
        }
        else if (BonusTreasure.currentTreasure >= BonusTreasure.dataList[1].GetInt("Money"))
        {
            value = sliderValueAry[1];
            value1 = BonusTreasure.currentTreasure - BonusTreasure.dataList[1].GetInt("Money");
            float value2 = value1 / (float)(BonusTreasure.dataList[2].GetInt("Money") - BonusTreasure.dataList[1].GetInt("Money"));
            value2 = value2 * (1 - sliderValueAry[1]);
            value += value2;
        }
        else if (BonusTreasure.currentTreasure >= BonusTreasure.dataList[0].GetInt("Money"))
        {
            value = sliderValueAry[0];
            value1 = BonusTreasure.currentTreasure - BonusTreasure.dataList[0].GetInt("Money");
            float value2 = value1 / (float)(BonusTreasure.dataList[1].GetInt("Money") - BonusTreasure.dataList[0].GetInt("Money"));
            value2 = value2 * (sliderValueAry[1] - sliderValueAry[0]);
            value += value2;
        }
        else
        {
            // Below tier 1, the bar scales from 0 up to the tier-1 mark.
            float value2 = BonusTreasure.currentTreasure / (float)(BonusTreasure.dataList[0].GetInt("Money"));
            value = value2 * sliderValueAry[0];
        }
        mySlider.value = value;
    }

    void OnClickClose(GameObject go) {
        SetVisible(false,false);
    }

    void OnClickPay(GameObject go)
    {
        Panel_VIP panel = UI.GetPanel<Panel_VIP>();
        panel.Init(Panel_VIP.State.Normal);
        panel.SetVisible(true,false);
    }

    void OnGetClick(GameObject go)
    {
        // Only sends the claim request; the panel is not redrawn here.
        NET.GAME_REQ.Request_GetBonusReward();
    }
}
