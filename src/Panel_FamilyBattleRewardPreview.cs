// The family war's rewards for first, second and third place (FamilyConfig Reward1..3).
using System.Collections.Generic;

public class Panel_FamilyBattleRewardPreview : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleRewardPreview>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
    }

    public void Init(List<PLAYER.RewardInfo> reward1, List<PLAYER.RewardInfo> reward2, List<PLAYER.RewardInfo> reward3)
    {
        ShowRewards(transform.Find("Reward1"), reward1);
        ShowRewards(transform.Find("Reward2"), reward2);
        ShowRewards(transform.Find("Reward3"), reward3);
    }

    /// <summary>Shows each reward as "name x count" on the labels 0, 1, ... under root.</summary>
    public static void ShowRewards(UnityEngine.Transform root, List<PLAYER.RewardInfo> rewards)
    {
        for (int i = 0; i < rewards.Count; i++)
        {
            var r = rewards[i];
            string name = r.DataInfo != null ? r.DataInfo.Name : r.ID;
            root.Find(i.ToString()).GetComponent<UILabel>().text = name + " x" + r.Num;
        }
    }
}
