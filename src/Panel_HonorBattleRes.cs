// The honour battle's end (winner, both camps' scores and top three, the player's own score).
using UnityEngine;

public class Panel_HonorBattleRes : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_HonorBattleRes>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
    }

    public void Init()
    {
        var mgr = Singleton<HonorBattleManager>.inst;
        SetLabel("Winner", mgr.Winner == 1 ? TEXT.LABEL("ZYLM") : mgr.Winner == 2 ? TEXT.LABEL("HJWD") : TEXT.LABEL("HonorDraw"));
        SetLabel("FreedomScore", mgr.FreedomScore.ToString());
        SetLabel("RoyalScore", mgr.RoyalScore.ToString());
        SetLabel("OwnScore", mgr.OwnScore.ToString());
        SetLabel("OwnKill", mgr.OwnKill.ToString());
        SetLabel("OwnDead", mgr.OwnDead.ToString());
        for (int camp = 1; camp <= 2; camp++)
        {
            var list = mgr.EndRankInfos.ContainsKey(camp) ? mgr.EndRankInfos[camp] : null;
            for (int i = 0; i < 3; i++)
            {
                var info = list != null && i < list.Count ? list[i] : null;
                SetLabel("Camp" + camp + "/" + i + "/Name", info != null ? info.Name : string.Empty);
                SetLabel("Camp" + camp + "/" + i + "/Score", info != null ? info.Score.ToString() : string.Empty);
            }
        }
    }

    void SetLabel(string path, string text)
    {
        transform.Find(path).GetComponent<UILabel>().text = text;
    }
}
