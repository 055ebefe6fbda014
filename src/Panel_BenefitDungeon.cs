// The gold, exp and treasure bonus dungeons (ListItem_BenefitDungeonEntry in the prefab).
using UnityEngine;

public class Panel_BenefitDungeon : IPanel
{
    private ListItem_BenefitDungeonEntry[] mEntries;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_BenefitDungeon>(this);
        mEntries = GetComponentsInChildren<ListItem_BenefitDungeonEntry>();
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => { SetVisible(false); UI.SetVisiblePanel<Panel_Battle>(true); };
    }

    public void Init()
    {
        foreach (ListItem_BenefitDungeonEntry entry in mEntries)
            entry.OnInvalidate();
    }
}
