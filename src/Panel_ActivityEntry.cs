/*
 * Builds a tabbed list from the "Activity" data table. Rows are grouped by their Tab value, and
 * tab 3's rows are grouped again by HolidayID. OnAwake groups the data and creates one toggle per
 * tab from the first toggle. Selecting a tab fills either the normal grid or, for tab 3, a holiday
 * list laid out by hand in tab3Grid. OnOpen forces the first tab on and subscribes OnInvalidate to
 * currency refreshes; closing unsubscribes and clears the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using DataProperty;

public class Panel_ActivityEntry : IPanel
{
    Dictionary<string, UILabel> mLabels = null;
    Dictionary<string, UISprite> mSprites = null;
    public int Depth
    {
        get
        {
            return grid.parent.GetComponent<UIPanel>().depth;
        }
    }
    Transform tabGroup = null;
    Transform tab3Grid = null;
    Transform grid = null;
    /// <summary>
    /// Maps each tab value to its rows in table order. holidayDic holds only tab 3's rows, keyed by
    /// HolidayID.
    /// </summary>
    Dictionary<int, List<Data>> tabDic = new Dictionary<int, List<Data>>();
    Dictionary<int, List<Data>> holidayDic = new Dictionary<int, List<Data>>();


    protected override void OnAwake()
    {
        UI.AddPanel(this);
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        grid = transform.Find("ScrollView/grid");
        tab3Grid = transform.Find("ScrollView/tab3Grid");
        tabGroup = transform.Find("TabGroup");
        // Both start hidden. tabGroup is shown only when at least one tab exists, and tab3Grid
        // only while tab 3 is selected.
        tabGroup.gameObject.SetActive(false);
        tab3Grid.gameObject.SetActive(false);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        Init();
        InitTab();
    }

    void Init()
    {
        tabDic.Clear();
        DataList list = DataListManager.inst.GetDataList("Activity");
        ZALVEROUtil.ForEach(list, kvp =>
        {
            AddToTabDic(kvp);
        });

        if (tabDic.ContainsKey(3))
        {
            foreach (var child in tabDic[3])
            {
                AddToHolidayDic(child);
            }
        }
    }

    void AddToTabDic(KeyValuePair<int, Data> kvp)
    {
        int tab = kvp.Value.GetInt("Tab");
        if (tabDic.ContainsKey(tab))
        {
            tabDic[tab].Add(kvp.Value);
        }
        else
        {
            List<Data> list = new List<Data>();
            list.Add(kvp.Value);
            tabDic.Add(tab, list);
        }
    }

    void AddToHolidayDic(Data data)
    {
        int key = data.GetInt("HolidayID");
        if (holidayDic.ContainsKey(key))
        {
            holidayDic[key].Add(data);
        }
        else
        {
            List<Data> list = new List<Data>();
            list.Add(data);
            holidayDic.Add(key, list);
        }
    }

    void InitTab()
    {
        if (tabDic.Count > 0)
        {
            tabGroup.gameObject.SetActive(true);
        }
        // The first tab reuses the toggle at child 0, and later tabs are clones of it. Each is
        // named after its tab value so OnTogChanged can parse the value back. Titles come from the
        // ActivityTab row with the same key.
        int idx = 0;
        foreach (var tab in tabDic.Keys)
        {
            Data tabData = DataListManager.inst.GetData("ActivityTab", tab);
            UIToggle tog = null;
            if (idx == 0)
            {
                tog = tabGroup.GetChild(0).GetComponent<UIToggle>();
                tog.name = tab.ToString();
                UILabel topLb = tabGroup.GetChild(0).Find("Background/Label").GetComponent<UILabel>();
                UILabel bottomLb = tabGroup.GetChild(0).Find("Checkmark/Label").GetComponent<UILabel>();
                topLb.text = bottomLb.text = tabData.Name;
            }
            else
            {
                GameObject clone = (GameObject)Instantiate(tabGroup.GetChild(0).gameObject, Vector3.zero, Quaternion.identity);
                clone.transform.SetParent(tabGroup, false);
                clone.name = tab.ToString();
                tog = clone.transform.GetComponent<UIToggle>();
                UILabel topLb = clone.transform.Find("Background/Label").GetComponent<UILabel>();
                UILabel bottomLb = clone.transform.Find("Checkmark/Label").GetComponent<UILabel>();
                topLb.text = bottomLb.text = tabData.Name;
            }

            // Assigning a new list instead of adding to the old one leaves exactly one
            // OnTogChanged handler per toggle, clones included.
            List<EventDelegate> list = new List<EventDelegate>();
            list.Add(new EventDelegate(OnTogChanged));
            tog.onChange = list;
            tog.group = 43;   // one tab on at a time, as the prefab's group
            idx++;
        }
        tabGroup.GetComponent<UIGrid>().Reposition();
    }

    void OnTogChanged()
    {
        // Fires for the toggle turning off as well as the one turning on; only the newly checked
        // toggle does any work.
        if (UIToggle.current && UIToggle.current.value)
        {
            // Resets the scroll view's clipping and position before the new tab's content is
            // shown.
            grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            grid.parent.localPosition = Vector3.up * 45.2f;
            // Toggle names are tab values as strings, so the name "3" selects the holiday layout.
            if ("3" != UIToggle.current.name)
            {
                grid.gameObject.SetActive(true);
                tab3Grid.gameObject.SetActive(false);
                SwitchTab(ZALVEROUtil.ToInt(UIToggle.current.name));
            }
            else
            {
                grid.gameObject.SetActive(false);
                tab3Grid.gameObject.SetActive(true);
                // Holiday rows are built only the first time tab 3 is shown. ClearGrid empties
                // grid only, so these rows stay for later visits.
                if (tab3Grid.childCount == 0)
                {
                    Vector3 loc = Vector3.zero;
                    int offset = 0;
                    foreach (var child in holidayDic)
                    {
                        ListItem_ActivityHoliday item = UI.CreateListItem<ListItem_ActivityHoliday>(tab3Grid, Vector3.zero);
                        Data dataInfo = DataListManager.inst.GetData("ActivityInfo", child.Key);
                        item.Init(dataInfo);
                        // Each item is placed offset units below the previous one. A header adds
                        // its own item.offset plus 54 before its first entry, entries are 54
                        // apart, and a group ends 108 further down. For example, a header with
                        // item.offset 20 at 0 puts its entries at -74 and -128 and the next header
                        // at -236.
                        item.transform.localPosition = loc - Vector3.up * offset;
                        loc = item.transform.localPosition;

                        offset = item.offset + 54;
                        foreach (var subChild in child.Value)
                        {
                            // Entries are parented to tab3Grid alongside their holiday headers.
                            ListItem_ActivityEntry subItem = UI.CreateListItem<ListItem_ActivityEntry>(tab3Grid, Vector3.zero);
                            subItem.Init(subChild);
                            subItem.transform.localPosition = loc - Vector3.up * offset;
                            loc = subItem.transform.localPosition;
                            offset = 54;
                        }
                        offset += 54;
                    }
                }
            }
        }
    }

    void SwitchTab(int tabIdx)
    {
        // Empties the grid at once before adding entries. An unknown tab leaves it empty.
        while (grid.childCount > 0)
        {
            Object.DestroyImmediate(grid.GetChild(0).gameObject);
        }
        if (tabDic.ContainsKey(tabIdx))
        {
            foreach (var child in tabDic[tabIdx])
            {
                ListItem_ActivityEntry item = UI.CreateListItem<ListItem_ActivityEntry>(grid, Vector3.zero);
                item.Init(child);
            }
            // Invoke calls RepositionGrid by name, so renaming that method means changing this
            // string too.
            Invoke("RepositionGrid", Time.deltaTime);
        }
    }

    void RepositionGrid()
    {
        grid.GetComponent<UIGrid>().Reposition();
    }

    protected override void OnSetDepth()
    {
        grid.parent.GetComponent<UIPanel>().depth = this.GetComponent<UIPanel>().depth + 2;
    }

    protected override void OnOpen()
    {
        // Switching the first toggle off and back on fires onChange even if it was already
        // checked, so its list rebuilds on every open. optionCanBeNone briefly lets a grouped
        // toggle be off.
        UIToggle tog = tabGroup.GetChild(0).GetComponent<UIToggle>();
        tog.optionCanBeNone = true;
        tog.value = false;
        tog.optionCanBeNone = false;
        tog.value = true;
        // Removing the handler before adding it keeps a single subscription however many times the
        // panel opens.
        PLAYER.RefreshCurrenciesTask -= OnInvalidate;
        PLAYER.RefreshCurrenciesTask += OnInvalidate;
    }


    protected override void OnInvalidate()
    {
        // Refreshes only the entries under grid; holiday entries in tab3Grid are not included.
        ListItem_ActivityEntry[] items = grid.GetComponentsInChildren<ListItem_ActivityEntry>();
        foreach (var child in items)
        {
            child.OnInvalidate();
        }
    }
    void ClearGrid()
    {
        while (grid.childCount > 0)
        {
            Object.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }

    protected override void OnClose()
    {
        PLAYER.RefreshCurrenciesTask -= OnInvalidate;
        ClearGrid();
    }

    void OnClickClose(GameObject go)
    {
        // Unchecks the current toggle with the same optionCanBeNone steps used in OnOpen, then
        // clears the grid and unsubscribes as OnClose does.
        if (UIToggle.current)
        {
            UIToggle.current.optionCanBeNone = true;
            UIToggle.current.value = false;
            UIToggle.current.optionCanBeNone = false;
        }
        ClearGrid();
        PLAYER.RefreshCurrenciesTask -= OnInvalidate;
        SetVisible(false);
    }
}
