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
            if (PLAYER.inven.ContainsKey(uid))
                UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero).Init(PLAYER.GetCardByUID(uid));
        grid.GetComponent<UIGrid>().Reposition();
        // The always-worn gear (not in the bag) in its slot around the model: a tap opens its enchanting.
        for (int i = 0; i < PLAYER.equipSlots.Length; i++)
            if (PLAYER.invenInvisible.ContainsKey(PLAYER.equipSlots[i]))
            {
                Transform slot = transform.FindChild("EquipSlotRoot/Slot" + i);
                slot.GetComponentInChildren<UILabel>().text = PLAYER.invenInvisible[PLAYER.equipSlots[i]].Name;
                UIEventListener.Get(slot.gameObject).onClick = OnReInforceSlotClick;
            }
        // A slot whose always-worn piece a fashion piece replaced shows nothing until that is taken off.
        foreach (Transform slot in transform.FindChild("EquipSlotRoot"))
            slot.gameObject.SetActive(PLAYER.invenInvisible.ContainsKey(PLAYER.equipSlots[int.Parse(slot.name.Substring(4))]));
        transform.FindChild("Exterior").gameObject.SetActive(mExterior);
    }

    // The sheet and its property page (here put away, with the job line it opens) step aside while
    // the enchanting shows (its close moves them back).
    private void OnReInforceSlotClick(GameObject go)
    {
        transform.position += new Vector3(2000f, 0f, 0f);
        UI.SetVisiblePanel<Panel_JobChangingSystem>(false, true);
        UI.SetVisiblePanel<Panel_PropertyDetail>(false, true).transform.position += new Vector3(2000f, 0f, 0f);
        GetComponent<EquipCharViewer>().enabled = false;
        Panel_EquipReInforceLeft panel = UI.GetPanel<Panel_EquipReInforceLeft>();
        panel.SelectedIndexID = int.Parse(go.name.Substring(4));
        panel.SetVisible(true);
    }

    // Exterior opens and closes the fashion page (Panel_Package's first tab) beside the sheet; that
    // page's own close comes back here with go null, and the sheet's close closes it too.
    public void OnClick_Exterior(GameObject go)
    {
        mExterior = !mExterior;
        Invalidate();
        if (go != null)
            UI.SetVisiblePanel<Panel_Package>(mExterior).MatchCharacterInfoPos();
    }

    protected override void OnClose()
    {
        if (mExterior)
            OnClick_Exterior(gameObject);
    }

    // The job line panel closes and this panel slides back to where it opened.
    public void ResetPanel_ForJob()
    {
        UI.SetVisiblePanel<Panel_JobChangingSystem>(false);
        TweenPosition.Begin(gameObject, 0.2f, mHomePos);
    }
}
