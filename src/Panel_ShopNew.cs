/*
 * Runs a two-tab shop panel: Init picks shop 1 or 2, restyles the panel, fills the coin label,
 * opens that shop and listens for currency changes. The shop answers through OnRefresh, which
 * rebuilds the goods grid, while the tabs, refresh, add-coin and close buttons wired in OnAwake
 * drive further calls. The static curShopID and curShop hold the active shop for every method,
 * including the static ShowGoodsDetail. OnAwake must run before Init, because Init reads the
 * element dictionaries it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Share;
using Util;

public class Panel_ShopNew : IPanel
{
    /// <summary>
    /// btnTXTColor1 colours the unselected tab label and btnTXTColor2 the selected one (see
    /// UpdateBtns).
    /// </summary>
    Color btnTXTColor1 = new Color(0.76f,0.71f,0.65f,1);
    Color btnTXTColor2 = new Color(0.33f,0.27f,0.23f,1);
    private UITexture curSalesclerk = null;

    private Dictionary<string,UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UIGrid curGrid = null;

    /// <summary>
    /// Static, so ShowGoodsDetail can read the active shop without an instance; every Init
    /// overwrites both fields.
    /// </summary>
    private static int curShopID;
    private static IShop curShop;

    private Ask ask1;
    private Ask<PKS_ZC_EXCHANGERESULTLIST> ask2;

    public void Init(int shopID)
    {
        bool enableExchange = true;
        // Without the exchange feature the panel is forced to shop 2 and both tabs are hidden, so
        // the player cannot switch.
        if (!Verification.Verify((int)FEATURE.EXCHANGE_COIN, PLAYER.CurrentActor))
        {
            enableExchange = false;
            shopID = 2;
        }
        curShopID = shopID;
        if (shopID == 1)
        {
            mSprites["Bg"].spriteName = "bg_red";
            mSprites["Title"].spriteName = "shop2Title";
            mSprites["TitleBg"].spriteName = "shop2Bg";
            curShop = PLAYER.ItemsShop;
            transform.Find("ScrollView").gameObject.SetActive(true);
            transform.Find("Grid").gameObject.SetActive(false);
            curGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

            mSprites["CoinBg"].alpha = 1;
            mSprites["Coin"].spriteName = "Coin";
            mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
            mLabels["Coin"].color = COLOR.Coin_GlodColor;
            mSprites["AddCoin"].transform.collider.enabled = true;
            
            UpdateBtns("Toggle1",enableExchange);
        }
        else
        {
            mSprites["Bg"].spriteName = "bg_blue";
            mSprites["Title"].spriteName = "shop1Title";
            mSprites["TitleBg"].spriteName = "shop1Bg";
            curShop = PLAYER.FashionShop;

            transform.Find("ScrollView").gameObject.SetActive(false);
            transform.Find("Grid").gameObject.SetActive(true);
            curGrid = transform.Find("Grid").GetComponent<UIGrid>();

            mSprites["CoinBg"].alpha = 1;
            mSprites["Coin"].spriteName = "fashion";
            mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
            mLabels["Coin"].color = COLOR.Coin_FashionColor;
            mSprites["AddCoin"].transform.collider.enabled = true;
            
            UpdateBtns("Toggle2",enableExchange);
        }
        // Puts the grid's parent panel one depth above this panel so the goods draw over the
        // background.
        curGrid.transform.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth+1;

        curSalesclerk.material = Singleton<ResManager>.inst.ResLoad(curShop.Salesclerk.Icon, typeof(Material)) as Material;
        mLabels["Refresh"].text = TEXT.LABEL("Refresh");
        mLabels["RefreshTime"].text = "[C0B4A5]" + TEXT.LABEL("RefreshTime") + ":[-][FEE075]" + curShop.NextRefreshTime + "[-]";
        mLabels["Toast"].text = curShop.Salesclerk.OpenWord;
        
        // Assumes IDs 1 or 2: with 1 this shows Checkmark1 and hides Checkmark(3-1)=Checkmark2;
        // with 2 it is the reverse.
        mSprites["Checkmark"+curShopID].alpha = 1;
        mSprites["Checkmark" + (3 - curShopID)].alpha = 0;

        // Rebuilding happens later, in OnRefresh, once the shop calls back.
        curShop.Open(OnRefresh);
        // Removing before adding keeps one subscription, although Init runs again on every tab
        // switch.
        PLAYER.RefreshCurrenciesTask -= OnRefreshPrice;
        PLAYER.RefreshCurrenciesTask += OnRefreshPrice;
    }
    

    /// <summary>
    /// Runs on currency changes and after an exchange: updates the coin label and has each grid
    /// item re-check itself without rebuilding the grid.
    /// </summary>
    private void OnRefreshPrice()
    {
        mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
        foreach(Transform tf in curGrid.transform)
        {
            ListItem_Shop item = tf.GetComponent<ListItem_Shop>();
            item.Onvalidate();
        }
    }

    /// <summary>
    /// The selected tab's sprite is disabled and its checkmark shown; if enable is false both tabs
    /// are hidden and btnName is ignored.
    /// </summary>
    private void UpdateBtns(string btnName, bool enable = true)
    {
        if (!enable)
        {
            mSprites["Toggle1"].gameObject.SetActive(false);
            mSprites["Toggle2"].gameObject.SetActive(false);
            return;
        }

        mSprites["Toggle1"].gameObject.SetActive(true);
        mSprites["Toggle2"].gameObject.SetActive(true);

        if (btnName == "Toggle1")
        {                    
            mSprites["Toggle1"].enabled = false;
            mSprites["Toggle2"].enabled = true;
            mSprites["Checkmark1"].alpha = 1;
            mSprites["Checkmark2"].alpha = 0;
            mLabels["Tog1"].color = btnTXTColor2;
            mLabels["Tog2"].color = btnTXTColor1;
        }
        else
        {
            mSprites["Toggle1"].enabled = true;
            mSprites["Toggle2"].enabled = false;
            mSprites["Checkmark1"].alpha = 0;
            mSprites["Checkmark2"].alpha = 1;
            mLabels["Tog1"].color = btnTXTColor1;
            mLabels["Tog2"].color = btnTXTColor2;
        }
    }



    /// <summary>
    /// The tab number is the last character of the clicked object's name, e.g. "Toggle2" gives 2;
    /// Init is skipped when that shop is already open.
    /// </summary>
    public void OnToggeClick(GameObject go)
    {
        UpdateBtns(go.name);

        string stype = go.name;
        int type = int.Parse(stype.Substring(stype.Length - 1, 1));
        if (curShopID != type)
        {
            Init(type);
        }
    }

    /// <summary>
    /// Opens the detail view for shop 1 and the preview view for any other shop, three depths above
    /// the shop panel.
    /// </summary>
    public static void ShowGoodsDetail(IGoods goods)
    {
        Panel_ShopChildren detailShop = UI.GetPanel<Panel_ShopChildren>();
        Panel_ShopNew shopPanel = UI.GetPanel<Panel_ShopNew>();

        detailShop.SetDepth(shopPanel.GetComponent<UIPanel>().depth+3);

        if (curShopID == 1)
        {
            detailShop.OpenDetail(goods);
        }
        else
        {
            detailShop.OpenPreview(goods);
        }
    }


    /// <summary>
    /// rd.Next(0, 2) returns 0 or 1, so the salesclerk line plays on about half of the refreshes.
    /// </summary>
    private void NPCWord()
    {
        System.Random rd = new System.Random(GetRandomSeed());
        int num = rd.Next(0, 2);

        if (num > 0)
        {
            StartCoroutine(DoNPCWord());
        }
    }

    protected override void OnAwake()
    {
        // The element dictionaries are keyed by object name, and every later lookup such as
        // mSprites["Refresh"] depends on those names.
        UI.AddPanel<Panel_ShopNew>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        curSalesclerk = transform.Find("NPC_Texture").GetComponent<UITexture>();

        UIEventListener.Get(mSprites["Refresh"].gameObject).onClick = OnRefreshBtnClick;
        UIEventListener.Get(curSalesclerk.gameObject).onClick = OnNPCClick;

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(mSprites["AddCoin"].gameObject).onClick = OnAddCoinBtnClick;

        UIEventListener.Get(mSprites["Toggle1"].gameObject).onClick = OnToggeClick;
        UIEventListener.Get(mSprites["Toggle2"].gameObject).onClick = OnToggeClick;
    }

    public void OnRefresh()
    {
       // An answer that arrives after the panel is hidden is dropped.
       if (!this.gameObject.activeSelf)
        {
            return;
        }

        NPCWord();

        Clear();
        // Real goods fill the first slots and empty items pad the grid to six, e.g. 4 goods add 2
        // blank items; with 6 or more goods the second loop does not run.
        int i = 0;
        for (; i < curShop.Goods.Count; ++i)
        {
            ListItem_Shop goods = UI.CreateListItem<ListItem_Shop>(curGrid.transform, Vector3.zero, null, null);

            goods.Init(curShop.Goods[i]);
        }
        for (; i < 6; ++i)
        {
            ListItem_Shop goods = UI.CreateListItem<ListItem_Shop>(curGrid.transform, Vector3.zero, null, null);
            goods.Init(null);

        }

        // DoGridPos centres on child index 1, which the padding to six always provides.
        StartCoroutine(DoGridPos());
    }

    private void Clear()
    {
        // DestroyImmediate is needed here: Destroy is deferred to the end of the frame, so
        // childCount would not drop and the loop would never end.
        while (curGrid.transform.childCount > 0)
        {
            DestroyImmediate(curGrid.transform.GetChild(0).gameObject);
        }
    }

	private IEnumerator DoGridPos()
	{
        // Waits one frame so the newly created items exist before the grid lays them out.
        yield return new WaitForEndOfFrame();

        curGrid.Reposition();
        curGrid.GetComponent<UICenterOnChild>().CenterOn(curGrid.transform.GetChild(1));
	}

    private void OnRefreshBtnClick(GameObject go)
    {
        // args[0] is checked against the diamond balance and shown in the prompt with args[1].
        // Confirming goes to MsgBoxCallBack (capital B); the not-enough prompt uses the separate
        // MsgBoxCallback.
        ask1 = curShop.Refresh();
        if (PLAYER.Currrencise[CurrenciesType.Diamond] >= (int)(ask1.args[0]))
        {
            string localMessage = string.Format(TEXT.LABEL("ShopRefreshMsg"), ask1.args[0], ask1.args[1]);
            UI.MessageBoxInfo1(localMessage, "MESSAGE_YES", "MESSAGE_NO", false, "UI", new MessageCallback_YesNo(MsgBoxCallBack));
        }
        else
        {
            UI.MessageBox_YesNo(
                TEXT.LABEL("BuyDiamond"), "MESSAGE_YES", "MESSAGE_NO",
                new MessageCallback_YesNo(MsgBoxCallback),
                SOUND_PATH.BuyFaild
            );
        }  
    }

    private void OnAddCoinBtnClick(GameObject go)
    {
        // Shop 2 trades diamonds for fashion coin through Exchanger, with args[1] and args[2]
        // passed on as the buy and user counts; the other shop opens the standard coin purchase
        // panel.
        if (curShopID == 2)
        {
            ask2 = Exchanger.Exchange(CurrenciesType.FashionCoin);

            string localContent = TEXT.LABEL("buy") + TEXT.LABEL("FashionCoin") + string.Format(TEXT.LABEL("ShopBuyCnt"), ask2.args[0]);
            string localLeft = TEXT.LABEL("ShopConvert") + TEXT.LABEL("FashionCoin");
            int localBuyCnt = (int)ask2.args[1];
            int localUserCnt = (int)ask2.args[2];

            Panel_BuyCoin buyPanel = UI.GetPanel<Panel_BuyCoin>();
            buyPanel.OpenBoxInfo(localContent, localLeft, "diamond", "fashion", localBuyCnt, localUserCnt, true, MessageBoxCallback);
            buyPanel.SetDepth(GetComponent<UIPanel>().depth+2);
        }
        else
        {
            Panel_BuyCoin buyCoin = UI.GetPanel<Panel_BuyCoin>();
            buyCoin.SetDepth(GetComponent<UIPanel>().depth+3);
            buyCoin.Init();
            buyCoin.SetVisible(true,false);
        }
    }

    private void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // When the exchange cannot go ahead, the player is offered the diamond purchase prompt
            // instead.
            if (ask2.CanBeTrue)
            {
                ask2.callback(isYes, OnBuySuccess);
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_YES", "MESSAGE_NO", new MessageCallback_YesNo(MsgBoxCallback), SOUND_PATH.BuyFaild);
            
            }
        }
    }

    private void OnBuySuccess(PKS_ZC_EXCHANGERESULTLIST msg)
    {
        // Only a non-empty result list counts as a completed exchange.
        if (msg.values.Count > 0)
        {
            UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
            OnRefreshPrice();
        }
    }

    private void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {

        }
    }

    private void OnNPCClick(GameObject go)
    {
        // While a toast is showing (alpha 1 for DoNPCWord's 2.5 s), clicks are ignored so
        // overlapping toasts don't start.
        if (mSprites["Toast"].alpha == 1f)
        {
            return;
        }

        StartCoroutine(DoNPCWord());
    }

    private void OnCloseBtnClick(GameObject go)
    {
        // Unsubscribes so a hidden panel stops reacting to currency changes; Init subscribes
        // again.
        PLAYER.RefreshCurrenciesTask -= OnRefreshPrice;
        UI.SetVisiblePanel<Panel_ShopNew>(false,false);
    }

    private void MsgBoxCallBack(bool isYes)
    {
        if (isYes)
        {
            if (ask1.CanBeTrue)
            {
                // On a confirmed refresh the shop calls OnRefresh to rebuild the grid.
                ask1.callback(isYes, OnRefresh);
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_YES", "MESSAGE_NO", new MessageCallback_YesNo(MsgBoxCallback), SOUND_PATH.BuyFaild);
            }   
        }
    }

    private IEnumerator DoNPCWord()
    {
        // Each shop has its own pair of voice clips, and a 0/1 draw picks one of them.
        System.Random rd = new System.Random(GetRandomSeed());
        int num = rd.Next(0, 2);
        string SoundStr1;
        string SoundStr2;

        if (curShopID == 1)
        {
            SoundStr1 = "Sound/voice_npc/ZhuBaoSR_xiao";
            SoundStr2 = "Sound/voice_npc/ZhuBaoSR_tanqi";
        }
        else
        {
            SoundStr1 = "Sound/voice_npc/ZhuangShiPSR_xiao";
            SoundStr2 = "Sound/voice_npc/ZhuangShiPSR_qin";
        }
       
        if (num > 0)
        {
            SOUND.PlaySound(SoundStr1);
        }
        else
        {
            SOUND.PlaySound(SoundStr2);
        }

        mLabels["Toast"].text = curShop.Salesclerk.OpenWord;
        mSprites["Toast"].alpha = 1f;
        yield return new WaitForSeconds(2.5f);
        mSprites["Toast"].alpha = 0f;

    }

    /// <summary>
    /// Seeds System.Random from four cryptographic random bytes read as an Int32, so separate
    /// Random instances created close together do not share a time-based seed.
    /// </summary>
    private static int GetRandomSeed()
    {
        byte[] bytes = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }
}
