// One arena fight record; its button asks for the replay of that fight.
using System.Collections.Generic;
using UnityEngine;

public class ListItem_ArenaRec : MonoBehaviour
{
    private int mIndex;
    private Dictionary<string, UILabel> mLabels;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.Find("Replay").gameObject).onClick = OnReplayClick;
    }

    /// <summary>result 1: the player won (the rank went up by rank), 0: lost.</summary>
    public void InitRecord(int uid, string name, int level, string time, int rank, int result, int rootId, string jobId, int index)
    {
        mIndex = index;
        mLabels["Name"].text = name;
        mLabels["Level"].text = "Lv." + level;
        mLabels["Time"].text = time;
        mLabels["Result"].text = TEXT.LABEL(result == 1 ? "ArenaWin" : "ArenaLose");
        mLabels["Rank"].text = rank.ToString();
    }

    void OnReplayClick(GameObject go)
    {
        UI.Wait(true, null);
        NET.GAME_REQ.Request_JJCShowReply(mIndex);
    }
}
