/*
 * Tracks a time-limited accumulated-recharge offer: each AccumulateRechargeExt row in the active
 * window is a Money threshold whose reward can be claimed once the total paid reaches it. Refresh
 * selects the window that contains the synced clock. When a higher window ID appears, Refresh
 * rebuilds giftList and a parallel stateList (0 locked, 1 claimable, 2 claimed). Update derives
 * the states from the paid total and the server's claimed list. GetReward claims one tier, while
 * GetAll chains requests through OnGetReward until no tier is claimable, and GetEvent recomputes
 * the red-dot flag after each change.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using static NET;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;

public class GiftPack4 : GiftPack
{
    /// <summary>
    /// Total paid in the current window, as last passed in by the constructor or Update.
    /// </summary>
    int alreadyPay;

    Data mData;
    DateTime startTime;
    DateTime endTime;
    public List<Data> giftList;
    public List<int> stateList;
    public int curIndex;
    bool mEvent = false;
    public TimeSpan restTime;

    int lastTimeID = 0;
    public GiftPack4(Data data, int alreadyPay, string str)
    {
        giftList = new List<Data>();
        stateList = new List<int>();
        mData = data;
        this.alreadyPay = alreadyPay;

        Refresh();
        Update(alreadyPay, str);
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
    public int AlreadyPay { get { return alreadyPay; } }
    public string StartTime
    {
        // Formatted with the current culture's default DateTime pattern.
        get { return startTime.ToString(); }
    }
    public string EndTime
    {
        get { return endTime.ToString(); }
    }
    public bool Event
    {
        get { return mEvent; }
    }
    public string RestTime
    {
        get
        {
            TimeSpan rt = endTime - RefreshTimer.inst.GetSyncTime();
            return string.Format(TEXT.LABEL("Gift4BtmTxt"), rt.Days, rt.Hours, rt.Minutes);
        }
    }
    /// <summary>
    /// True while any tier is in state 1, the same test GetEvent uses.
    /// </summary>
    public bool CanGetAll
    {
        get
        {
            foreach (var item in stateList)
            {
                if (item == 1)
                {
                    return true;
                }
            }
            return false;
        }
    }
    public void Refresh()
    {
        DateTime dt = RefreshTimer.inst.GetSyncTime();

        DataList list = DataListManager.inst.GetDataList(mData.GetString("time"));
        int timeID = -1;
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
            list = DataListManager.inst.GetDataList("AccumulateRechargeExt");
            foreach (Data d in list.AllData.Values)
            {
                if (d.GetInt("time") == timeID)
                {
                    giftList.Add(d);
                    stateList.Add(0);
                }
            }
        }

        if (UI.IsPanelVisible<Panel_WelfareActivity>())
        {
            Panel_WelfareActivity p = UI.GetPanel<Panel_WelfareActivity>();
            p.Invalidate();
        }
    }

    public void Update(int alreadyPay, string str)
    {
        this.alreadyPay = alreadyPay;
        string[] sItems = str.Split('|');
        // With nothing paid, every tier resets to 0, including tiers marked claimed.
        if (alreadyPay == 0)
        {
            for (int i = 0; i < stateList.Count; i++)
            {
                stateList[i] = 0;
            }
        }
        else
        {
            for (int i = 0; i < giftList.Count; i++)
            {
                foreach (var item in sItems)
                {
                    if (string.IsNullOrEmpty(item))
                        continue;
                    // str lists claimed tiers by their Money value, compared as strings; empty
                    // items from repeated or trailing separators are skipped.
                    if(item == giftList[i].GetString("Money"))
                    {
                        stateList[i] = 2;
                        break;
                    }
                }
                // States are not reset first when the total is positive, so a tier never drops
                // from 1 or 2 here. For thresholds 100, 300, 600, a total of 350 and str "100",
                // the states are 2, 1, 0.
                if (stateList[i] != 2)
                {
                    if (alreadyPay >= giftList[i].GetInt("Money"))
                        stateList[i] = 1;
                }
            }
        }
        GetEvent();
    }

    public void GetReward(Data data)
    {
        GiftPackManager.curGiftPack = this;
        // The position formula assumes consecutive row IDs and giftList.Count rows per window;
        // with 4 tiers, ID 6 in window 2 gives 6 - 1 - 4 = 1.
        curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
        int money = data.GetInt("Money");
        GAME_REQ.Request_AccumulateReward(money);
    }

    /// <summary>
    /// Set by GetAll so that each reward reply triggers the next claim.
    /// </summary>
    bool isGetAll = false;
    public void OnGetReward(PKS_ZC_ACCUMULATE_REWARD msg)
    {
        stateList[curIndex] = 2;
        Panel_WelfareActivity p = UI.GetPanel<Panel_WelfareActivity>();
        p.Invalidate();
        GetEvent();
        UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        // The current tier is marked 2 before GetNextID runs, so the chain never re-requests it
        // and ends once no tier is in state 1.
        if (isGetAll)
        {
            int id = GetNextID();
            if (id == -1)
            {
                curIndex = 0;
                isGetAll = false;
                return;
            }
            GAME_REQ.Request_AccumulateReward(giftList[id].GetInt("Money"));
            curIndex = id;
        }
    }

    public void GetAll()
    {
        GiftPackManager.curGiftPack = this;
        isGetAll = true;
        int id = GetNextID();
        if (id == -1)
        {
            isGetAll = false;
            return;
        }
        GAME_REQ.Request_AccumulateReward(giftList[id].GetInt("Money"));
        curIndex = id;
    }

    /// <summary>
    /// Returns the lowest position in state 1, or -1 if there is none.
    /// </summary>
    int GetNextID()
    {
        for (int i = 0; i < giftList.Count; i++)
        {
            if (stateList[i] == 1)
            {
                return i;
            }
        }
        return -1;
    }

    void GetEvent()
    {
        mEvent = false;
        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i] == 1)
            {
                mEvent = true;
                break;
            }
        }

        RedEventManager.inst.EventDic[RedEventManager.EventType.Gift4].Changed = true;
    }

    /// <summary>
    /// Returns the first tier not yet claimed; when all tiers are claimed it returns Count - 2, so
    /// 5 tiers give 3.
    /// </summary>
    public int GetUIIdx()
    {
        bool negtive = false;
        for (int i = 0; i < giftList.Count; i++)
        {
            if (stateList[i] != 2)
            {
                negtive = true;
                return i;
            }
        }
        if (negtive == false)
            return stateList.Count - 2;
        return 0;
    }
}
