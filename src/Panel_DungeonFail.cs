// The dungeon was lost; leaving ends it on the server and on the client.
using System.Collections.Generic;
using UnityEngine;

public class Panel_DungeonFail : IPanel
{
    private Dictionary<string, UILabel> mLabels;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DungeonFail>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.Find("Leave").gameObject).onClick = OnLeaveClick;
    }

    /// <summary>timeOut: lost on time, else the player fell.</summary>
    public void Init(bool timeOut)
    {
        mLabels["Reason"].text = TEXT.LABEL(timeOut ? "DungeonFailTime" : "DungeonFailDead");
    }

    void OnLeaveClick(GameObject go)
    {
        SetVisible(false);
        PLAYER.SendDungeonLeave();
    }
}
