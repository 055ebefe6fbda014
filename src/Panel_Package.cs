/*
 * Inventory panel with four tabs that lays out items six to a row in a scroll grid. Init(tab)
 * destroys the previous rows, switches the tab sprites, sorts the inventory and adds the items
 * that match the tab. On tab 1 those items are fashion pieces: they are ordered by equip and quest
 * state and get click handlers that equip or unequip them and rebuild the page. Tab clicks and the
 * store button also fire the static GuideDoneList.Done callback when one is set. Closing empties
 * the grid, calls the character info panel if it is showing, and then hides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Share;
using Message.Server.Game.Protocol.ZC;

public class Panel_Package : IPanel
{
    public System.Action OnClose;
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    UIGrid mGrid;
    UIScrollView mScrollView;
    float Height;
    Transform mMain;


    public Transform mTabs;
    public int mNowTab = 0;
    /// <summary>
    /// Row objects created by the last Init; the next Init destroys them first.
    /// </summary>
    List<GameObject> mList = new List<GameObject>();

    float characterInfoOffsetX = 255f;

    /// <summary>
    /// This field is static, so all instances share it; its Done delegate fires on tab and store
    /// clicks when it is non-null.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Package>(this);
        
        mScrollView = transform.Find("Main/Scroll View").GetComponent<UIScrollView>();
        mGrid = mScrollView.transform.Find("Grid").GetComponent<UIGrid>();
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        // The grid's cell height sets the row spacing for the manual layout at the end of Init.
        Height = mGrid.cellHeight;
        mTabs = mSprites["Bg"].transform.Find("Tabs");

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Tab1"].gameObject).onClick = OnClickTab;
        UIEventListener.Get(mSprites["Tab2"].gameObject).onClick = OnClickTab;
        UIEventListener.Get(mSprites["Tab3"].gameObject).onClick = OnClickTab;
        UIEventListener.Get(mSprites["Tab4"].gameObject).onClick = OnClickTab;
        UIEventListener.Get(mSprites["Store"].gameObject).onClick = OnStoreBtnClick;

        
        mMain = transform.Find("Main");
        mMain.gameObject.SetActive(true);
    }

    void OnClickClose(GameObject go)
    {
        mScrollView.ResetPosition ();
        
        // Children are destroyed from the last index down, so removing one does not shift the
        // indices still to be visited.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            GameObject del = mGrid.transform.GetChild (i).gameObject;
            DestroyImmediate (del);
            mGrid.Reposition();
        }

        // When the character info panel is active, its OnClick_Exterior handler is also called
        // with null, and a different click sound plays.
        if (UI.GetPanel<Panel_CharacterInfo>().gameObject.activeSelf)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick3);
            UI.GetPanel<Panel_CharacterInfo>().OnClick_Exterior(null);
        }
        else
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick1);
        }
        SetVisible(false);
    }

    void OnClickTab(GameObject go)
    {
        // The tab number is everything after the first ten characters of the clicked object's
        // name. A name of ten characters or fewer makes Substring or int.Parse throw.
        int nTab = int.Parse(go.name.Substring(10));
        Init(nTab);

        if (Panel_Package.GuideDoneList.Done != null)
        {
            Panel_Package.GuideDoneList.Done();
        }
    }

    void OnStoreBtnClick(GameObject go)
    {
		UI.GetPanel<Panel_ShopSystem>().Init(1);
		UI.GetPanel<Panel_ShopSystem>().SetVisible(true);

        if (Panel_Package.GuideDoneList.Done != null)
        {
            Panel_Package.GuideDoneList.Done();
        }
    }

    /// <summary>
    /// Tab 1 needs Type 1, and tab 2 needs Type 2 with an ItemType other than 4. Tab 3 needs
    /// ItemType 5 whatever the Type, and tab 4 needs Type 3 with ItemType 1. Any other index
    /// matches nothing.
    /// </summary>
    bool CheckSameType(int index, int type, int itemType)
    {


        bool isSame = false;

        if (index == 1)
        {
            if (type == 1)
                isSame = true;
        }
        else
        if (index == 2)
        {
            if (type == 2 && itemType != 4)
                isSame = true;
        }
        else
        if (index ==3)
        {
            if (itemType == 5)
                isSame = true;
        }
        else
        if (index == 4)
        {
            if (type == 3 && itemType == 1)
                isSame = true;
        }

        return isSame;
    }

	protected override void OnOpen()
	{
		Init(1);
	}

    public void Init(int num = 1)
	{
        mNowTab = num;

        foreach (GameObject go in mList)
        {
            DestroyImmediate(go.gameObject);
        }
        mList.Clear();

		for (int i = 0; i < mGrid.transform.childCount; i++) 
		{
			DestroyImmediate (mGrid.transform.GetChild (i).gameObject);
		}
        
        // The selected tab hides its sprite TabN and shows its counterpart Tab(N+4), and the other
        // tabs do the reverse. For example, Init(2) hides Tab2 and shows Tab6.
        for (int i = 1; i <= 4; ++i)
        {
            if (num == i)
            {
                mSprites["Tab" + i].gameObject.SetActive(false);
                mSprites["Tab" + (i + 4)].gameObject.SetActive(true);
            }
            else
            {
                mSprites["Tab" + i].gameObject.SetActive(true);
                mSprites["Tab" + (i + 4)].gameObject.SetActive(false);
            }
        }
            

        ListItem_ItemAll item = null;

        int cnt = 0;
        // 인벤토리에 있는 아이템을 정렬하고 아이템목록을 받아옴.
        PLAYER.SortCardByOrder();


        List<CardInfo> fashionList = new List<CardInfo>();
        foreach (var kvp in PLAYER.inven.Values)
        {
            // On tab 1, every item that would pass CheckSameType has Type 1 and is sent to
            // fashionList here, so the six-per-row branch below adds nothing for that tab.
            if (num == 1 && kvp.Type == 1)
            {
                fashionList.Add(kvp);
            }
            else if (CheckSameType(num, kvp.Type, kvp.ItemType))
            {
                CardInfo it = kvp;                
                if (null == it)
                {
                    continue;
                }

                // Every sixth item starts a new row, and its slot in the row is cnt % 6 + 1. For
                // example, the eighth item (cnt 7) goes to slot 2 of the second row.
                if (cnt%6 == 0)
                {
                    item = new ListItem_ItemAll ();
                    item = UI.CreateListItem<ListItem_ItemAll>(mGrid.transform, Vector3.zero, null, null);
                    item.AddItemInAll(it, cnt % 6 + 1);

                    mList.Add(item.gameObject);
                }
                else
                {
                    item.AddItemInAll (it, cnt % 6 + 1);
                }
                cnt++;
            }
        }

        if (num == 1)
        {
            InitFashionPage(fashionList);
        }

		mScrollView.ResetPosition ();
        // After the scroll view is reset, rows are placed by hand one cell height apart, so row 2
        // sits at y = -2 * Height.
        for (int i = 0; i < mGrid.transform.childCount; i++)
        {
            mGrid.transform.GetChild(i).transform.localPosition = new Vector3(0, -i * Height, 0);
        }
    }

    /// <summary>
    /// Reorders fashionList in place: equipped pieces first, then those whose quest in
    /// PLAYER.fashionQuestList is complete, then those whose quest is in progress, then those with
    /// no matching quest. Pieces keep their found order within each group.
    /// </summary>
    private void GetFashionOrder (List<CardInfo> fashionList)
    {
        List<CardInfo> equipList = new List<CardInfo>();
        List<CardInfo> finishList = new List<CardInfo>();
        List<CardInfo> processList = new List<CardInfo>();
        List<CardInfo> noQuestList = new List<CardInfo>();
        foreach (CardInfo fashion in fashionList)
        {
            if (fashion.IsEquipped)
            {
                equipList.Add(fashion);
            }
            else
            {
                bool IsExist = false;
				foreach (PKS_ZC_QUEST quest in PLAYER.fashionQuestList)
                {
                    if (quest.quest_id == fashion.questID)
                    {
                        IsExist = true;

                        if (quest.is_complete)
                        {
                            finishList.Add(fashion);
                        }
                        else
                        {
                            processList.Add(fashion);
                        }

                        // Only the first quest with a matching ID counts.
                        break;
                    }
                } // foreach

                if (!IsExist)
                {
                    noQuestList.Add(fashion);
                }


            } // else
        } // foreach

        fashionList.Clear();

        foreach (CardInfo fashion in equipList)
        {
            fashionList.Add(fashion);
        }

        foreach (CardInfo fashion in finishList)
        {
            fashionList.Add(fashion);
        }

        foreach (CardInfo fashion in processList)
        {
            fashionList.Add(fashion);
        }

        foreach (CardInfo fashion in noQuestList)
        {
            fashionList.Add(fashion);
        }
    }

    private void InitFashionPage(List<CardInfo> fashionList)
    {
        int questCount = 0;
        ListItem_ItemAll item = null;
        GetFashionOrder(fashionList);
        foreach (CardInfo fashion in fashionList)
        {
            CardInfo its = fashion;
            if (null == its)
            {
                continue;
            }

            // This counter is separate from the one in Init, which stays at zero on tab 1, so the
            // fashion rows start at slot 1 of a new row.
            if (questCount % 6 == 0)
            {
                item = new ListItem_ItemAll();
                item = UI.CreateListItem<ListItem_ItemAll>(mGrid.transform, Vector3.zero, null, null);
                item.AddItemInAll(its, questCount % 6 + 1);
                mList.Add(item.gameObject);
            }
            else
            {
                item.AddItemInAll(its, questCount % 6 + 1);
            }
            // A tap on the piece wears it, or takes it off when worn, and lists the page again.
            UIEventListener.Get(item.transform.Find("Spot" + (questCount % 6 + 1)).gameObject).onClick = go => { if (its.IsEquipped) its.Unequip(msg => Init(1)); else its.Equip(msg => Init(1)); };
            questCount++;
        }
    }

    public void MatchCharacterInfoPos()
    {
        // Slides the panel to x = characterInfoOffsetX (255) over 0.2 seconds.
        TweenPosition.Begin(gameObject, 0.2f, new Vector3(characterInfoOffsetX, 0f, 0f));
    }

    public void PlayAnim()
    {
        // The Animator is enabled for 0.4 seconds and then switched off again by CloseAnim_Delay;
        // without an Animator nothing happens.
        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().enabled = true;
            StartCoroutine(CloseAnim_Delay(0.4f));
        }
    }

    IEnumerator CloseAnim_Delay(float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        GetComponent<Animator>().enabled = false;
    }
}
