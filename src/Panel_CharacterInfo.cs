// The character beside the bag (name, job, level,
// power), either its equipment or its exterior (fashion) page.
using UnityEngine;

public class Panel_CharacterInfo : IPanel
{
    private System.Collections.Generic.Dictionary<string, UILabel> mLabels;
    private Vector3 mHomePos;
    private bool mExterior;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CharacterInfo>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mHomePos = transform.localPosition;
        UIEventListener.Get(transform.FindChild("Button_Exterior").gameObject).onClick += OnClick_Exterior;
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        Share.Actor_Info me = PLAYER.CurrentActorInfo;
        if (me == null)
            return;
        mLabels["Name"].text = me.name;
        mLabels["Level"].text = "Lv" + me.level;
        mLabels["Power"].text = me.power.ToString();
        DataProperty.Data job = DataProperty.DataListManager.inst.GetData("Job", me.jobID);
        mLabels["Job"].text = job != null ? job.GetString("JobName") : string.Empty;
        transform.FindChild("Equip").gameObject.SetActive(!mExterior);
        // The worn gear, one cell a slot: a tap shows its detail with Take off.
        Transform grid = transform.FindChild("Equip/Grid");
        while (grid.childCount > 0)
            DestroyImmediate(grid.GetChild(0).gameObject);
        foreach (ulong uid in PLAYER.equipSlots)
            if (PLAYER.GetCardByUID(uid) != null)
                UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero).Init(PLAYER.GetCardByUID(uid));
        grid.GetComponent<UIGrid>().Reposition();
        transform.FindChild("Exterior").gameObject.SetActive(mExterior);
    }

    public void OnClick_Exterior(GameObject go)
    {
        mExterior = !mExterior;
        Invalidate();
    }

    // The job line panel closes and this panel slides back to where it opened.
    public void ResetPanel_ForJob()
    {
        UI.SetVisiblePanel<Panel_JobChangingSystem>(false);
        TweenPosition.Begin(gameObject, 0.2f, mHomePos);
    }
}
