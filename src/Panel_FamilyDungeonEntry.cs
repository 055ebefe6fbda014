// One family dungeon stage (its boss's blood, the family's damage, the top names), with enter, reward, preview and ranking buttons.
using UnityEngine;

public class Panel_FamilyDungeonEntry : IPanel
{
    DungeonInfo mInfo;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyDungeonEntry>(this);
        var mgr = FamilyDungeonManager.Inst;
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false); };
        UIEventListener.Get(transform.Find("Enter").gameObject).onClick = delegate { mgr.RequestEnterBattle(mInfo.ID); };
        UIEventListener.Get(transform.Find("Reward").gameObject).onClick = delegate { mgr.RequestReward(mInfo.ID); };
        UIEventListener.Get(transform.Find("Preview").gameObject).onClick = delegate { mgr.ShowRewardPreview(); };
        UIEventListener.Get(transform.Find("Rank").gameObject).onClick = delegate { mgr.RequestFamilyDamageRank(); };
    }

    public void Init(DungeonInfo info)
    {
        mInfo = info;
        FamilyDungeonManager.Inst.CurId = info.ID;
        FamilyDungeonManager.FamilyDungeonInfo fInfo;
        if (!FamilyDungeonManager.Inst.Infos.TryGetValue(info.ID, out fInfo))
            return;
        SetLabel("Name", info.DungeonData != null ? info.DungeonData.Name : info.ID.ToString());
        SetLabel("Blood", fInfo.RestBlood + "/" + fInfo.MaxBlood);
        SetLabel("Damage", fInfo.MTotalDamage.ToString());
        SetLabel("Members", fInfo.BattleMemCnt.ToString());
        SetLabel("FastPass", fInfo.FastPassFamilyName);
        SetLabel("SingleTop", fInfo.SingleTopDamangeName);
        SetLabel("TotalTop", fInfo.TotalTopDamageName);
        transform.Find("Reward").gameObject.SetActive(!fInfo.RewardGot);
    }

    void SetLabel(string path, string text)
    {
        transform.Find(path).GetComponent<UILabel>().text = text;
    }

    public void HideMonsterObj(bool show)
    {
        transform.Find("Monster").gameObject.SetActive(show);
    }

    public void RecoveryModel()
    {
        HideMonsterObj(true);
    }
}
