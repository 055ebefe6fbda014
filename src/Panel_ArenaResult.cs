// Win or loss of an arena fight; confirming ends the fight
// and goes back to the arena when the fight came from it.
using System.Collections.Generic;
using UnityEngine;

public class Panel_ArenaResult : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private bool mBackToArena;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ArenaResult>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.Find("Confirm").gameObject).onClick = OnConfirmClick;
    }

    public void Init(bool isWin, bool backToArena)
    {
        mBackToArena = backToArena;
        mLabels["Result"].text = TEXT.LABEL(isWin ? "ArenaWin" : "ArenaLose");
        mLabels["Rank"].text = PLAYER.rank.ToString();
    }

    void OnConfirmClick(GameObject go)
    {
        SetVisible(false);
        UI.SetVisiblePanel<Panel_PVP>(false); // the fight's HUD: closing it shows the actors' titles again
        JJCManager jjc = Singleton<JJCManager>.inst;
        jjc.OnEndScene();
        jjc.isJJC = false;
        // The server sends the player back to the zone, whose start reopens the arena.
        PLAYER.IsFromArena = mBackToArena;
        NET.GAME_REQ.Request_ChallengeFinish();
    }
}
