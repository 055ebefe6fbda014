/*
 * Client-side model of one configured shop. The constructor reads the shop's data row, which sets
 * its currency, refresh hours, refresh prices, salesclerk and today's refresh count. Open and
 * Refresh send requests to the server, and the two ResRefresh handlers rebuild the Goods list from
 * the reply through InitGoods. A static list of "id-endTime" keys, shared by all shops, tracks
 * time-limited gifts. The shop with ID 15 merges these gifts into its goods, and the static gift
 * methods show and remove them through PLAYER.Shoplist[15].
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;
using DataProperty;
using Share;
using Util;
using Message.Server.Game.Protocol.CZ;

public class Shop : IShop
{
    private Data shopData;
    private IDropInfoNew coinDropInfo;
    /// <summary>
    /// Maps a refresh count to the price of the next refresh. maxPrice is the highest configured
    /// price and is charged for any count not in this map.
    /// </summary>
    private Dictionary<int, int> refreshPrice = new Dictionary<int, int>();
    private int maxPrice = 0;
    /// <summary>
    /// Built from the character uid and the shop ID, so each character and shop keeps its own
    /// stored refresh count.
    /// </summary>
    public string RefreshCountKey = string.Empty;
    /// <summary>
    /// How many refreshes have been done today. It stays 0 unless today's count was stored or the
    /// server reported one.
    /// </summary>
    public int refreshcount;
    private int refreshType;
    private int time1;
    private int time2;
    private int time3;
    private ISalesclerk salesclerk;
    private List<IGoods> goods = new List<IGoods>();
    private string name;
    private int currentCurrenciesType = 1;
    /// <summary>
    /// Stored by Open or Refresh and run only when the open-shop reply arrives.
    /// </summary>
    private Action Callback;

    public Shop(Data sh)
    {
        shopData = sh;
        name = shopData.Name;
        currentCurrenciesType = shopData.GetInt("CurrentCurrenciesType");

        // Must be set before InitRefreshCount reads PlayerPrefs with this key.
        RefreshCountKey = "ShopRefreshCount" + PLAYER.CurrentActorInfo.uid + ID;

        Data dcurrencies = null;
        // Currency types above 53 are looked up in the Card table. CurrentCoinCount uses the same
        // split to read the player's balance.
        if (currentCurrenciesType > 53)
        {
            dcurrencies = DataListManager.inst.GetData("Card", currentCurrenciesType);
        }
        else
        {
            dcurrencies = DataListManager.inst.GetData("Currencies", currentCurrenciesType);
        }

        coinDropInfo = new DropInfoNew(dcurrencies);

        // Order matters. Salesclerk reads this shop's ID, and InitTime sets refreshType, which
        // InitGoods later uses for IsBuy.
        InitSalesclerk();
        InitTime();
        InitRefresh();
        InitRefreshCount();
    }

    public IDropInfoNew CoinDropInfo
    {
        get { return coinDropInfo; }
    }

    public Data ShopData
    {
        get { return shopData; }
    }

    /// <summary>
    /// Builds one goods entry and appends it to Goods. A non-empty endTime means a time-limited
    /// gift from Shop_TriggerGift. Otherwise the row comes from this shop's own table. isbuy is the
    /// count the server reports as bought.
    /// </summary>
    public void InitGoods(int id, int isbuy, string endTime = "")
    {
        Data dgoods;
        if (string.IsNullOrEmpty(endTime))
        {
            dgoods = DataListManager.inst.GetData("Shop_" + name, id);
        }
        else
        {
            dgoods = DataListManager.inst.GetData("Shop_TriggerGift", id);
        }

        int typeid;
        if (string.IsNullOrEmpty(endTime))
        {
            typeid = dgoods.GetInt("ItemsID");
        }
        else
        {
            typeid = dgoods.GetInt("TruggerId");
        }

        IGoods goods = null;
        // Type ids above 40000000 become pets. Gift pets are offset by 100, the same offset
        // OpenTimeLimitGift uses.
        if (typeid > 40000000)
        {
            if (string.IsNullOrEmpty(endTime))
            {
                goods = new PetInfoNew(typeid, 1, 1);
            }
            else
            {
                goods = new PetInfoNew(typeid + 100, 1, 1);
            }
        }
        else
        {
            goods = new CardInfo(0, dgoods.GetInt("ItemsID"));
        }

        /// !!! limit goods 
        if (!string.IsNullOrEmpty(endTime))
        {
            goods.EndTime = DateTime.Parse(endTime);
            goods.RestTime = DateTime.Parse(endTime) - Singleton<RefreshTimer>.inst.GetSyncTime();
            // Goods whose end time has already passed are dropped before they reach Goods.
            if (goods.RestTime.TotalSeconds < 0f)
            {
                return;
            }
        }
        else if (name == "Promotion")
        {
            Data data = DataListManager.inst.GetData("Shop_" + name, id);

            string startTime = data.GetString("StartTime");
            string eTime = data.GetString("EndTime");

            // A Promotion row is time-limited only when its StartTime is filled. Its expiry still
            // comes from the EndTime column.
            if (!string.IsNullOrEmpty(startTime))
            {
                goods.EndTime = DateTime.Parse(eTime);
                goods.RestTime = DateTime.Parse(eTime) - Singleton<RefreshTimer>.inst.GetSyncTime();

                if (goods.RestTime.TotalSeconds < 0f)
                {
                    return;
                }
            }
        }

        goods.InitGoods(this, dgoods);

        // Only shops with refresh type 2 mark an item as bought. Every other shop leaves IsBuy
        // false whatever the server sent.
        if (refreshType == 2 && isbuy > 0)
        {
            goods.IsBuy = true;
        }
        else
        {
            goods.IsBuy = false;
        }

        if (goods.Limit > 0)
        {
            // Remaining purchases. For example, Limit 5 with isbuy 2 leaves LimitCnt 3.
            goods.LimitCnt = goods.Limit - isbuy;
        }

        Goods.Add(goods);
    }

    /// <summary>
    /// Entries have the form "id-endTime". The list is static, so every shop instance shares it.
    /// </summary>
    public static List<string> timeLimitGoods = new List<string>();

    /// <summary>
    /// 零点刷新时物品数量归零
    /// </summary>
    /// <param name="_goods">IGoods</param>
    public void ReLoad4Zero(IGoods _goods)
    {
        // Takes the first row of this shop's table whose ItemsID equals the goods type. A new
        // CardInfo is built from that row, keeps the old IsBuy and takes the old entry's place, so
        // list order is kept. _goods must already be in Goods.
        DataList tdlist = DataListManager.inst.GetDataList("Shop_" + name);
        Data data = null;
        for (int idx = 0; idx < tdlist.Count; ++idx)
        {
            Data tdata = tdlist.GetByIndex(idx);
            if (tdata.GetInt("ItemsID") == _goods.TypeId)
            {
                data = tdata;
                break;
            }
        }

        IGoods goods = new CardInfo(0, _goods.TypeId);
        goods.IsBuy = _goods.IsBuy;
        goods.InitGoods(this, data);

        Goods[Goods.IndexOf(_goods)] = goods;
    }

    public void Reset()
    {
        // Only shop 15 resets its goods, and only items with Max above 0.
        if (ID == 15)
        {
            for (int i = 0; i < goods.Count; i++)
            {

                if (goods[i].Max > 0)
                {
                    goods[i].Reset();
                }            
            }
        }
    }

    private void InitSalesclerk()
    {
        salesclerk = new Salesclerk(this);
    }

    private void InitTime()
    {
        // RefreshTime holds three colon-separated hours. For example, "9:12:21" gives time1 9,
        // time2 12 and time3 21. Empty parts are removed, and at least three parts are required.
        string[] reftime = shopData.GetString("RefreshTime").Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        time1 = reftime[0].ToInt();
        time2 = reftime[1].ToInt();
        time3 = reftime[2].ToInt();

        refreshType = shopData.GetInt("ShopRefeshType");
    }

    private void InitRefresh()
    {
        // For example, pairs (0,10), (1,20) and (2,50) map counts 0 to 2 to those prices and set
        // maxPrice to 50. GetPrice then returns 50 for a count of 3 or more.
        List<KeyValuePair<int, int>> list = Parse.ParseInt_Int(shopData.GetString("RefreshPrice"));
        foreach (KeyValuePair<int, int> p in list)
        {
            refreshPrice[p.Key] = p.Value;
            maxPrice = p.Value > maxPrice ? p.Value : maxPrice;
        }
    }

    private void InitRefreshCount()
    {
        // The stored value is "dayOfYear:count". A count saved on another day of the year is
        // ignored, leaving refreshcount at 0.
        string[] rf = PlayerPrefs.GetString(RefreshCountKey, string.Empty).Split(':');
        
        if (rf[0] == string.Empty || rf[0].ToInt() != DateTime.Today.DayOfYear)
        {
            return;
        }

        refreshcount = rf[1].ToInt();
    }

    private int GetPrice()
    {
        // Refreshes the timer for the shop first, then charges by the current count.
        CheckUpdate(ID);

        if (refreshPrice.ContainsKey(refreshcount))
        {
            return refreshPrice[refreshcount];
        }

        return maxPrice;
    }

    private void CheckUpdate(int index)
    {
        // Only shop IDs 7 to 10 have a refresh timer. Other IDs do nothing here.
        if (index == 7)
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_CAMPSHOP);
        }
        else if (index == 8)
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_WONDERLANDSHOP);
        }
        else if (index == 9)
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_CHALLENGESHOP);
        }
        else if (index == 10)
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_FASHIONSHOP);
        }
    }

    public int RefreshType
    {
        get { return refreshType; }
    }

    public int Time1
    {
        get { return time1; }
        set { time1 = value; }
    }

    public int Time2
    {
        get { return time2; }
        set { time2 = value; }
    }

    public int Time3
    {
        get { return time3; }
        set { time3 = value; }
    }

    public ISalesclerk Salesclerk
    {
        get { return salesclerk; }
    }

    public List<IGoods> Goods
    {
        get { return goods; }
    }

    public string Name
    {
        get { return name; }
    }

    public string NextRefreshTime
    {
        get
        {
            // Returns the first refresh hour still ahead. For example, at 13:00 with hours 9, 12
            // and 21 it formats the "Night" label with 21. After the last hour it shows Time1 as
            // tomorrow.
            if (DateTime.Now.Hour < Time1)
            {
                return string.Format(TEXT.LABEL("Today"), Time1);
            }
            else if (DateTime.Now.Hour < Time2)
            {
                return string.Format(TEXT.LABEL("Afternoon"), Time2);
            }
            else if (DateTime.Now.Hour < Time3)
            {
                return string.Format(TEXT.LABEL("Night"), Time3);
            }
            else
            {
                return string.Format(TEXT.LABEL("Tomorrow"), Time1);
            }
        }
    }

    public int CurrentCoinCount
    {
        get 
        {
            if (CurrentCurrenciesType > 53)
            {
                CardInfo card = PLAYER.GetCardByID(CurrentCurrenciesType);
                // A missing card counts as a balance of 0.
                return card == null ? 0 : card.CurrentCount;
            }

            return PLAYER.Currrencise[CurrentCurrenciesType];
        }
    }

    public int CurrentCurrenciesType
    {
        get { return currentCurrenciesType; }
    }

    public string RefreshKey
    {
        get { return "ShopRefreh" + ID; }
    }

    /// <summary>
    /// Builds a confirmation request. Its callback is the Refresh(bool, Action) overload, and its
    /// args are the price of the next refresh followed by the current count.
    /// </summary>
    public Ask Refresh()
    {
        Ask ask = new Ask();
        ask.callback = Refresh;
        ask.args.Add(GetPrice());
        ask.args.Add(refreshcount);
        ask.CanBeTrue = true;

        return ask;
    }

    public void Refresh(bool yesorno, Action callback)
    {
        // Declining does nothing. Accepting stores the callback and asks the server to refresh.
        if (yesorno)
        {
            Callback = callback;
            NET.GAME_REQ.RefreshShop(ID);
        }
    }

    public void ResRefresh(PKS_ZC_GET_SHOP pks)
    {
        // Time-limited gifts are added first, so they come before the server's items in shop 15.
        // item_list and isbuy are paired by index. This reply neither updates refreshcount nor
        // runs Callback.
        Goods.Clear();
        if (ID == 15)
        {
            for (int i = 0; i < timeLimitGoods.Count; i++)
            {
                string[] goods = timeLimitGoods[i].Split('-');
                // Each key is split at '-' into a gift id and its end time. The bought count is
                // always passed as 0.
                InitGoods(goods[0].ToInt(), 0, goods[1]);            
            }
        }
        for (int i = 0; i < pks.item_list.Count; i++)
        {
            InitGoods(pks.item_list[i], pks.isbuy[i]);
        }
    }

    public void ResRefresh(PKS_ZC_OPEN_SHOP pks)
    {
        Goods.Clear();
        if (ID == 15)
        {
            for (int i = 0; i < timeLimitGoods.Count; i++)
            {
                string[] goods = timeLimitGoods[i].Split('-');
                InitGoods(goods[0].ToInt(), 0, goods[1]);
            }
            // Flags the shop red-dot event so its indicator is re-evaluated.
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Shop].Changed = true;
        }
        for (int i = 0; i < pks.item_list.Count; i++)
        {
            InitGoods(pks.item_list[i], pks.isbuy[i]);
        }

        // Takes the server's count and stores it with today's day of year, which InitRefreshCount
        // reads back on the next construction.
        refreshcount = pks.RefreshCount;
        PlayerPrefs.SetString(RefreshCountKey, DateTime.Today.DayOfYear + ":" + refreshcount);

        if (Callback != null)
        {
            Callback();
        }
    }

    //init timeLimitGoods At login
    public static void InitTimeLimitGift(string str)
    {
        // Splits the login string at '|' and appends every non-empty key. The list is neither
        // cleared nor de-duplicated here.
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        else
        {
            string[] tarray = str.Split('|');
            foreach (string tpair in tarray)
            {
                if (string.IsNullOrEmpty(tpair)) continue;
                timeLimitGoods.Add(tpair);
            }
        }
    }
    //use to add one item at runtime.
    public static void OpenTimeLimitGift(int id, string endTime)
    {
        string time_limit = id + "-" + endTime;
        // The key is added only once, so the same gift opened twice keeps one entry.
        if (!timeLimitGoods.Contains(time_limit))
        {
            timeLimitGoods.Add(time_limit);
        }

        Data data = DataListManager.inst.GetData("Shop_TriggerGift", id);

        // The goods object built below is used only for the popup. It is not added to shop 15's
        // Goods, which picks the gift up from timeLimitGoods on its next open or refresh.
        if (data.GetInt("TruggerType") == 1)
        {
            IGoods goods = new CardInfo(0, data.GetInt("TruggerId"));
            goods.InitGoods(PLAYER.Shoplist[15], data);
            goods.EndTime = DateTime.Parse(endTime);
            goods.RestTime = goods.EndTime - Singleton<RefreshTimer>.inst.GetSyncTime();

            if (data.GetString("IsPop") == "TRUE")
            {
                Panel_GiftPack panel = UI.GetPanel<Panel_GiftPack>();

                panel.Init(goods);

                panel.SetVisible(true);
            }
        }
        else if (data.GetInt("TruggerType") == 4 || data.GetInt("TruggerType") == 5)
        {
            IGoods goods = new CardInfo(0, data.GetInt("ItemsID"));
            goods.InitGoods(PLAYER.Shoplist[15], data);
            goods.EndTime = DateTime.Parse(endTime);
            goods.RestTime = goods.EndTime - Singleton<RefreshTimer>.inst.GetSyncTime();

            if (data.GetString("IsPop") == "TRUE")
            {
                Panel_GiftPack panel = UI.GetPanel<Panel_GiftPack>();

                panel.Init(goods);

                panel.SetVisible(true);
            }
            else
            {
                if (goods.TypeId == 28)
                {
                    Panel_Popup pane1 = UI.GetPanel<Panel_Popup>();

                    pane1.Init("4");

                    pane1.SetVisible(true);
                }
            }
        }
        else
        {
            // Any other trigger type is treated as a pet, with the same +100 offset InitGoods
            // applies.
            IGoods goods = new PetInfoNew(data.GetInt("TruggerId") + 100, 1, 1);
            goods.InitGoods(PLAYER.Shoplist[15], data);
            goods.EndTime = DateTime.Parse(endTime);
            goods.RestTime = goods.EndTime - Singleton<RefreshTimer>.inst.GetSyncTime();

            if (data.GetString("IsPop") == "TRUE")
            {
                Panel_GiftPackPet panel = UI.GetPanel<Panel_GiftPackPet>();

                panel.Init(goods);

                panel.SetVisible(true);
            }
        }
    }

    public static void OnBuyGiftShop(PKS_ZC_BUY_GIFT_SHOP msg)
    {
        if (msg.Result == PKS_ZC_BUY_GIFT_SHOP.RESULT.OK)
        {
            string trigger_key = string.Empty;
            // Finds the first key whose id part equals the bought gift id.
            foreach (string s in timeLimitGoods)
            {
                string[] split = s.Split('-');
                if (split[0] == msg.Id.ToString())
                {
                    trigger_key = s;
                    break;
                }
            }

            IGoods goods = PLAYER.Shoplist[15].GetGoods(msg.Id);
            Data data = DataListManager.inst.GetData("Shop_TriggerGift", msg.Id);

            // When purchases remain, one is used up. The gift is then removed from the shared list
            // and from shop 15's goods whenever its key was found, whatever count is left.
            if (goods != null && goods.LimitCnt > 0)
            {
                --goods.LimitCnt;
                if (!string.IsNullOrEmpty(trigger_key))
                {
                    // when you buy item. remove it
                    timeLimitGoods.Remove(trigger_key);

                    if (PLAYER.Shoplist[15].Goods.Contains(goods))
                    {
                        PLAYER.Shoplist[15].Goods.Remove(goods);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(trigger_key) && data.GetString("IsPop") == "TRUE")
            {
                timeLimitGoods.Remove(trigger_key);

                if (PLAYER.Shoplist[15].Goods.Contains(goods))
                {
                    PLAYER.Shoplist[15].Goods.Remove(goods);
                }
            }

            UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
            // Redraws the shop panel only when it is on screen.
            if (UI.IsPanelVisible<Panel_ShopSystem>())
            {
                Panel_ShopSystem panel = UI.GetPanel<Panel_ShopSystem>();
                panel.OnRefresh();
            }

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Shop].Changed = true;
        }
        else if (msg.Result == PKS_ZC_BUY_GIFT_SHOP.RESULT.FAIL_NO_DIAMOND)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), UI.PayBoxCallBack);
        }
        else if (msg.Result == PKS_ZC_BUY_GIFT_SHOP.RESULT.FAIL_NUMBER_MAX)
        {
            // Both count-limit failures show the same message.
            UI.FloatingBox(TEXT.MESSAGE("BuyCntNotEnough"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
        else if (msg.Result == PKS_ZC_BUY_GIFT_SHOP.RESULT.FAIL_REST_COUNT_MAX)
        {
            UI.FloatingBox(TEXT.MESSAGE("BuyCntNotEnough"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    /// <summary>
    /// Returns the first goods whose TypeId matches, or null when none matches. FindGoods does the
    /// same through List.Find.
    /// </summary>
    public IGoods GetGoods(int id)
    {
        foreach (IGoods tar in goods)
        {
            if (tar.TypeId == id)
            {
                return tar;
            }
        }

        return null;
    }

    public int ID
    {
        get { return shopData.ID; }
    }

    /// <summary>
    /// The callback runs when the open-shop reply reaches ResRefresh.
    /// </summary>
    public void Open(Action callback)
    {
        Callback = callback;
        NET.GAME_REQ.OpenShop(ID);
    }

    public IGoods FindGoods(int typeid)
    {
        return Goods.Find(delegate(IGoods tar) {
            return tar.TypeId == typeid;
        });
    }

    public static string GetRefreshName(int id)
    {
        // Only shops 7, 8 and 9 have a refresh-limit key. Any other id returns an empty string.
        switch (id)
        {
            case 7:
                return "CampShopRefreshMaxCount";
            case 8:
                return "WonderlandShopRefreshMaxCount";
            case 9:
                return "ArenaShopRefreshMaxCount";
            default:
                return string.Empty;
        }
    }
}
