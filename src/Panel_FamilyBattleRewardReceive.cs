// The family war rewards just received (the war's and the guide's).
using System.Collections.Generic;

public class Panel_FamilyBattleRewardReceive : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleRewardReceive>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
    }

    public void Init(List<PLAYER.RewardInfo> familyWar, List<PLAYER.RewardInfo> guide)
    {
        Panel_FamilyBattleRewardPreview.ShowRewards(transform.Find("FamilyWar"), familyWar);
        Panel_FamilyBattleRewardPreview.ShowRewards(transform.Find("Guide"), guide);
    }
}
