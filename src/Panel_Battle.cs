// The battle menu whose entries (ListItem_DungeonEntry in the prefab) open
// the single, bonus, wonderland, arena and team dungeons.
using UnityEngine;

public class Panel_Battle : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Battle>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(transform.Find("Arena").gameObject).onClick = go => { SetVisible(false); UI.SetVisiblePanel<Panel_BattleEntry>(true); };
        // One entry a mode; each binds its mode in its Awake, so the mode is set on the prefab before the clone.
        GameObject entry = Singleton<ResManager>.inst.ResLoad("UI/ListItem/ListItem_DungeonEntry", typeof(GameObject)) as GameObject;
        foreach (ListItem_DungeonEntry.Type mode in System.Enum.GetValues(typeof(ListItem_DungeonEntry.Type)))
        {
            entry.GetComponent<ListItem_DungeonEntry>().Mode = mode;
            NGUITools.AddChild(gameObject, entry).name = mode.ToString();
        }
    }

    protected override void OnOpen()
    {
        foreach (ListItem_DungeonEntry entry in GetComponentsInChildren<ListItem_DungeonEntry>())
            entry.OnInvalidate();
    }
}
