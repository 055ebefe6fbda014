// One camp daily quest row in Panel_QuestDetail, with its stars (which can be
// drawn again) and a button to go.
using System.Collections.Generic;
using UnityEngine;

public class ListItem_Quest2 : MonoBehaviour
{
    public Quest quest;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void OnInit(Quest quest)
    {
        this.quest = quest;
        mLabels["Name"].text = quest.Name;
        // A finished quest shows its completion text. Otherwise the objective shows with its
        // progress, for example Objective(2/5).
        mLabels["Content"].text = quest.IsComplete ? quest.Complete : quest.Objective + "(" + quest.CurCount + "/" + quest.TotalCnt + ")";
        // A quest without Daily shows 0 stars.
        mLabels["Stars"].text = quest.Daily != null ? quest.Daily.Stars.ToString() : "0";
        mSprites["Complete"].enabled = quest.IsComplete;
        // onClick is assigned rather than added, so running OnInit again on the same row keeps one
        // handler per button.
        UIEventListener.Get(mSprites["Go"].gameObject).onClick = OnGoClick;
        // The lambda captures the parameter quest, so it always refreshes the stars of the quest
        // this row was last set up with.
        UIEventListener.Get(mSprites["Refresh"].gameObject).onClick = go => NET.GAME_REQ.Request_RefreshDailyQuestStars(quest.ID);
    }

    void OnGoClick(GameObject go)
    {
        // The quest is stored as current and marked pressed before the detail panel is hidden.
        PLAYER.curQuestInfo = quest;
        quest.Pressed = true;
        UI.GetPanel<Panel_QuestDetail>().SetVisible(false);
    }
}
