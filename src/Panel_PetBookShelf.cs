/*
 * Shows a dictionary of ability books as horizontally paged shelves, with one page and one page
 * toggle per group of 15 books. Open stores the books, destroys the old pages and toggles,
 * rebuilds them, fills the slots in dictionary order and hides the slots left over. Paging can
 * start from three places, and all of them end in curPageIdx and UpdatePageBtn. The up and down
 * buttons switch a toggle on. A toggle switching on scrolls the grid to its page through pageDic.
 * When a drag finishes centering, the centered page's toggle is switched on. Init must run before
 * Open, because Open uses the root, grids and sprite lookups that Init caches.
 */
using UnityEngine;
using System.Collections.Generic;

// 图鉴 - 档案柜子面板
public class Panel_PetBookShelf : MonoBehaviour 
{
    //成员变量
    Panel_PetTreeChildren parentPanel;          //父级面板(图鉴树面板)
    private Transform rootObj;                  //面板根节点
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Books currently shown. Open replaces this, and InitItems fills the slots in this
    /// dictionary's enumeration order.
    /// </summary>
    private Dictionary<int, IAbiltyBook> bookDic;
    /// <summary>
    /// Page toggles in page order, so a list index equals both the page index and the toggle's
    /// myIndex.
    /// </summary>
    private List<UIToggle> togList = new List<UIToggle>();
    private UIGrid grid;
    private UIGrid togGrid;
    private UICenterOnChild coc;
    /// <summary>
    /// Maps each toggle GameObject to its page transform. OnPageTogClick reads it forward, and
    /// GetPageKey searches it in reverse.
    /// </summary>
    private Dictionary<GameObject, Transform> pageDic = new Dictionary<GameObject, Transform>();
    /// <summary>
    /// Every slot across all pages, in creation order, so slot n receives the n-th book of bookDic.
    /// </summary>
    private List<ListItem_PetBookShelfItem> bookItemList = new List<ListItem_PetBookShelfItem>();
    /// <summary>
    /// Books per page, used only to work out pageCnt.
    /// </summary>
    private const int perPageCnt = 15;
    private int pageCnt;
    private int curPageIdx;

    //公用函数
    //打开面板
    public void Open(Dictionary<int, IAbiltyBook> bookDic)
    {
        gameObject.SetActive(true);
        this.bookDic = bookDic;
        // Clear runs before InitItems because InitItems only appends pages, toggles and slots.
        curPageIdx = 0;
        Clear();
        InitItems();    //初始化图鉴列表
        //开场动画
        transform.localPosition = Vector3.forward * -400;
        TweenPosition.Begin(rootObj.gameObject, 0.5f, Vector3.zero);
    }
    //移除内容
    private void Clear()
    {
        togList.Clear();
        pageDic.Clear();
        bookItemList.Clear();
        // DestroyImmediate makes childCount drop at once; with a deferred Destroy these loops
        // would never finish.
        while (grid.transform.childCount > 0)
        {
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
        while (togGrid.transform.childCount > 0)
        {
            DestroyImmediate(togGrid.transform.GetChild(0).gameObject);
        }
    }

    //UI初始化
    public void Init(Panel_PetTreeChildren parentPanel)
    {
        this.parentPanel = parentPanel;
        // The object is active only while the label and sprite maps are collected, then it stays
        // hidden until Open.
        gameObject.SetActive(true);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        gameObject.SetActive(false);
        //缓存UI元素
        rootObj = transform.Find("Root");
        grid = transform.Find("Root/ScrollView/Grid").GetComponent<UIGrid>();
        togGrid = transform.Find("Root/ToggleGrid").GetComponent<UIGrid>();
        coc = grid.GetComponent<UICenterOnChild>();
        // Runs OnPageChanged every time the grid finishes centering on a page, whether after a
        // drag or after CenterOn.
        coc.onFinished = OnPageChanged;
        //绑定委托
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseBtnClick;
    }
    //关闭按钮点击事件
    void OnCloseBtnClick(GameObject go)
    {
        // Slides the root up by 705, then NGUI calls DoDeactivate by name on this object, so that
        // method's name must stay as it is.
        TweenPosition tp = TweenPosition.Begin(rootObj.gameObject, 0.5f, Vector3.up * 705);
        tp.eventReceiver = gameObject;
        tp.callWhenFinished = "DoDeactivate";
    }
    //关闭面板
    void DoDeactivate()
    {
        gameObject.SetActive(false);
    }

    //刷新档案柜子道具
    private void InitItems()
    {
        // Ceiling division: 31 books gives (31 + 14) / 15 = 3 pages, and 0 books gives 0 pages,
        // with no slots or toggles.
        pageCnt = (bookDic.Count + perPageCnt - 1) / perPageCnt;
        for (int i = 0; i < pageCnt; ++i)
        {
            ListItem_PetBookPage listItem = UI.CreateListItem<ListItem_PetBookPage>(grid.transform, Vector3.zero);
            ListItem_PetBookShelfItem[] itemAry = listItem.transform.GetComponentsInChildren<ListItem_PetBookShelfItem>();
            foreach (ListItem_PetBookShelfItem bookItem in itemAry)
            {
                bookItemList.Add(bookItem);

                UIEventListener.Get(bookItem.gameObject).onClick = OnBookItemClick;
            }

            ListItem_PetBookToggle litem = UI.CreateListItem<ListItem_PetBookToggle>(togGrid.transform, Vector3.zero);
            // myIndex lets OnPageTogClick turn a toggle straight back into curPageIdx.
            litem.myIndex = i;
            pageDic.Add(litem.gameObject, listItem.transform);

            UIToggle tog = litem.GetComponent<UIToggle>();
            // Sharing group 1 keeps exactly one page toggle on at a time.
            tog.group = 1;
            togList.Add(tog);
            if (i == 0)
            {
                // The first toggle is switched on before the onChange handler is added, so
                // building the list does not trigger OnPageTogClick.
                tog.value = true;
            }
            EventDelegate.Add(tog.onChange, OnPageTogClick);
        }
        grid.Reposition();
        togGrid.Reposition();
        // With a single page, the toggle row is hidden.
        togGrid.gameObject.SetActive(togList.Count > 1);
        int itemIdx = 0;
        foreach (var item in bookDic)
        {
            // The page slots must number at least as many as the books, or this indexing throws.
            bookItemList[itemIdx++].Init(item.Value);
        }
        // Hides the unused slots on the last page, for example every slot after the 31st when
        // there are 31 books.
        for (int i= itemIdx;i<bookItemList.Count;++i)
        {
            bookItemList[i].gameObject.SetActive(false);
        }
        UpdatePageBtn();
        // Plain assignment replaces the handler, so opening the panel again does not stack click
        // handlers.
        UIEventListener.Get(mSprites["PgUp"].gameObject).onClick = OnPageUpBtnClick;
        UIEventListener.Get(mSprites["PgDn"].gameObject).onClick = OnPageDownBtnClick;
    }

    private void UpdatePageBtn()
    {
        // Up is hidden on the first page and Down on the last; with one page or none, both are
        // hidden.
        mSprites["PgUp"].gameObject.SetActive(pageCnt>1 && curPageIdx!=0);
        mSprites["PgDn"].gameObject.SetActive(pageCnt > 1 && curPageIdx != pageCnt-1);
    }

    /// <summary>
    /// Reverse lookup in pageDic by page transform. Returns null when the transform is not a page.
    /// </summary>
    private UIToggle GetPageKey(Transform value)
    {
        foreach (var item in pageDic)
        {
            if (item.Value == value)
            {
                return item.Key.GetComponent<UIToggle>();
            }
        }
        return null;
    }

    //Events
    //Center on the nearest group (while scrolling)
    void OnPageChanged()
    {
        // Nothing is centered, so there is no page to sync.
        if (!coc.centeredObject)
        {
            return;
        }
        UIToggle key = GetPageKey(coc.centeredObject.transform);
        EventDelegate.Remove(key.onChange, null);
        // Switching this toggle on turns its group siblings off, so the indicator follows the page
        // that was dragged to.
        key.value = true;
        EventDelegate.Add(key.onChange, OnPageTogClick);
        UpdatePageBtn();
    }
    void OnPageUpBtnClick(GameObject go)
    {
        --curPageIdx;
        // The clamp keeps the index between 0 and the last toggle; setting the toggle on then runs
        // OnPageTogClick.
        curPageIdx = Mathf.Clamp(curPageIdx, 0, togList.Count - 1);
        togList[curPageIdx].value = true;
        UpdatePageBtn();
    }
    void OnPageDownBtnClick(GameObject go)
    {
        ++curPageIdx;
        curPageIdx = Mathf.Clamp(curPageIdx, 0, togList.Count - 1);
        togList[curPageIdx].value = true;
        UpdatePageBtn();
    }
    void OnPageTogClick()
    {
        // onChange fires both for the toggle turning off and for the one turning on; only the one
        // turning on moves the view.
        if (UIToggle.current && UIToggle.current.value)
        {
            ListItem_PetBookToggle current = UIToggle.current.GetComponent<ListItem_PetBookToggle>();
            curPageIdx = current.myIndex;
            coc.Recenter();//重新依附到初始面板
            // Scrolls to the page mapped to this toggle. When centering ends, onFinished calls
            // OnPageChanged.
            coc.CenterOn(pageDic[UIToggle.current.gameObject]);
            UpdatePageBtn();
        }
    }
    void OnBookItemClick(GameObject go)
    {
        ListItem_PetBookShelfItem itemScript = go.GetComponent<ListItem_PetBookShelfItem>();

        Panel_PetBookChildren panel = UI.GetPanel<Panel_PetBookChildren>();
        // Hands the clicked book and its slot to the book panel.
        panel.OpenAbilityBook(itemScript.myBook, itemScript);
    }
}
