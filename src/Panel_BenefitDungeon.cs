// The gold, exp and treasure bonus dungeons (ListItem_BenefitDungeonEntry in the prefab).
using UnityEngine;

public class Panel_BenefitDungeon : IPanel
{
    private ListItem_BenefitDungeonEntry[] mEntries;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_BenefitDungeon>(this);
        // One entry a mode; each binds its mode in its Awake, so the mode is set on the prefab before the clone.
        GameObject entry = Singleton<ResManager>.inst.ResLoad("UI/ListItem/ListItem_BenefitDungeonEntry", typeof(GameObject)) as GameObject;
        foreach (ListItem_BenefitDungeonEntry.Type mode in System.Enum.GetValues(typeof(ListItem_BenefitDungeonEntry.Type)))
        {
            entry.GetComponent<ListItem_BenefitDungeonEntry>().Mode = mode;
            NGUITools.AddChild(gameObject, entry).name = mode.ToString();
        }
        mEntries = GetComponentsInChildren<ListItem_BenefitDungeonEntry>();
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => { SetVisible(false); UI.SetVisiblePanel<Panel_Battle>(true); };
    }

    public void Init()
    {
        foreach (ListItem_BenefitDungeonEntry entry in mEntries)
            entry.OnInvalidate();
    }
}
