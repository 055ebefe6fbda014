// The honour battle window (time to start, both camps' kills, the live top three), with the ranking and reward buttons.
using UnityEngine;

public class Panel_HonorBattle : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_HonorBattle>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
        UIEventListener.Get(transform.Find("Rank").gameObject).onClick = OnRankClick;
        UIEventListener.Get(transform.Find("Reward").gameObject).onClick = delegate { Singleton<HonorBattleManager>.inst.GetReward(); };
    }

    protected override void OnOpen()
    {
        Refresh();
    }

    public void Refresh()
    {
        var mgr = Singleton<HonorBattleManager>.inst;
        var start = mgr.StartTime;
        SetLabel("Time", mgr.InBattleTime ? TEXT.LABEL("HonorInBattle") : start.ToString("HH:mm"));
        SetLabel("FreedomKill", mgr.FreedomKill.ToString());
        SetLabel("RoyalKill", mgr.RoyalKill.ToString());
        for (int i = 0; i < 3; i++)
        {
            var info = i < mgr.RankInfos.Count ? mgr.RankInfos[i] : null;
            SetLabel("Top/" + i + "/Name", info != null ? info.Name : string.Empty);
            SetLabel("Top/" + i + "/Score", info != null ? string.Format(TEXT.LABEL("HonorScore"), info.Score) : string.Empty);
        }
    }

    void SetLabel(string path, string text)
    {
        transform.Find(path).GetComponent<UILabel>().text = text;
    }

    void OnRankClick(GameObject obj)
    {
        Panel_Ranks panel = UI.GetPanel<Panel_Ranks>();
        panel.SetVisible(true);
        panel.SetSelect("Honor", PLAYER.campType == Util.CampType.ROYAL ? "HonorRoyal" : "HonorFreedom", "Honor");
    }
}
