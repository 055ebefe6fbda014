// One quest toggle in the main tab of Panel_QuestDetail.
using System.Collections.Generic;
using UnityEngine;

public class ListItem_QuestNew : MonoBehaviour
{
    public Quest quest;
    private Dictionary<string, UILabel> mLabels;
    private UIToggle mTog;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mTog = GetComponent<UIToggle>();
    }

    public void OnInit(Quest quest, EventDelegate onChange)
    {
        this.quest = quest;
        mLabels["Name"].text = quest.Name;
        // An unfinished quest shows an empty state label.
        mLabels["State"].text = quest.IsComplete ? TEXT.LABEL("MissionFinish") : string.Empty;
        mTog.onChange.Add(onChange);
    }

    public void Select(bool select)
    {
        // Setting value on an NGUI toggle runs its onChange delegates, including the one added in
        // OnInit.
        mTog.value = select;
    }
}
