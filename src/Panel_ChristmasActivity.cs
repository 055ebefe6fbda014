// The project's Panel_ChristmasActivity (missing from the tree): the Christmas event window; tab 1
// lists the Christmas 7-day gifts, tab 2 the holiday exchange; the other tabs (mount, pet) are pages of the prefab.
using UnityEngine;

public class Panel_ChristmasActivity : IPanel
{
    Transform mGrid;
    /// <summary>
    /// The tab shown, starting at 1; opening or invalidating shows it again, so the window reopens
    /// on the last tab.
    /// </summary>
    int mTab = 1;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ChristmasActivity>(this);
        mGrid = transform.Find("Page1/ScrollView/Grid");
        for (int i = 1; i <= 6; i++)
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

    /// <summary>
    /// Turns the event marker sprite of that tab on or off.
    /// </summary>
    public void SetTabEvent(int tab, bool enable)
    {
        transform.Find("Tabs/Sprite_Tab" + tab + "/event").GetComponent<UISprite>().enabled = enable;
    }

    void OnTabClick(GameObject go)
    {
        // The tab number is the button name's suffix: "Sprite_Tab3" gives 3.
        ShowTab(ZALVEROUtil.ToInt(go.name.Replace("Sprite_Tab", string.Empty)));
    }

    void ShowTab(int tab)
    {
        mTab = tab;
        // Only the matching page is active; tabs 1 and 2 rebuild their rows each time, the others
        // just show their page.
        for (int i = 1; i <= 6; i++)
            transform.Find("Page" + i).gameObject.SetActive(i == tab);
        if (tab == 2)   // the holiday exchange: one row a CardConversion recipe
        {
            Transform grid2 = transform.Find("Page2/ScrollView/Grid");
            // DestroyImmediate lowers childCount at once; Destroy waits until the frame's end, so
            // this loop would never end.
            while (grid2.childCount > 0)
                DestroyImmediate(grid2.GetChild(0).gameObject);
            // One row per gift in the dictionary's values.
            foreach (var gift in PLAYER.GetCardsFromChristmasGifts().Values)
                UI.CreateListItem<ListItem_ChristmasExchange>(grid2).Init(gift);
        }
        if (tab != 1)
            return;
        while (mGrid.childCount > 0)
            DestroyImmediate(mGrid.GetChild(0).gameObject);
        foreach (WelfareChristmas w in PLAYER.rewardChristmasList)
            UI.CreateListItem<ListItem_Welfare>(mGrid).Init(w);
        UIGrid grid = mGrid.GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
}
