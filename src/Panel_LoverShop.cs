/*
 * Runs a two-tab shop panel whose tabs choose between the Lover1Shop and Lover2Shop objects held
 * by PLAYER. Choosing a tab calls SetShop, which also initialises Panel_ShopSystem with the shop
 * ID, and then Init. Init clears the item grid, shows a wait state and asks the shop to open with
 * OnRefresh as the callback. OnRefresh lays out the grid by shop ID and creates one list item per
 * good, and DoGridPos repositions the scroll view one frame later. Currency changes reported by
 * PLAYER update the coin label and the item states through OnRefreshPrice.
 */
using UnityEngine;
using DataProperty;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 商城Panel
/// </summary>
public class Panel_LoverShop : IPanel
{
    public enum ShopType
    {
        Fashion,
        Tools
    }

    /// <summary>
    /// The enum value doubles as an index into mToggles in OnOpen: Fashion picks the first toggle
    /// and Tools the second.
    /// </summary>
    private Panel_LoverShop.ShopType mType;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private UITexture mTexture;
    
    /// <summary>
    /// Exposes the current shop through the IShop interface.
    /// </summary>
    public IShop Shop { get { return mCurShop; } }

    /// <summary>
    /// Panel that is shown again when this one closes; whoever opens the shop sets it.
    /// </summary>
    public IPanel mPreviousPanel = null; 
    private Shop mCurShop;

    private UIGrid curGrid;

    private UIToggle[] mToggles;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_LoverShop>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTexture = transform.Find("Texture").GetComponent<UITexture>();
        mTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/npc_lihui/MuShi_b", typeof(Material)) as Material;
        curGrid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        mLabels["Title"].text = TEXT.LABEL("WeddingShopTitle");

        mToggles = transform.GetComponentsInChildren<UIToggle>();

        UIEventListener.Get(mSprites["close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["AddCoin"].gameObject).onClick = OnAddClick;

        SetShowPosition(new Vector2(100f, 0));
    }

    /// <summary>
    /// Handles only Fashion and Tools. The PLAYER shop is cast to Shop, and its ID is passed to
    /// Panel_ShopSystem.
    /// </summary>
    public void SetShop(ShopType type)
    {
        mType = type;

        if (mType == ShopType.Fashion)
        {
            mCurShop = PLAYER.Lover1Shop as Shop;
        }
        else if (mType == ShopType.Tools)
        {
            mCurShop = PLAYER.Lover2Shop as Shop;
        }
        Panel_ShopSystem panel = UI.GetPanel<Panel_ShopSystem>();
        panel.Init(mCurShop.ID);
    }


    /// <summary>
    /// 标签页Tog改变时调用
    /// </summary>
    public void OnTogValueChanged()
    {
        // Each toggle has a child Tog1 label, hidden while its tab is selected and shown again
        // when the tab is deselected. The tab is identified by whether the toggle's GameObject
        // name contains Tab1 or Tab2.
        if (UIToggle.current.value)
        {
            UIToggle.current.transform.Find("Tog1").GetComponent<UILabel>().enabled = false;
            string Name = UIToggle.current.transform.gameObject.name;
            if (Name.Contains("Tab1"))
            {
                SetShop(ShopType.Fashion);
            }
            else if (Name.Contains("Tab2"))
            {
                SetShop(ShopType.Tools);
            }
            Init();
        }
        else 
        {
            UIToggle.current.transform.Find("Tog1").GetComponent<UILabel>().enabled = true;
        }
    }

    /// <summary>
    /// Hides the panel, shows mPreviousPanel again, hides Panel_Resources if it is open, and
    /// deselects every tab.
    /// </summary>
    private void OnCloseClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1, false, null);
        SetVisible(false, false);
        if (mPreviousPanel != null)
        {
            mPreviousPanel.SetVisible(true,false);
        }
        if (UI.IsPanelVisible<Panel_Resources>())
        {
            UI.SetVisiblePanel<Panel_Resources>(false);
        }
        for (int i = 0; i < mToggles.Length; i++)
        {
            // Toggles in a group refuse to be switched off, so optionCanBeNone is raised just long
            // enough to set the value to false and then restored.
            mToggles[i].optionCanBeNone = true;
            mToggles[i].value = false;
            mToggles[i].optionCanBeNone = false;
        }
    }

    /// <summary>
    /// Picks the target of the add-currency button from the shop ID: IDs 10–12 open the fashion
    /// purchase panel, 1 and 15 open the VIP panel, and any other ID opens the material source
    /// panel with the shop's coin drop info.
    /// </summary>
    private void OnAddClick(GameObject go)
    {
        if (mCurShop.ID >= 10 && mCurShop.ID <= 12)
        {
            Panel_FashionBuy panel=UI.GetPanel<Panel_FashionBuy>();
            panel.SetVisible(true);
        }
        else if (mCurShop.ID == 1|| mCurShop.ID == 15)
        {
            Panel_VIP panel = UI.GetPanel<Panel_VIP>();
            panel.Init(Panel_VIP.State.Normal);
            panel.SetVisible(true);
        }

        else
        {
            Panel_GetMaterialNew panel = UI.GetPanel<Panel_GetMaterialNew>();
            panel.prevPanel = this;
            panel.Init(mCurShop.CoinDropInfo);
            panel.SetVisible(true);
        }
    }

    /// <summary>
    /// Selects the tab for the stored shop type. The handler is removed before it is added, so
    /// reopening the panel never subscribes OnRefreshPrice twice.
    /// </summary>
    protected override void OnOpen()
    {
        mToggles[(int)mType].value = true;
        PLAYER.RefreshCurrenciesTask -= OnRefreshPrice;
        PLAYER.RefreshCurrenciesTask += OnRefreshPrice;
    }

    public void Refresh()
    {
        Init();
    }

    /// <summary>
    /// Updates the coin icon and amount, empties the grid, and keeps the wait state shown until the
    /// shop's Open calls back into OnRefresh.
    /// </summary>
    private void Init()
    {
        UI.UpdateItemIconSprite(mSprites["Coin"], "CoinAtlas", mCurShop.CurrentCurrenciesType.ToString());
        mLabels["Coin"].text = UI.CoinFormat(mCurShop.CurrentCoinCount);
        ClearGrid();
        UI.Wait(true);
        mCurShop.Open(OnRefresh);
    }

    /// <summary>
    /// DestroyImmediate is needed because the loop reads childCount; a deferred Destroy would leave
    /// the child in place and the loop would never end.
    /// </summary>
    private void ClearGrid()
    {
        while (curGrid.transform.childCount > 0)
        {
            DestroyImmediate(curGrid.transform.GetChild(0).gameObject);
        }
    }

    protected override void OnInvalidate() 
    {
        OnRefreshPrice();
    }

    /// <summary>
    /// Updates the coin label, then asks every ListItem_Shop in the grid to revalidate. Shop 15
    /// builds ListItem_Shop15 items and is left out of this step.
    /// </summary>
    public void OnRefreshPrice()
    {
        mLabels["Coin"].text = UI.CoinFormat(mCurShop.CurrentCoinCount);
        if (mCurShop != null && mCurShop.ID != 15)
        {
            foreach (Transform child in curGrid.transform)
            {
                ListItem_Shop item = child.GetComponent<ListItem_Shop>();
                item.Onvalidate();
            }
        }
    }

    void InitGrid()
    {
    }

    /// <summary>
    /// Releases the wait state first, so it is cleared even when the panel was hidden before the
    /// shop answered.
    /// </summary>
    public void OnRefresh()
    {
        UI.ReleaseWait();
        if (!gameObject.activeSelf)
        {
            return;
        }

        int i = 0;
        // Shop 15, and shops with IDs up to 6 or from 13 up, spread goods over two rows: at least
        // 6 slots, with half of them per line rounded up. So 7 goods give 4 per line and 3 goods
        // give 3. Other shops use centred rows of 3 wider cells.
        if (mCurShop.ID == 15)
        {
            curGrid.pivot = UIWidget.Pivot.TopLeft;
            curGrid.cellWidth = 235f;
            int goodCount = mCurShop.Goods.Count >= 6 ? mCurShop.Goods.Count : 6;
            curGrid.maxPerLine = goodCount % 2 == 0 ? goodCount / 2 : goodCount / 2 + 1;
            curGrid.transform.localPosition = new Vector3(-380f, 110f, 0);
        }
        else if (mCurShop.ID <= 6 || mCurShop.ID >= 13)
        {
            curGrid.cellWidth = 235f;
            int goodCount = mCurShop.Goods.Count >= 6 ? mCurShop.Goods.Count : 6;
            curGrid.maxPerLine = goodCount % 2 == 0 ? goodCount / 2 : goodCount / 2 + 1;
        }
        else
        {
            curGrid.pivot = UIWidget.Pivot.Center;
            curGrid.cellWidth = 245f;
            curGrid.maxPerLine = 3;
            curGrid.transform.localPosition = new UnityEngine.Vector3(26.76f, 0.0f, 0.0f);
        }

        if (mCurShop.ID != 15)
        {
            // Shops other than 15 are padded with empty items up to six slots; for example, 4
            // goods get 2 extra items initialised with null.
            for (; i < mCurShop.Goods.Count; i++)
            {
                ListItem_Shop obj = UI.CreateListItem<ListItem_Shop>(curGrid.transform, Vector3.zero);
                obj.Init(mCurShop.Goods[i]);
            }
            for (; i < 6; i++)
            {
                ListItem_Shop obj = UI.CreateListItem<ListItem_Shop>(curGrid.transform, Vector3.zero);
                obj.Init(null);
            }
            OnRefreshPrice();
        }
        else
        {
            for (; i < mCurShop.Goods.Count; i++)
            {
                ListItem_Shop15 obj = UI.CreateListItem<ListItem_Shop15>(curGrid.transform, Vector3.zero);
                obj.Init(mCurShop.Goods[i]);
            }
            // Shop 15 skips OnRefreshPrice, so the coin label is set here directly.
            mLabels["Coin"].text = UI.CoinFormat(mCurShop.CurrentCoinCount);

        }

        StartCoroutine(DoGridPos());
    }

    /// <summary>
    /// Waits for the end of the frame so the new items exist before the grid is repositioned. Then
    /// it resets the scroll view's clip offset and position and centres on the second item when
    /// there is more than one.
    /// </summary>
    IEnumerator DoGridPos()
    {
        yield return new WaitForEndOfFrame();
        curGrid.transform.parent.GetComponent<UIPanel>().clipOffset=new Vector2(0,0);
        curGrid.transform.parent.localPosition = new Vector3(-14f, 23f, 0);
        curGrid.Reposition();
        if (curGrid.transform.childCount > 1)
        {
            curGrid.GetComponent<UICenterOnChild>().CenterOn(curGrid.transform.GetChild(1));
        }
    }
}
