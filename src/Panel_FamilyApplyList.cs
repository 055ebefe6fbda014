// The players asking to join the family, each with an accept button (leader and second only).
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyApplyList : IPanel
{
    UIGrid mGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyApplyList>(this);
        mGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
    }

    public void Init(List<ApplyInfo> list)
    {
        transform.Find("Empty").gameObject.SetActive(list.Count == 0);
        int cnt = mGrid.transform.childCount;
        int i = 0;
        for (; i < list.Count; i++)
        {
            ListItem_FamilyApply item = i < cnt ? mGrid.transform.GetChild(i).GetComponent<ListItem_FamilyApply>()
                : UI.CreateListItem<ListItem_FamilyApply>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Family/");
            item.gameObject.SetActive(true);
            item.Init(list[i], FamilyManager.Inst.CurMemInfo);
        }
        for (; i < cnt; i++)
            mGrid.transform.GetChild(i).gameObject.SetActive(false);
        mGrid.Reposition();
    }
}
