// The main screen's team list beside the quests (members, captain,
// hp) with leave, follow, kick and hand-over buttons.
using UnityEngine;

public class Widget_Team : MonoBehaviour
{
    static Widget_Team mInst;

    public static bool IsVisible
    {
        get { return mInst != null && mInst.gameObject.activeInHierarchy; }
    }

    void Awake()
    {
        // The last widget to wake is the one IsVisible reports on.
        mInst = this;
        UIEventListener.Get(transform.Find("Button_Quit").gameObject).onClick = go => TeamManager.QuitTeam();
        UIEventListener.Get(transform.Find("Button_Follow").gameObject).onClick = go => TeamManager.FollowCaptain();
        for (int i = 0; i < 4; i++)
        {
            // The copy is needed because a for loop's variable is shared by every lambda made in
            // it; without the copy, every button would see 4.
            int index = i;
            Transform slot = transform.Find("Member_" + i);
            UIEventListener.Get(slot.Find("Button_Kick").gameObject).onClick = go => OnMember(index, true);
            UIEventListener.Get(slot.Find("Button_Captain").gameObject).onClick = go => OnMember(index, false);
        }
    }

    void OnMember(int index, bool kick)
    {
        Team team = TeamManager.myTeam;
        // A click on a slot that has emptied since the last Update does nothing.
        if (team == null || index >= team.memberList.Count) return;
        if (kick) TeamManager.KickMember(team.memberList[index].uid);
        else TeamManager.TransferCaptain(team.memberList[index].uid);
    }

    void Update()
    {
        // The list is rebuilt every frame from TeamManager.myTeam. Slots past the member count are
        // hidden, and all four are hidden when there is no team.
        Team team = TeamManager.myTeam;
        for (int i = 0; i < 4; i++)
        {
            Transform slot = transform.Find("Member_" + i);
            TeamMember m = team != null && i < team.memberList.Count ? team.memberList[i] : null;
            slot.gameObject.SetActive(m != null);
            if (m == null) continue;
            slot.Find("Label_Name").GetComponent<UILabel>().text = m.name;
            slot.Find("Label_Level").GetComponent<UILabel>().text = "Lv" + m.level;
            slot.Find("Sprite_Captain").gameObject.SetActive(m.uid == team.captainUid);
            slot.Find("Sprite_Offline").gameObject.SetActive(!m.isOnline);
            // Hp is shown as a fraction: 30 of 120 gives 0.25, and a maxHp of 0 gives 0 instead of
            // dividing by zero.
            slot.Find("Slider_Hp").GetComponent<UISlider>().value = m.maxHp > 0 ? (float)m.hp / m.maxHp : 0f;
        }
    }
}
