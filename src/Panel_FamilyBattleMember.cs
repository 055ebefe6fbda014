using UnityEngine;

// The family war roster window; FamilyBattleManager fills and refreshes it. One row a member (List/i: Name, Power,
// Login, Pick shown when in the roster); the leader, while CanOption, picks rows and submits the roster.
public class Panel_FamilyBattleMember : IPanel
{
    static FamilyBattleManager Mgr { get { return FamilyBattleManager.inst; } }
    int shown;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleMember>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
        UIEventListener.Get(transform.Find("Power").gameObject).onClick = delegate { Mgr.sortFlag = false; Mgr.OrderByPower(); OnInvalidate(); };
        UIEventListener.Get(transform.Find("Online").gameObject).onClick = delegate { Mgr.sortFlag = true; Mgr.OrderByOnline(); OnInvalidate(); };
        UIEventListener.Get(transform.Find("More").gameObject).onClick = delegate { Mgr.OpenOptMember(); };
        UIEventListener.Get(transform.Find("Submit").gameObject).onClick = delegate { Mgr.SubmitMemberList(); };
    }

    protected override void OnOpen() { OnInvalidate(); }

    // Unsaved picks are dropped; the pages go with the list, so the next opening asks for the first page again.
    protected override void OnClose() { Mgr.ClearChange(); Mgr.curMemberPage = 0; }

    protected override void OnInvalidate()
    {
        bool edit = Mgr.IsLeaderOfSemiCompetition() && Mgr.CanOption;
        transform.Find("Submit").gameObject.SetActive(edit);
        for (int i = 0; i < Mgr.memberList.Count; i++)
        {
            FamilyBattleMemberInfo m = Mgr.memberList[i];
            Transform row = transform.Find("List/" + i);
            row.gameObject.SetActive(true);
            row.Find("Name").GetComponent<UILabel>().text = m.memberName;
            row.Find("Power").GetComponent<UILabel>().text = m.power.ToString();
            row.Find("Login").GetComponent<UILabel>().text = m.isOnline ? "" : m.Text;
            row.Find("Pick").gameObject.SetActive(Mgr.submitList.Exists(s => s.uid == m.uid));
            UIEventListener.Get(row.gameObject).onClick = delegate { if (edit) Pick(m); };
        }
        for (int i = Mgr.memberList.Count; i < shown; i++) transform.Find("List/" + i).gameObject.SetActive(false);
        shown = Mgr.memberList.Count;
    }

    void Pick(FamilyBattleMemberInfo m)
    {
        int at = Mgr.submitList.FindIndex(s => s.uid == m.uid);
        if (at >= 0) Mgr.submitList.RemoveAt(at); else Mgr.submitList.Add(m);
        Mgr.isSubmitListChanged = true;
        OnInvalidate();
    }
}
