// The family war's in-battle board (the families' scores, the player's score and collections, the buffs' rest times).
using UnityEngine;

public class Panel_FamilyBattle : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattle>(this);
    }

    void SetLabel(string path, string text)
    {
        transform.Find(path).GetComponent<UILabel>().text = text;
    }

    public void UpdateBattleInfo()
    {
        var list = FamilyBattleManager.inst.FamilyScoreList;
        for (int i = 0; i < list.Count; i++)
            SetLabel("Score/" + i, list[i].ToString());
    }

    public void UpdateOwnScore()
    {
        SetLabel("Own/Score", FamilyBattleManager.inst.myScore.ToString());
        SetLabel("Own/Collection", FamilyBattleManager.inst.myCollection.ToString());
    }

    public void UpdateBuff(int index)
    {
        FamilyBattleManager.BattleBuffInfo info;
        if (FamilyBattleManager.inst.buffInfo.TryGetValue(index, out info))
            SetLabel("Buff/" + index, ((int)info.RestTime).ToString());
    }
}
