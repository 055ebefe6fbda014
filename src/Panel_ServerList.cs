/*
 * Server selection panel with a grid of server groups and a table of the servers in the selected
 * group. InitUI builds the group grid sorted by descending ID, picks a group and calls
 * GroupChanged, which marks that group's item selected and fills the table. Both lists reuse
 * existing child items, create more when needed and deactivate leftovers. A group with ID 9999
 * hides the recommendation line.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_ServerList : IPanel
{
    private Transform mClose;

    private UIScrollView mServerGroup;

    private UIScrollView mServerItem;

    private UIGrid mGroupGrid;

    private UITable mItemTable;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ServerList>(this);
        mLabels = UI.GetUIElement<UILabel>(base.transform);
        mSprites = UI.GetUIElement<UISprite>(base.transform);

        mServerGroup = transform.Find("ScrollView").GetComponent<UIScrollView>();
        mServerItem = transform.Find("Detail/ScrollView").GetComponent<UIScrollView>();

        mGroupGrid = mServerGroup.transform.FindChild("Grid").GetComponent<UIGrid>();
        mItemTable = mServerItem.transform.FindChild("Grid").GetComponent<UITable>();

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
    }
    protected override void OnOpen()
    {
    }
    private void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }

    public void InitItems(ServerGroup group)
    {
        // Existing rows are reused first, and new rows are created only past the current child
        // count.
        int total = mItemTable.transform.childCount;
        int datacount = 0;
        foreach (ServerItem item in group.Items.Values)
        {
            ListItem_ServerItem li = null;
            if (datacount < total)
            {
                li = mItemTable.transform.GetChild(datacount).GetComponent<ListItem_ServerItem>();
            }
            else
            {
                li = UI.CreateListItem<ListItem_ServerItem>(mItemTable.transform);
            }
            li.Init(item);
            if (!item.Hide)
                li.gameObject.SetActive(true);
            else
                li.gameObject.SetActive(false);

            // Checked before the increment, so with 12 servers the last check sees 11 and enables
            // scrolling, while 11 servers leave it off; hidden servers count too.
            if (datacount > 10)
            {
                mServerItem.enabled = true;
            }
            else
            {
                mServerItem.enabled = false;
            }
            ++datacount;
        }

        // Rows left over from a larger group are hidden rather than destroyed.
        for (; datacount < total; datacount++)
            mItemTable.transform.GetChild(datacount).gameObject.SetActive(false);

        mItemTable.Reposition();
    }

    public void InitUI()
    {
        InitGroup();
        ServerGroup toSelect;
        // With recent servers, the first non-empty group is chosen; otherwise the group of the
        // recommended server is chosen, or nothing when there is no recommendation.
        if(ServerManager.Instance.RecentList.Count > 0)
        {
            toSelect = GetFirGroup();
        }
        else
        {
            toSelect = GetRecommandGroup();
        }
            
        if (toSelect == null)
        {
            SetRecommand(string.Empty, false);
            return;
        }
        GroupChanged(toSelect.Name);

        // The 9999 group never shows a recommendation.
        if (toSelect.ID == 9999)
        {
            SetRecommand(string.Empty, false);
        }
        else
        {
            ServerItem item = ServerManager.Instance.GetRecommand();
            SetRecommand(item != null ? item.Name : string.Empty, item != null);
        }
    }

    private ServerGroup GetRecommandGroup()
    {
        ServerItem server = ServerManager.Instance.GetRecommand();
        if (server == null)
            return null;
        return server.Group;
    }

    /// <summary>
    /// Returns the first group with at least one server, in the dictionary's enumeration order, or
    /// null.
    /// </summary>
    private ServerGroup GetFirGroup()
    {
        if(ServerManager.Instance.Groups.Count > 0)
        {
            ServerGroup group = null;
            foreach(var g in ServerManager.Instance.Groups.Values)
            {
                if(g.Items.Count == 0)
                {
                    continue;
                }
                group = g;
                break;
            }
            return group;
        }
        return null;
    }

    /// <summary>
    /// The comparer returns 1 when s1 has the smaller ID, giving descending order; the dictionary
    /// is then cleared and refilled keyed by Name, and Add throws on a duplicate name.
    /// </summary>
    private void SortGruopById(Dictionary<string, ServerGroup> dic)
    {
        List<KeyValuePair<string, ServerGroup>> myList = new List<KeyValuePair<string, ServerGroup>>(dic);
        myList.Sort(delegate(KeyValuePair<string, ServerGroup> s1, KeyValuePair<string, ServerGroup> s2)
        {
            if (s1.Value.ID < s2.Value.ID) return 1;
            if (s1.Value.ID > s2.Value.ID) return -1;
            return 0;
        }
                    );
        dic.Clear();
        for (int i = 0; i < myList.Count; i++)
        {
            ServerGroup s = myList[i].Value as ServerGroup;
            dic.Add(s.Name, s);
        }

    }

    public void InitGroup()
    {
        int index = 0;
        int total = mGroupGrid.transform.childCount;
        SortGruopById(ServerManager.Instance.Groups);
        foreach (ServerGroup g in ServerManager.Instance.Groups.Values)
        {
            Transform fromtans = null;
            ListItem_ServerGroup t;

            if (index < total)
            {
                fromtans = mGroupGrid.transform.GetChild(index);
                t = fromtans.GetComponent<ListItem_ServerGroup>();
            }
            else
            {
                t = UI.CreateListItem<ListItem_ServerGroup>(mGroupGrid.transform);
            }
			
			// Reused items may have been hidden by an earlier call, so each one is reactivated.
			t.gameObject.SetActive(true);
            t.Init(g);
            // Clicking a group item routes to GroupChanged.
            t.OnGroupChange = GroupChanged;

            ++index;
        }

        for (; index < total; index++)
            mGroupGrid.transform.GetChild(index).gameObject.SetActive(false);

        mGroupGrid.Reposition();
    }

    public void SetRecommand(string str, bool enable = true)
    {
        mLabels["Rec"].gameObject.SetActive(enable);
        mLabels["RecVal"].text = str;
    }

    public void SetRecent(string str)
    {
        mLabels["RecentVal"].text = str;
    }

    /// <summary>
    /// Refills the table for the grid item that matches target by name; the recommendation text
    /// comes from the "ServerList" data row with recommandId.
    /// </summary>
    public void UpdateGroup(ServerGroup target, int recommandId)
    {
        for (int i = 0; i < mGroupGrid.transform.childCount; i++)
        {
            ListItem_ServerGroup item = mGroupGrid.transform.GetChild(i).GetComponent<ListItem_ServerGroup>();
            if (item.Info != null && item.Info.Name == target.Name)
            {
                InitItems(item.Info);
                break;
            }
        }

        if (target.ID == 9999)
        {
            SetRecommand(string.Empty, false);
        }
        else
        {
            DataProperty.Data d = DataProperty.DataListManager.inst.GetData("ServerList", recommandId);
            SetRecommand(d.Name);
        }
    }

    /// <summary>
    /// Selects every item whose group name matches and fills the table from it; all other items are
    /// deselected.
    /// </summary>
    public void GroupChanged(string name)
    {
        for (int i = 0; i < mGroupGrid.transform.childCount; i++)
        {
            ListItem_ServerGroup item = mGroupGrid.transform.GetChild(i).GetComponent<ListItem_ServerGroup>();
            if (item.Info != null && item.Info.Name == name)
            {
                item.Select(true);
                InitItems(item.Info);
            }
            else
            {
                item.Select(false);
            }
        }
    }
}
