// The project's Panel_Welfare (missing from the tree): the welfare window with four tabs,
// 1 seven-day gifts, 2 monthly sign-in, 3 level rewards, 4 online rewards, 5 red-packet wall.
using UnityEngine;

public class Panel_Welfare : IPanel
{
    private Transform mGrid;
    private Transform mSignGrid;
    private Transform mRedGrid;
    /// <summary>
    /// The tab on display, starting at 1. It is kept across closes, so reopening the window shows
    /// the last tab again.
    /// </summary>
    private int mTab = 1;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Welfare>(this);
        mGrid = transform.Find("ScrollView/Grid");
        mSignGrid = transform.Find("SignView/Grid");
        mRedGrid = transform.Find("RedPackView/Grid");
        UIEventListener.Get(transform.Find("RedPackView/Sprite_Reset").gameObject).onClick = OnResetClick;
        // Sprite_Tab1 to Sprite_Tab5 all share OnTabClick, which reads the tab number from the
        // sprite's name.
        for (int i = 1; i <= 5; i++)
            UIEventListener.Get(transform.Find("Tabs/Sprite_Tab" + i).gameObject).onClick = OnTabClick;
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseClick;
    }

    protected override void OnOpen()
    {
        ShowTab(mTab);
    }

    protected override void OnInvalidate()
    {
        ShowTab(mTab);
    }

    public void ShowOnline()
    {
        ShowTab(4);
    }

    public void SetTabEvent(int tab, bool enable)
    {
        // Turns the tab's "event" sprite on or off.
        transform.Find("Tabs/Sprite_Tab" + tab + "/event").GetComponent<UISprite>().enabled = enable;
    }

    void OnTabClick(GameObject go)
    {
        // Strips the prefix, so "Sprite_Tab3" becomes "3" and then the number 3.
        ShowTab(ZALVEROUtil.ToInt(go.name.Replace("Sprite_Tab", string.Empty)));
    }

    void ShowTab(int tab)
    {
        mTab = tab;
        // DestroyImmediate lowers childCount at once, so each loop ends. All three grids are
        // cleared, whichever tab comes next.
        while (mGrid.childCount > 0)
            DestroyImmediate(mGrid.GetChild(0).gameObject);
        while (mSignGrid.childCount > 0)
            DestroyImmediate(mSignGrid.GetChild(0).gameObject);
        while (mRedGrid.childCount > 0)
            DestroyImmediate(mRedGrid.GetChild(0).gameObject);
        // Tabs 1, 3 and 4 share the main grid with ListItem_Welfare rows. Tab 2 uses the sign
        // grid, and tab 5 uses the red-packet grid.
        mGrid.parent.gameObject.SetActive(tab != 2 && tab != 5);
        mSignGrid.parent.gameObject.SetActive(tab == 2);
        mRedGrid.parent.gameObject.SetActive(tab == 5);
        if (tab == 1)
            foreach (Welfare7Days w in PLAYER.reward7DaysList)
                UI.CreateListItem<ListItem_Welfare>(mGrid).Init(w);
        else if (tab == 2)
            foreach (WelfareSign w in PLAYER.rewardSignList)
                UI.CreateListItem<ListItem_Welfare1>(mSignGrid).Init(w);
        else if (tab == 3)
            foreach (WelfareLevel w in PLAYER.rewardLevelList)
                UI.CreateListItem<ListItem_Welfare>(mGrid).Init(w);
        else if (tab == 4)
            foreach (WelfareOnline w in PLAYER.rewardOnlineList)
                UI.CreateListItem<ListItem_Welfare>(mGrid).Init(w);
        else
            foreach (RedPack p in RedPackManager.packList)
                // Not CreateListItem: its onClick = null would drop the packet's own click (set in its Awake).
                OBJ.CreateObject("UI/ListItem/ListItem_RedPack", mRedGrid, true).GetComponent<ListItem_RedPack>().Init(p);
        // Lays out the grid that was just filled, and only if that grid has a UIGrid component.
        UIGrid grid = (tab == 2 ? mSignGrid : tab == 5 ? mRedGrid : mGrid).GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();
    }

    void OnResetClick(GameObject go)
    {
        RedPackManager.Reset();
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
}
