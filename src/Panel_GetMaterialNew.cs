/*
 * Lists every access route of an IDropInfoNew as ListItem_GetMaterial rows, rebuilding the grid
 * each time the panel opens. Init must run before opening, since OnOpen enumerates the stored drop
 * info, which Init also publishes to PLAYER.curDropInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GetMaterialNew : IPanel
{
    IDropInfoNew dropInfo;
    Dictionary<string, UISprite> mSprites;
    UIGrid grid;

    public IPanel prevPanel;

    public void Init(IDropInfoNew dropInfo)
    {
        PLAYER.curDropInfo = dropInfo;
        this.dropInfo = dropInfo;
    }

    public void Show()
    {
        if (prevPanel != null)
            prevPanel.SetVisible(true);
    }

    protected override void OnSetDepth()
    {
        // The scroll view's clipping panel is kept two depths above this panel so the rows draw
        // over it.
        grid.transform.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
    }

    protected override void OnAwake()
    {
        grid = transform.Find("ScrollView/grid").GetComponent<UIGrid>();
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnMaskClick;
    }

    void ClearGrid()
    {
        // DestroyImmediate empties the grid at once, so Reposition in OnOpen lays out only the new
        // rows.
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
    }

    protected override void OnOpen()
    {
        ClearGrid();
        foreach (IAccessNew dInfo in dropInfo.DropActionList)
        {
            ListItem_GetMaterial item = UI.CreateListItem<ListItem_GetMaterial>(grid.transform);
            item.Init(dInfo, this);
        }
        grid.Reposition();
    }

    void OnMaskClick(GameObject go)
    {
        SetVisible(false);
    }
}
