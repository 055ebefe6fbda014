// The family practices (guild skills) list; the selected one can be practised once or ten times, with contribution or an item.
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyPractice : IPanel
{
    UIGrid mGrid;
    PracticeInfo mSelect;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyPractice>(this);
        mGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
        UIEventListener.Get(transform.Find("PracticeOne").gameObject).onClick = delegate { Practice(false, true); };
        UIEventListener.Get(transform.Find("PracticeTen").gameObject).onClick = delegate { Practice(false, false); };
        UIEventListener.Get(transform.Find("PracticeItem").gameObject).onClick = delegate { Practice(true, true); };
    }

    public void Init(List<PracticeInfo> list)
    {
        int cnt = mGrid.transform.childCount;
        int i = 0;
        for (; i < list.Count; i++)
        {
            ListItem_FamilyPractice item = i < cnt ? mGrid.transform.GetChild(i).GetComponent<ListItem_FamilyPractice>()
                : UI.CreateListItem<ListItem_FamilyPractice>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Family/");
            item.gameObject.SetActive(true);
            item.Init(list[i]);
        }
        for (; i < cnt; i++)
            mGrid.transform.GetChild(i).gameObject.SetActive(false);
        mGrid.Reposition();
        if (list.Count > 0)
            SetSelect(mSelect ?? list[0]);
    }

    public void SetSelect(PracticeInfo info)
    {
        if (info == null)
            return;
        mSelect = info;
        foreach (var item in mGrid.GetComponentsInChildren<ListItem_FamilyPractice>())
        {
            if (item.Info != null)
                item.SetSelect(item.Info.Index == info.Index);
        }
        transform.Find("Select/Name").GetComponent<UILabel>().text = info.Name;
        transform.Find("Select/Level").GetComponent<UILabel>().text = "Lv" + info.Level;
        transform.Find("Select/Exp").GetComponent<UILabel>().text = info.Exp.ToString();
        transform.Find("Select/Contribution").GetComponent<UILabel>().text = PLAYER.Currrencise[CurrenciesType.FamilyContribution].ToString();
    }

    void Practice(bool useItem, bool single)
    {
        if (mSelect == null)
            return;
        if (!useItem && PLAYER.Currrencise[CurrenciesType.FamilyContribution] <= 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyNoContribution"), 100);
            return;
        }
        FamilyManager.Inst.SendPractice(mSelect.Index, useItem, single);
    }
}
