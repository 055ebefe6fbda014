/*
 * Tracks a time-limited offer whose entries unlock by a server-reported day count; once unlocked,
 * each entry can be bought once. Refresh finds the config window that contains the synced clock.
 * When that window's ID is higher than the last one seen, Refresh rebuilds Items from the
 * RechargeTreasureExt rows tagged with it. Update applies the day count and the server's claim
 * string to those items, Pay and OnGetReward carry one purchase through the server, and GetEvent
 * re-derives the red-dot flag after each change. Refresh must run before Update, because Update
 * only touches items that already exist.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;
using static NET;

public class GiftPack11 : GiftPack
{
    public List<ContinousItem> Items = new List<ContinousItem>();
    public int DuringDay;

    /// <summary>
    /// Bounds of the active window, set by the last Refresh that found one; if no window matches,
    /// they keep their previous values.
    /// </summary>
    DateTime startTime;
    DateTime endTime;

    Data mData;
    ContinousItem mCurItem;
    /// <summary>
    /// True while any item is CanBuy; recomputed by GetEvent.
    /// </summary>
    bool mEvent = false;

    /// <summary>
    /// ID of the window Items was last built for; Items is rebuilt only when a higher ID becomes
    /// active.
    /// </summary>
    int lastTimeID = 0;
    
    public GiftPack11(Data data, int during, string state)
    {
        mData = data;

        Refresh();
        Update(during, state);

        // Sorting happens only here, so a list rebuilt by a later Refresh comes back in table
        // order.
        ResortItems();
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
            // The end is exclusive here but inclusive in Refresh, so at exactly endTime Refresh
            // still selects the window while this returns false.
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
    
    public string RestTime
    {
        get
        {
            // The remaining time is split into days, hours and minutes for the label; for example,
            // 1 day 2 h 30 min left formats with 1, 2, 30.
            TimeSpan rt = endTime - RefreshTimer.inst.GetSyncTime();
            return string.Format(TEXT.LABEL("GiftPack11BtmTxt"), rt.Days, rt.Hours, rt.Minutes);
        }
    }

    public void Refresh()
    {
        DateTime dt = RefreshTimer.inst.GetSyncTime();

        DataList list = DataListManager.inst.GetDataList(mData.GetString("time"));
        int timeID = -1;
        // If several windows contain now, the last one in enumeration order wins, since each match
        // overwrites timeID and the bounds.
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
            Items.Clear();
            list = DataListManager.inst.GetDataList("RechargeTreasureExt");
            foreach (Data d in list.AllData.Values)
            {
                if (d.GetInt("time") == timeID)
                {
                    ContinousItem item = new ContinousItem();
                    item.OriginPriece = d.GetInt("Ori");
                    item.DiscountPriece = d.GetInt("Diamond");
                    item.Status = State.None;
                    item.During = d.GetInt("Num");
                    item.Reward = d.GetString("Reward");
                    item.Datas = d;
                    Items.Add(item);
                }
            }
        }

        // The panel is redrawn on every Refresh that finds a window, including each read of
        // IsOpen, but only while it is visible.
        if (UI.IsPanelVisible<Panel_WelfareActivity>())
        {
            Panel_WelfareActivity p = UI.GetPanel<Panel_WelfareActivity>();
            p.Invalidate();
        }
    }

    public void Update(int during, string state)
    {
        DuringDay = during;
        // Statuses are first reset from the day count; at during = 2, items with During 1 and 2
        // become CanBuy and During 3 becomes None.
        for (int i = 0; i < Items.Count; i++)
        {
            if (Items[i].During <= during)
                Items[i].Status = State.CanBuy;
            else
                Items[i].Status = State.None;
        }
        // state is a '|'-separated list of 'During:flag' pairs; a flag of 1 marks the item with
        // that During as Obtained, and other flags or unknown During values change nothing. With
        // during 2, "1:1|3:0" gives During 1 Obtained, During 2 CanBuy and During 3 None.
        string[] sItems = state.Split('|');
        foreach (string item in sItems)
        {
            string[] svalue = item.Split(':');
            if (svalue.Length >= 2)
            {
                int n = int.Parse(svalue[0]);
                int m = int.Parse(svalue[1]);
                ContinousItem target = GetTarget(n);
                if (target != null)
                    if (m == 1) target.Status = State.Obtained;
            }
        }
        GetEvent();
    }

    /// <summary>
    /// Returns the first item whose During equals the argument, or null.
    /// </summary>
    ContinousItem GetTarget(int during)
    {
        ContinousItem item = null;
        for (int i = 0; i < Items.Count; i++)
        {
            if (Items[i].During == during)
            {
                item = Items[i];
                break;
            }
        }
        return item;
    }

    /// <summary>
    /// The item is remembered so that OnGetReward knows which entry the server reply refers to;
    /// only one pending purchase is tracked.
    /// </summary>
    public void Pay(ContinousItem item)
    {
        GAME_REQ.Request_GetContinuous(item.During);
        mCurItem = item;
    }

    public void OnGetReward(PKS_ZC_GET_RECHARGE_TREASURE_DAYS msg)
    {
        // A Result of 0 counts as success; any other value only shows an error box and leaves
        // statuses untouched.
        if (msg.Result == 0)
        {
            mCurItem.Status = State.Obtained;
            Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
            panel.Invalidate();
            GetEvent();
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        }
        else
        {
            UI.FloatingBox("GiftPack11 GetReward Error", 100, new UnityEngine.Color(), 400, "UI", "Sound/system/button_click_2");
        }
    }

    public void ResortItems()
    {
        // Unobtained items come before obtained ones; within each group an item with During 7 goes
        // last, and the rest ascend by During. During 1, 3, 5, 7 with 3 obtained sorts to 1, 5, 7,
        // 3.
        Items.Sort((q1, q2) =>
        {
            if (q1.Status != State.Obtained && q2.Status == State.Obtained)
                return -1;
            if (q1.Status == State.Obtained && q2.Status != State.Obtained)
                return 1;

            if (q1.During == 7 && q2.During != 7)
                return 1;
            if (q2.During == 7 && q1.During != 7)
                return -1;

            if (q1.During > q2.During)
                return 1;
            else if (q1.During == q2.During)
                return 0;
            return -1;
        });
    }

    void GetEvent()
    {
        mEvent = false;
        for (int i = 0; i < Items.Count; i++)
        {
            if (Items[i].Status == State.CanBuy)
            {
                mEvent = true;
                break;
            }
        }

        // Flags the Gift11 red-dot entry as changed on every call, whether or not mEvent flipped.
        RedEventManager.inst.EventDic[RedEventManager.EventType.Gift11].Changed = true;
    }

    public enum State
    {
        None = 0,
        /// <summary>
        /// CanNotBuy is an alias of None; both are 0.
        /// </summary>
        CanNotBuy = None,
        CanBuy,
        Obtained,
    }

    /// <summary>
    /// One entry: its prices, its status, the day count During needed to unlock it, its reward
    /// string and its source row.
    /// </summary>
    public class ContinousItem
    {
        public int OriginPriece;
        public int DiscountPriece;
        public State Status;
        public int During;
        public string Reward;
        public Data Datas;
    }
}
