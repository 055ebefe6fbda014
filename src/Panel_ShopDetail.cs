/*
 * Shows a purchase popup for one shop item, lets the player pick a quantity and buy it, and
 * handles the server's reply. Init must run once before Open, because Open and every button
 * handler read the name-keyed label and sprite dictionaries that Init fills. Open copies the
 * item's data into the labels; for the carnival shop it also shows promotion prices and may start
 * a countdown. The plus, minus and max buttons change curBuyCnt and the cost label, and the buy
 * button sends the count to myGoods.Buy with OnBuySuccess as the reply handler. OnBuySuccess
 * branches on the result code, and the fashion-coin exchange branch hands its request to
 * MessageBoxCallback through ask2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Message;
using Share;
using System;
using ZC = Message.Server.Game.Protocol.ZC;


public class Panel_ShopDetail : MonoBehaviour
{
    /// <summary>
    /// Container panel: closing, hiding, shop refresh and the depth for popups all go through it.
    /// </summary>
    Panel_ShopChildren parentPanel;

    /// <summary>
    /// Looked up by element name such as "Cost"; a name missing from the dictionary throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    IGoods myGoods;

    Transform buyCntRoot;
    Transform scrollView;

    /// <summary>
    /// Seconds PrintDecDelay waits before it fills the description label.
    /// </summary>
    public float PrintDelay = 0.3f;

    /// <summary>
    /// Chosen quantity: the buttons keep it within 1 to myGoods.Max, and it is reset to 1 on close
    /// and after a successful buy.
    /// </summary>
    private int curBuyCnt = 1;

    /// <summary>
    /// Set when the package volume check fails before a buy; DoBuySuccess clears it and waits 0.1 s
    /// before showing the success box.
    /// </summary>
    bool isPackFull;


    /// <summary>
    /// The object is switched on while elements are gathered and then hidden again, so the panel
    /// stays hidden until Open.
    /// </summary>
    public void Init(Panel_ShopChildren parentPanel)
    {
        this.parentPanel = parentPanel;
        gameObject.SetActive(true);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        buyCntRoot = transform.Find("BuyCntRoot");
        scrollView = transform.Find("Info/Panel");
        gameObject.SetActive(false);

        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(mSprites["Buy"].gameObject).onClick = OnBuyBtnClick;
        UIEventListener.Get(mSprites["Btn+"].gameObject).onClick = OnAddBtnClick;
        UIEventListener.Get(mSprites["Btn-"].gameObject).onClick = OnSubBtnClick;
        UIEventListener.Get(mSprites["Max"].gameObject).onClick = OnMaxBtnClick;
    }

    public void Open(IGoods myGoods)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        this.myGoods = myGoods;
        gameObject.SetActive(true);

        //基础设置
        string str_name = "";
        string str_have = "";
        // IDs above this value are cast to PetInfoNew and all others to CardInfo; a cast to the
        // wrong type throws InvalidCastException.
        if (myGoods.ID > 40000000)
        {
            PetInfoNew thePet = (PetInfoNew)myGoods;
            str_name = thePet.Name_CN;
            str_have = string.Format(TEXT.LABEL("HaveGoodsNum"), PLAYER.GetHavePetNum(thePet, true));
        }
        else
        {
            CardInfo theCard = (CardInfo)myGoods;
            str_name = theCard.Name;
            str_have = string.Format(TEXT.LABEL("HaveGoodsNum"), PLAYER.GetGoods(theCard.ID).HaveNum);
        }

        mLabels["Name"].text = str_name;
        UI.UpdateItemIconSprite(mSprites["Icon"], myGoods.AtlasName, myGoods.IconName);
        // Cleared now and filled by PrintDecDelay after PrintDelay seconds.
        mLabels["Detail"].text = string.Empty;
        StartCoroutine(PrintDecDelay());


        // Resets the scroll view to a fixed position with zero clip offset, so each opening starts
        // the description from its top.
        scrollView.localPosition = new Vector2(scrollView.localPosition.x, 87);
        scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);

        mSprites["Coin"].spriteName = myGoods.CurrentCurrenciesType.ToString();
        UI.UpdateItemIconSprite(mSprites["Coin"], "CoinAtlas", myGoods.CurrentCurrenciesType.ToString());
        mLabels["Cost"].text = myGoods.Price.ToString();
        mLabels["BuyCnt"].text = "1";
        // Beige when fullmoney is true, otherwise pale red; OnRefresh applies the same rule when
        // currencies change.
        mLabels["Cost"].color = myGoods.fullmoney ? COLOR.BeigeColor : COLOR.PaleRedColor;
        mLabels["Buy"].text = TEXT.LABEL("ConfirmBuy");

        //卡片限制
        if (myGoods.FamilyLimitLevel != -1)
        {
            if (FamilyManager.Inst.RealTimeFamilyId != -1)
            {
                if (FamilyManager.Inst.RealTimeLevel < myGoods.FamilyLimitLevel)
                    mLabels["Limit"].text = myGoods.LimitInfo;
                else mLabels["Limit"].text = string.Empty;
            }
            else mLabels["Limit"].text = string.Empty;
        }
        else mLabels["Limit"].text = string.Empty;


        mLabels["Text"].text = str_have;
        mSprites["Border"].spriteName = myGoods.BorderName;
        // The count selector is hidden when Max is 1 or less, and OnBuyBtnClick then buys exactly
        // 1.
        buyCntRoot.gameObject.SetActive(myGoods.Max > 1);


        if (Panel_ShopSystem.curShop.ID == (int)SHOP.CARNIVAL)
        {
            mSprites["Cost1"].gameObject.SetActive(true);
            mSprites["Cost"].gameObject.SetActive(false);
            mLabels["LimitTime"].text = string.Empty;
            // With a day or more left, days and hours are shown as static text. With less than a
            // day but time still left, DoTimer counts down; stopping it by name first keeps a
            // second Open from running two timers.
            if (myGoods.RestTime.Days > 0)
            {
                mLabels["LimitTime"].text = string.Format(TEXT.LABEL("PromotionRestTime"), myGoods.RestTime.Days, myGoods.RestTime.Hours);
            }
            else if (myGoods.RestTime.TotalSeconds > 0)
            {
                StopCoroutine("DoTimer");
                StartCoroutine("DoTimer", myGoods.RestTime);
            }
            // A Limit of 0 or less means no tiered pricing, so Cost2 shows plain Price2; otherwise
            // GetNeedCost prices from the number already bought.
            if (myGoods.Limit <= 0)
            {
                mLabels["LimitCnt"].text = "";
                mLabels["Cost2"].text = myGoods.Price2.ToString();
            }
            else
            {
                mLabels["LimitCnt"].text = TEXT.LABEL("PromotionCanBuyNum") + myGoods.LimitCnt;
                mLabels["Cost2"].text = GetNeedCost(myGoods.LimitCnt, myGoods.Limit, myGoods.Ratio, myGoods.Price2).ToString();
            }

            mLabels["Cost1"].text = myGoods.Price1.ToString();
            mLabels["Cost1"].color = COLOR.LightRedColor;
            mLabels["Cost2"].color = COLOR.LightGreenColor;
            
        }
        else
        {
            mSprites["Cost1"].gameObject.SetActive(false);
            mSprites["Cost"].gameObject.SetActive(true);
            mLabels["LimitCnt"].text = "";
            mLabels["LimitTime"].text = "";
        }

        // Removing before adding keeps repeated Opens from subscribing OnRefresh more than once.
        PLAYER.RefreshCurrenciesTask -= OnRefresh;
        PLAYER.RefreshCurrenciesTask += OnRefresh;

        PLAYER.RegisterCoinTask(CurrenciesType.FashionCoin, OnRefreshFashionCoin, this.gameObject.GetInstanceID());
    }

    IEnumerator PrintDecDelay()
    {
        yield return new WaitForSeconds(PrintDelay);
        mLabels["Detail"].text = myGoods.Describe;
    }

    /// <summary>
    /// ratioStr holds entries "count:ratio" separated by '|'. The first entry whose count is above
    /// the number already bought sets the price to basePrice times ratio, truncated. An empty
    /// string returns basePrice. When no entry matches, the result is 0. Malformed entries throw
    /// from the parse calls.
    /// </summary>
    private int GetNeedCost(int restBuyCnt, int maxBuyCnt, string ratioStr, int basePrice)
    {
        int finalPrice = 0;

        if (string.IsNullOrEmpty(ratioStr))
        {
            finalPrice = basePrice;
            return finalPrice;
        }

        string[] ratioArr = ratioStr.Split('|');
        // Example: maxBuyCnt 10 and restBuyCnt 7 give 3 bought. With "2:1|5:1.5" and basePrice
        // 100, 3<2 fails and 3<5 matches, so the price is 150.
        int currBuyCnt = maxBuyCnt - restBuyCnt; //当前已有购买数

        for (int i = 0; i < ratioArr.Length; i++)
        {
            string currStr = ratioArr[i];
            string[] temp = currStr.Split(':');
            int goalBuyCnt = int.Parse(temp[0]);
            float goalRatio = float.Parse(temp[1]);
            if (currBuyCnt < goalBuyCnt)
            {
                finalPrice = (int)(basePrice * goalRatio);
                break;
            }
        }

        return finalPrice;
    }

    //增加CD时间显示
    IEnumerator DoTimer(TimeSpan ts)
    {
        float lastTime = Time.time;
        int hour = ts.TotalSeconds > 0 ? ts.Hours : 0; 
        int minute = ts.TotalSeconds > 0? ts.Minutes :0;
        int second = ts.TotalSeconds > 0 ? ts.Seconds : 0;
        DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
        mLabels["LimitTime"].text = string.Format("{0:HH : mm : ss}", dt);


        // Polled every frame, but a second is taken off only once Time.time has advanced at least
        // 1 since the last tick.
        while (hour > 0 || minute > 0 || second > 0)
        {
            if (Time.time - lastTime >= 1)
            {
                // Borrowing example: 1:00:00 ticks to second -1, which becomes 59 and takes a
                // minute; minute -1 becomes 59 and takes an hour, giving 0:59:59.
                second--;
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if (minute < 0)
                {
                    minute = 59;
                    hour--;
                }
                if (hour < 0)
                {
                    hour = 0;
                }

                lastTime = Time.time;

                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
                mLabels["LimitTime"].text = string.Format("{0:HH : mm : ss}", dt);
            }

            yield return new WaitForEndOfFrame();
        }

        // On expiry the item is removed from the carnival goods list, the shop panel is refreshed
        // and the parent panel is hidden.
        mLabels["LimitTime"].text = string.Empty;
        PLAYER.Shoplist[(int)SHOP.CARNIVAL].Goods.Remove(myGoods);
        UI.GetPanel<Panel_ShopSystem>().OnRefresh();
        parentPanel.SetVisible(false);
    }

    void OnRefreshFashionCoin(int before, int after)
    {
        // Unity's overloaded == reports a destroyed component as null, so a callback arriving
        // after destruction returns here.
        if (this == null)
        {
            return;
        }

        if (gameObject == null || gameObject.activeSelf == false)
        {
            return;
        }

        // Calls OnRefresh by name after 0.1 s instead of at once.
        Invoke("OnRefresh", 0.1f);
    }

    void OnAddBtnClick(GameObject go)
    {
        // Asks the item whether the next count is affordable before raising it. The cost label
        // then shows count times unit price (Price2 in the carnival shop, Price elsewhere); for
        // example, Price 30 at count 3 shows 90.
        if (myGoods.CheckCoin(curBuyCnt + 1))
        {
            curBuyCnt += 1;
            curBuyCnt = Mathf.Clamp(curBuyCnt, 1, myGoods.Max);
            mLabels["BuyCnt"].text = curBuyCnt.ToString();

            if (Panel_ShopSystem.curShop.ID == (int)SHOP.CARNIVAL)
            {
                mLabels["Cost2"].text = string.Empty + (curBuyCnt * myGoods.Price2);
            }
            else
            {
                mLabels["Cost"].text = string.Empty + (curBuyCnt * myGoods.Price);
            }
        }
        else
        {
            // When the next count is not affordable, the message depends on whether the count is
            // below Max: not enough coin while below it, max reached otherwise.
            if (curBuyCnt < myGoods.Max)
                UI.FloatingBox(TEXT.MESSAGE("CoinNotEnough"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            else UI.FloatingBox(TEXT.MESSAGE("ShopBuyCntMax"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    void OnSubBtnClick(GameObject go)
    {
        curBuyCnt -= 1;
        // The clamp keeps the count at 1 or more. No coin check is needed when lowering the count.
        curBuyCnt = Mathf.Clamp(curBuyCnt, 1, myGoods.Max);
        mLabels["BuyCnt"].text = curBuyCnt.ToString();
        if (Panel_ShopSystem.curShop.ID == (int)SHOP.CARNIVAL)
        {
            mLabels["Cost2"].text = string.Empty + (curBuyCnt * myGoods.Price2);
        }
        else
        {
            mLabels["Cost"].text = string.Empty + (curBuyCnt * myGoods.Price);
        }
    }

    void OnMaxBtnClick(GameObject go)
    {
        curBuyCnt = myGoods.GetBuyMax();
        // The clamp raises a GetBuyMax result of 0 to 1 and caps larger results at Max.
        curBuyCnt = Mathf.Clamp(curBuyCnt, 1, myGoods.Max);
        mLabels["BuyCnt"].text = curBuyCnt.ToString();

        if (Panel_ShopSystem.curShop.ID == (int)SHOP.CARNIVAL)
        {
            mLabels["Cost2"].text = string.Empty + (curBuyCnt * myGoods.Price2);
        }
        else
        {
            mLabels["Cost"].text = string.Empty + (curBuyCnt * myGoods.Price);
        }
    }

    void OnBuyBtnClick(GameObject go)
    {
        if (mLabels["Limit"].text != string.Empty)
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("BuyFamilyLimit"), myGoods.FamilyLimitLevel), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        // The quantity is parsed back from the BuyCnt label text. A failed volume check only sets
        // isPackFull, and the purchase still goes ahead.
        int buyCnt = buyCntRoot.gameObject.activeSelf ? int.Parse(mLabels["BuyCnt"].text) : 1;
        if (!PLAYER.CheckPackageVolume(buyCnt))
        {
            isPackFull = true;
        }
        myGoods.Buy(buyCnt, OnBuySuccess);
    }

    void OnCloseBtnClick(GameObject go)
    {
        // Stops currency refreshes for this panel and resets the count and cost before the parent
        // closes.
        PLAYER.RefreshCurrenciesTask -= OnRefresh;

        mLabels["BuyCnt"].text = "1";
        mLabels["Cost"].text = string.Empty;
        curBuyCnt = 1;
        parentPanel.Close();
    }

    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            Panel_BuyCoin BuyCoinPanel = UI.GetPanel<Panel_BuyCoin>();
            BuyCoinPanel.Init();
            BuyCoinPanel.SetVisible(true);
        }
    }

    /// <summary>
    /// Reapplies the affordability colour and asks the parent to refresh the shop list.
    /// </summary>
    void OnRefresh()
    {
        mLabels["Cost"].color = myGoods.fullmoney ? COLOR.BeigeColor : COLOR.PaleRedColor;
        parentPanel.RefreshShop();
    }

    void OnBuySuccess(ZC.PKS_CC_CARD_BUY msg)
    {
        if (msg.result == ZC.PKS_CC_CARD_BUY.RESULT.SUCCESS)
        {
            // Carnival purchases take curBuyCnt off the shop's own copy of the item's remaining
            // limit, which the next Open reads.
            if (Panel_ShopSystem.curShop.ID == (int)SHOP.CARNIVAL)
            {
                IGoods item = Panel_ShopSystem.curShop.GetGoods(myGoods.TypeId);
                item.LimitCnt -= curBuyCnt;
            }

            if (UI.IsPanelVisible<Panel_ShopSystem>())
            {
                Panel_ShopSystem DailyShopPanel = UI.GetPanel<Panel_ShopSystem>();
                DailyShopPanel.OnRefresh();
            }


            StartCoroutine(DoBuySuccess(msg));
        }
        else if (msg.result == ZC.PKS_CC_CARD_BUY.RESULT.FAILED_NOTENOUGH_GOLD)
        {
            // Normal and carnival shops: a diamond shortfall offers payment. Any other currency is
            // looked up as Card data by its type id, and its item name is shown; if nothing is
            // found, no message appears.
            if (Panel_ShopSystem.curShop.ID == (int)SHOP.NORMAL || Panel_ShopSystem.curShop.ID == (int)SHOP.CARNIVAL)
            {
                if (myGoods.CurrentCurrenciesType == (int)CurrenciesType.Diamond)
                {
                    UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
                }
                else
                {
                    var cardInfo = DataProperty.DataListManager.inst.GetData("Card", myGoods.CurrentCurrenciesType);
                    if (cardInfo != null)
                    {
                        UI.FloatingBox(string.Format(TEXT.MESSAGE("CombineNoCnt"), cardInfo.GetString("ItemName")), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                    }
                }
            }
            else if (Panel_ShopSystem.curShop.ID == (int)SHOP.SHENGJITUZHI)
            {
                // Stored in ask2 for MessageBoxCallback. args[0] fills the count text, and args[1]
                // and args[2] are passed as need and have.
                ask2 = Exchanger.Exchange(CurrenciesType.FashionCoin);

                string c = TEXT.LABEL("buy") + TEXT.LABEL("FashionCoin") +
                   string.Format(TEXT.LABEL("ShopBuyCnt"), ask2.args[0]);

                string a = TEXT.LABEL("ShopConvert") + TEXT.LABEL("FashionCoin");
                int need = (int)ask2.args[1];
                int have = (int)ask2.args[2];


                Panel_BuyCoin panelTrade = UI.GetPanel<Panel_BuyCoin>();			//单一购买单一兑换
                panelTrade.OpenBoxInfo(c, a, "diamond", "fashion", need, have,true, MessageBoxCallback);
                // Raised two levels above the parent so it draws over this popup.
                panelTrade.SetDepth(parentPanel.GetComponent<UIPanel>().depth + 2);
            }
            else
            {
                Panel_GetMaterialNew panel_getMaterial = UI.GetPanel<Panel_GetMaterialNew>();
                // The material panel returns to the lover shop for the two lover shops and to the
                // shop system otherwise; this popup then closes.
                if (Panel_ShopSystem.curShop.ID == (int)SHOP.LOVER || Panel_ShopSystem.curShop.ID == (int)SHOP.LOVERAVATAR)
                {
                    panel_getMaterial.prevPanel = UI.GetPanel<Panel_LoverShop>();
                }
                else
                {
                    panel_getMaterial.prevPanel = UI.GetPanel<Panel_ShopSystem>();
                }
                panel_getMaterial.Init(Panel_ShopSystem.curShop.CoinDropInfo);
                panel_getMaterial.SetVisible(true);

                OnCloseBtnClick(null);
            }
        }
        else if (msg.result == ZC.PKS_CC_CARD_BUY.RESULT.FAILED_NOTFOUND_CARD)
        {
            UI.MessageBox(TEXT.LABEL("GoodsNotExist"));
        }
        else if (msg.result == ZC.PKS_CC_CARD_BUY.RESULT.FAILED_BUY_FULL)
        {
            UI.FloatingBox(TEXT.MESSAGE("CardBuyFull"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            // Only this detail object is hidden; the parent panel is not closed.
            gameObject.SetActive(false);
        }
        else if (msg.result == ZC.PKS_CC_CARD_BUY.RESULT.FAILED_TIME_OUT)
        {
            UI.FloatingBox(TEXT.MESSAGE("ItemBuyTimeOut"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Filled only in the not-enough-gold branch for SHENGJITUZHI, so MessageBoxCallback relies on
    /// that branch having run first.
    /// </summary>
    Ask<ZC.PKS_ZC_EXCHANGERESULTLIST> ask2;
    void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // If CanBeTrue, the stored exchange runs with OnBuyFashionSuccess as its result
            // handler; otherwise the player is offered payment. A "no" answer does nothing.
            if (ask2.CanBeTrue)
            {
                ask2.callback.Invoke(isYes, OnBuyFashionSuccess);
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }
    }

    //钻石兑换施工图
    void OnBuyFashionSuccess(ZC.PKS_ZC_EXCHANGERESULTLIST msg)
    {
        // The success box appears only when the exchange returned at least one value.
        if (msg.values.Count > 0)
        {
            UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
        }
    }

    //购买成功
    IEnumerator DoBuySuccess(ZC.PKS_CC_CARD_BUY msg)
    {
        // The flag is cleared here, so the short delay applies only to the purchase that set it.
        if (isPackFull)
        {
            isPackFull = false;
            yield return new WaitForSeconds(0.1f);
        }
        // Drawn three levels above the parent. The count and cost are then reset, and the parent
        // closes.
        UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, parentPanel.GetComponent<UIPanel>().depth + 3, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);

        mLabels["BuyCnt"].text = "1";
        mLabels["Cost"].text = string.Empty;
        curBuyCnt = 1;
        parentPanel.Close();
    }
}
