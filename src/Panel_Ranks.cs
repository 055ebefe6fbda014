// The project's Panel_Ranks (missing from the tree): the rankings window. Left: the rank tree from
// table Rank (column Mode picks the rows of a mode); right: one grid each, driven by its ListItem_RankItem.
using System;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;

public class Panel_Ranks : IPanel
{
    public enum Mode { Normal = 0, Week = 1 }

    /// <summary>
    /// Raised by OnDragFinish when the content scroll view stops dragging. OnNodeClick clears it on
    /// every selection, so a handler lasts only while the grid that set it is the one shown.
    /// </summary>
    public Action OnDragFinishEvent;

    /// <summary>
    /// Sprites found under the panel, keyed by name. The key "Close" must be among them for OnAwake
    /// to wire the close button.
    /// </summary>
    private Dictionary<string, UISprite> mSprites;
    private UIGrid mTree;
    private Transform mContent;
    private Mode mMode = Mode.Normal;
    private List<ListItem_RankTop> mTops = new List<ListItem_RankTop>();
    /// <summary>
    /// Tree nodes keyed by grid name, for top entries and their children alike, rebuilt by every
    /// Build. OnNodeClick looks up a grid here the first time that grid is shown.
    /// </summary>
    private Dictionary<string, RankNode> mNodes = new Dictionary<string, RankNode>();
    /// <summary>
    /// Grid components keyed by grid name. The cache is not cleared by Build, so each grid gets its
    /// component and Init only once while the panel exists.
    /// </summary>
    private Dictionary<string, ListItem_RankItem> mItems = new Dictionary<string, ListItem_RankItem>();
    /// <summary>
    /// The grid on display now. It is deselected and hidden when another grid is picked.
    /// </summary>
    private ListItem_RankItem mCur;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Ranks>(this);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTree = transform.Find("Tree/Grid").GetComponent<UIGrid>();
        mContent = transform.Find("Content");
        transform.Find("Content/ScrollView").GetComponent<UIScrollView>().onDragFinished = OnDragFinish;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
    }

    // The first entry is picked a frame later, unless the opener picks one (SetSelect) first: one
    // rank request, not two whose answers mix.
    protected override void OnOpen()
    {
        Build();
        Invoke("SelectFirst", 0f);
    }

    /// <summary>
    /// Rebuilds at once only if OnAwake has run (mTree is set) and the panel is active. Otherwise
    /// only the mode is stored, and the next OnOpen builds with it.
    /// </summary>
    public void SetMode(Mode mode)
    {
        mMode = mode;
        if (mTree != null && gameObject.activeSelf)
        {
            Build();
            SelectFirst();
        }
    }

    public void Refresh()
    {
        if (mCur != null)
            mCur.Refresh();
    }

    // Opens the tree at child `child` of top entry `top`, showing grid `grid`.
    public void SetSelect(string top, string child, string grid)
    {
        // Drops the delayed SelectFirst that OnOpen queued, so only this selection sends a rank
        // request.
        CancelInvoke("SelectFirst");
        // Covers a call made before OnOpen's Build: the tree is built here so the top entry can be
        // found.
        if (mTops.Count == 0)
            Build();
        foreach (ListItem_RankTop item in mTops)
            if (item.Info.Name == top)
                item.Select(child);
        OnNodeClick(top, child, grid);
    }

    void Build()
    {
        // DestroyImmediate removes the old entries now rather than at the end of the frame, so the
        // Reposition at the end of Build lays out only the new entries.
        foreach (ListItem_RankTop top in mTops)
            DestroyImmediate(top.gameObject);
        mTops.Clear();
        mNodes.Clear();
        // Tops are keyed by their Name, and a child attaches through its Parent column. A child
        // row met before its parent row fails ContainsKey and is dropped, so the order of
        // AllData.Values matters.
        Dictionary<string, RankTop> tops = new Dictionary<string, RankTop>();
        DataList list = DataListManager.inst.GetDataList("Rank");
        // With no Rank table the tree stays empty, and SelectFirst then does nothing.
        if (list == null)
            return;
        foreach (Data data in list.AllData.Values)
        {
            if (data.GetInt("Mode") != (int)mMode)
                continue;
            string parent = data.GetString("Parent");
            if (string.IsNullOrEmpty(parent))
            {
                RankTop top = new RankTop(data);
                tops[top.Name] = top;
                // A top always overwrites any node already stored under its grid name.
                mNodes[top.GridName] = top;
            }
            else if (tops.ContainsKey(parent))
            {
                RankNode node = new RankNode(data);
                tops[parent].Children[node.Name] = node;
                // Among children, the first one to claim a grid name keeps it. Later children that
                // share the grid are still listed under their top, but they do not replace the
                // stored node.
                if (!mNodes.ContainsKey(node.GridName))
                    mNodes[node.GridName] = node;
            }
        }
        foreach (RankTop top in tops.Values)
        {
            // Tree entries are created in the order of tops.Values.
            ListItem_RankTop item = UI.CreateListItem<ListItem_RankTop>(mTree.transform, Vector3.zero, null, "UI/ListItem/Rank/");
            item.Init(top, OnNodeClick);
            mTops.Add(item);
        }
        mTree.Reposition();
    }

    /// <summary>
    /// The foreach returns after its first pass, so only the first child of the first top is
    /// picked. A top with no children shows its own grid, with an empty child name.
    /// </summary>
    void SelectFirst()
    {
        if (mTops.Count > 0)
        {
            RankTop first = mTops[0].Info;
            foreach (RankNode child in first.Children.Values)
            {
                mTops[0].Select(child.Name);
                OnNodeClick(first.Name, child.Name, child.GridName);
                return;
            }
            OnNodeClick(first.Name, string.Empty, first.GridName);
        }
    }

    /// <summary>
    /// Hides the current grid and clears the drag handler. It then takes the grid from the cache,
    /// or sets it up on first use, makes it current and tells it which parent and child were
    /// chosen. An unknown grid name returns after the old grid has been hidden, so no grid is left
    /// on screen.
    /// </summary>
    void OnNodeClick(string parent, string child, string grid)
    {
        if (mCur != null)
        {
            mCur.Deselect();
            mCur.gameObject.SetActive(false);
        }
        OnDragFinishEvent = null;
        ListItem_RankItem item;
        if (!mItems.TryGetValue(grid, out item))
        {
            RankNode node;
            if (!mNodes.TryGetValue(grid, out node))
                return;
            // A child named exactly as the grid must exist under Content.
            GameObject go = mContent.Find(grid).gameObject;
            // ItemType names the component class for this grid. A name that Type.GetType cannot
            // resolve falls back to ListItem_RankItem itself.
            Type type = Type.GetType(node.ItemType) ?? typeof(ListItem_RankItem);
            // A component already on the object is reused rather than added a second time.
            item = (go.GetComponent(type) ?? go.AddComponent(type)) as ListItem_RankItem;
            // Param is set before Init so that Init can read it.
            item.Param = node.Param;
            item.Init();
            mItems[grid] = item;
        }
        mCur = item;
        item.gameObject.SetActive(true);
        item.Select(parent, child);
    }

    void OnDragFinish()
    {
        if (OnDragFinishEvent != null)
            OnDragFinishEvent();
    }

    // Week is the family war's view (Panel_FamilyBattleEntry): closed, the window is the normal one again.
    protected override void OnClose()
    {
        mMode = Mode.Normal;
    }

    void OnClickClose(GameObject go)
    {
        SetVisible(false, false);
    }
}
