// What an activity box holds.
using Share;
using UnityEngine;

public class Panel_BoxPreview : IPanel
{
    public IActivityBox myInfo;
    private Transform mGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_BoxPreview>(this);
        mGrid = transform.Find("Grid");
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
    }

    protected override void OnOpen()
    {
        // Removes children one at a time until none remain, since DestroyImmediate removes each at
        // once. The old box's items are cleared even when myInfo is null.
        while (mGrid.childCount > 0)
            Object.DestroyImmediate(mGrid.GetChild(0).gameObject);
        if (myInfo == null)
            return;
        foreach (CardInfo card in myInfo.RewardList)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(mGrid, Vector3.zero);
            // inPackage is set before Init so the item is built as a preview.
            item.inPackage = false;
            item.Init(card);
        }
        // Lays out the grid once, after all items exist.
        mGrid.GetComponent<UIGrid>().Reposition();
    }
}
