// The tower's waves held and score kept, with the rewards that score reaches.
using System.Collections.Generic;
using UnityEngine;

public class Panel_TowerResult : IPanel
{
    private Dictionary<string, UILabel> mLabels;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_TowerResult>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.Find("Leave").gameObject).onClick = go => { SetVisible(false); PLAYER.SendDungeonLeave(); };
    }

    protected override void OnOpen()
    {
        UpdateScoreReward();
    }

    /// <summary>Rewards go by the share of the score kept: TowerRewardCount steps.</summary>
    public void UpdateScoreReward()
    {
        int total = System.Math.Max(1, TeamManager.TotalScore);
        mLabels["Wave"].text = TeamManager.curWave + "/" + TeamManager.TotalWave;
        mLabels["Score"].text = TeamManager.restScore + "/" + total;
        mLabels["Reward"].text = (TeamManager.restScore * TeamManager.TotalRewardCnt / total).ToString();
    }
}
