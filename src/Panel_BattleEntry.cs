// The arena entry with the player's rank and challenges left; it asks the server
// on opening (PKS_CZ_BATTLE_ENTER) and opens the arena.
using System.Collections.Generic;
using UnityEngine;

public class Panel_BattleEntry : IPanel
{
    private Dictionary<string, UILabel> mLabels;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_BattleEntry>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        UIEventListener.Get(transform.Find("Arena").gameObject).onClick = OnArenaClick;
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
    }

    /// <summary>The server confirms the arena (PKS_ZC_JJC_ENABLE), then it opens.</summary>
    void OnArenaClick(GameObject go)
    {
        if (PLAYER.IsJJCOpen())
            NET.GAME_REQ.Request_JJCEnable();
        else
            UI.FloatingBox(TEXT.MESSAGE("ArenaNotOpen"));
    }

    protected override void OnOpen()
    {
        NET.GAME_REQ.Request_BattleEntry(PLAYER.current_character_Id);
    }

    protected override void OnInvalidate()
    {
        mLabels["Rank"].text = PLAYER.rank > 0 ? PLAYER.rank.ToString() : "-";
        mLabels["Count"].text = PLAYER.challengeCnt + "/" + PLAYER.challengeCntMax;
    }
}
