// The battle menu whose entries (ListItem_DungeonEntry in the prefab) open
// the single, bonus, wonderland, arena and team dungeons.
using UnityEngine;

public class Panel_Battle : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Battle>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
    }

    protected override void OnOpen()
    {
        foreach (ListItem_DungeonEntry entry in GetComponentsInChildren<ListItem_DungeonEntry>())
            entry.OnInvalidate();
    }
}
