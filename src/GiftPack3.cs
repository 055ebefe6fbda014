/*
 * Tracks a time-limited fund where each entry can be bought repeatedly and claimed up to its Num
 * limit. Refresh picks the config window that contains the synced clock. When a newer window ID
 * appears, Refresh rebuilds four parallel lists from the SantoFundExt rows tagged with it: the
 * rows, their states, purchase counts and claim counts. Update derives states from the server's
 * purchase counts and claim string, and Pay refuses to buy while an entry is not in state 0.
 * GetReward and OnGetReward claim one entry and re-derive its state by the same rules, and
 * GetEvent and GetPopEvent summarise the states into two flags.
 */
using System.Collections.Generic;
using DataProperty;
using static NET;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;
using System;

public class GiftPack3 : GiftPack
{
    DateTime startTime;
    DateTime endTime;

    Data mData;
    public List<Data> giftList;
    public List<int> stateList;
    public List<int> payNumList;
    public List<int> getNumList;
    int curIndex;

    bool mEvent = false;
    bool mPopEvent = false;

    /// <summary>
    /// ID of the window the lists were built for; a higher active ID triggers a rebuild, which also
    /// clears all counts.
    /// </summary>
    int lastTimeID = 0;
    /// <summary>
    /// stateList 礼包是否购买及是否领取的状态
    /// 0:可购买 1:可领取 2:已购买
    /// payNum购买次数   getNum领取次数
    /// </summary>
    public GiftPack3(Data data, List<int> rechargeList, string str)
    {
        giftList = new List<Data>();
        stateList = new List<int>();
        payNumList = new List<int>();
        getNumList = new List<int>();
        mData = data;

        Refresh();
        Update(rechargeList, str);
    }

    public int ID
    {
        get { return mData.ID; }
    }
    public int GiftId
    {
        get { return mData.GetInt("giftId"); }
    }
    public string Name
    {
        get { return mData.Name; }
    }
    public bool IsOpen
    {
        get
        {
            Refresh();
            DateTime dt = RefreshTimer.inst.GetSyncTime();
            if (dt >= startTime && dt < endTime)
                return true;
            return false;
        }
    }
    public string StartTime
    {
        get { return startTime.ToString("yyyy-MM-dd HH:mm:ss"); }
    }
    public string EndTime
    {
        get { return endTime.ToString("yyyy-MM-dd HH:mm:ss"); }
    }
    public bool Event
    {
        get { return mEvent; }
    }
    public bool PopEvent
    {
        get { return mPopEvent; }
    }

    public void Refresh()
    {
        DateTime dt = RefreshTimer.inst.GetSyncTime();

        DataList list = DataListManager.inst.GetDataList(mData.GetString("time"));
        int timeID = -1;
        // When several windows contain now, the last match in enumeration order sets timeID and
        // the bounds.
        foreach (Data d in list.AllData.Values)
        {
            DateTime s = DateTime.Parse(d.GetString("StartDate"));
            DateTime e = DateTime.Parse(d.GetString("EndDate"));
            if (dt >= s && dt <= e)
            {
                timeID = d.ID;
                startTime = DateTime.Parse(d.GetString("StartDate"));
                endTime = DateTime.Parse(d.GetString("EndDate"));
            }
        }
        if (timeID == -1)
            return;

        if (lastTimeID < timeID)
        {
            lastTimeID = timeID;
            giftList.Clear();
            stateList.Clear();
            payNumList.Clear();
            getNumList.Clear();
            list = DataListManager.inst.GetDataList("SantoFundExt");
            foreach (Data d in list.AllData.Values)
            {
                if (d.GetInt("time") == timeID)
                {
                    giftList.Add(d);
                    stateList.Add(0);
                    payNumList.Add(0);
                    getNumList.Add(0);
                }
            } 
        }

        if (UI.IsPanelVisible<Panel_WelfareActivity>())
        {
            Panel_WelfareActivity p = UI.GetPanel<Panel_WelfareActivity>();
            p.Invalidate();
        }
    }

    public void Pay(Data data)
    {
        int id = data.GetInt("Type");
        int money = data.GetInt("Money");
        string productId = data.GetString("ProductId");
        GiftPackManager.curGiftPack = this;
        int idx = id;
        // Maps a row to its list position, assuming row IDs run consecutively and every window has
        // giftList.Count rows; with 3 rows per window, ID 5 in window 2 gives 5 - 1 - 3 = 1.
        curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
        // States 1 and 2 both block buying, so an entry must be claimed back to state 0 before
        // another purchase.
        if (stateList[curIndex] > 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("NoTimeToday"), 100, new UnityEngine.Color(), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        VIPManager.Inst.PayForProduct(idx.ToString(), productId, money, PLAYER.PayServerID.ToString(), PLAYER.Currrencise[CurrenciesType.Diamond], 
                                        string.Empty, 0, 0, 1, "Diamond", 10);
    }

    /// <summary>
    /// rechargeList is indexed by list position and must have at least giftList.Count entries; str
    /// holds '|'-separated 'Type:claimed' pairs, matched to rows by Type.
    /// </summary>
    public void Update(List<int> rechargeList, string str)
    {
        string[] sItems = str.Split('|');
        for (int i = 0; i < giftList.Count; i++)
        {
            // Entries with no purchases keep their previous state; bought entries start at 1 and
            // are then refined by their claim count.
            if (rechargeList[i] > 0)
            {
                stateList[i] = 1;
                foreach (var item in sItems)
                {
                    string[] value = item.Split(':');
                    if (ZALVEROUtil.ToInt(value[0]) == giftList[i].GetInt("Type"))
                    {
                        // The checks run in order, so reaching Num wins even when Num also equals
                        // the purchase count. With Num 3 and 2 bought, 1 claimed gives 1, 2
                        // claimed gives 0 (may buy again), and 3 claimed gives 2.
                        if (ZALVEROUtil.ToInt(value[1]) == giftList[i].GetInt("Num"))
                        {
                            stateList[i] = 2;
                        }
                        else if (ZALVEROUtil.ToInt(value[1]) == rechargeList[i])
                        {
                            stateList[i] = 0;
                        }
                        else if (ZALVEROUtil.ToInt(value[1]) < rechargeList[i])
                        {
                            stateList[i] = 1;
                        }
                        getNumList[i] = ZALVEROUtil.ToInt(value[1]);
                        break;
                    }
                }
                payNumList[i] = rechargeList[i];
            }
        }
        GetEvent();
        GetPopEvent();
    }

    /// <summary>
    /// Refresh runs first, so a new window's rows exist before every count and state is zeroed.
    /// </summary>
    public void ResetState()
    {
        Refresh();
        for (int i = 0; i < stateList.Count; i++)
        {
            stateList[i] = 0;
        }
        for (int i = 0; i < payNumList.Count; i++)
        {
            payNumList[i] = 0;
        }
        for (int i = 0; i < getNumList.Count; i++)
        {
            getNumList[i] = 0;
        }
        GetEvent();
        if (UI.IsPanelVisible<Panel_WelfareActivity>())
        {
            Panel_WelfareActivity p = UI.GetPanel<Panel_WelfareActivity>();
            p.Invalidate();
        }
    }

    public void GetReward(Data data)
    {
        GiftPackManager.curGiftPack = this;
        // Uses the same position formula as Pay; the request sends the row's Type.
        curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
        GAME_REQ.Request_SantoFund(data.GetInt("Type"));
    }

    public void OnGetReward(PKS_ZC_GET_SANTO_FUND msg)
    {
        // Each reply counts one claim, and the state is then re-derived by the same ordered rules
        // as in Update.
        getNumList[curIndex]++;
        if (getNumList[curIndex] == giftList[curIndex].GetInt("Num"))
        {
            stateList[curIndex] = 2;
        }
        else if (getNumList[curIndex] == payNumList[curIndex])
        {
            stateList[curIndex] = 0;
        }
        else if (getNumList[curIndex] < payNumList[curIndex])
        {
            stateList[curIndex] = 1;
        }
        Panel_WelfareActivity p = UI.GetPanel<Panel_WelfareActivity>();
        p.Invalidate();
        GetEvent();
        UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
    }

    /// <summary>
    /// True while any entry has not reached state 2; an empty list gives false.
    /// </summary>
    void GetEvent()
    {
        mEvent = false;
        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i] != 2)
            {
                mEvent = true;
                break;
            }
        }

        RedEventManager.inst.EventDic[RedEventManager.EventType.Gift3].Changed = true;
    }

    /// <summary>
    /// True only while no entry has reached state 2, and an empty list gives true; Update
    /// recomputes it, but ResetState does not.
    /// </summary>
    void GetPopEvent()
    {
        mPopEvent = true;
        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i] == 2)
            {
                mPopEvent = false;
                break;
            }
        }
    }
}
