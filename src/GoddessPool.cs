/*
 * Client-side state for one timed pool event, in which the player first puts in a currency amount
 * and later collects a return. Server messages reach Init, OnOpen, OnPut and OnGet, which split a
 * '|'-separated state string into the table row, the amount to collect and two timestamps, and
 * derive state from them. The static properties read that shared state to build panel texts, the
 * button label, timers and the red-dot flag. CheckVisible hides the panel entry and closes the
 * pool once its window has passed, and Reset clears everything. Most members read curData, so Init
 * must have run first.
 */
using System;
using DataProperty;
using static NET;

public class GoddessPool
{
    /// <summary>
    /// Start of the pool's 24-hour window, measured by CheckVisible, Init and ShowRedDot.
    /// </summary>
    public static DateTime OpenTime;
    /// <summary>
    /// GetTime counts down to the midnight that follows this moment.
    /// </summary>
    public static DateTime PutTime;

    public static int curIndex = 0;
    /// <summary>
    /// 0 means nothing waits to be collected, so a put is possible; 1 means a positive amount can
    /// be collected. Init derives it from curGetNum.
    /// </summary>
    public static int state = 0;

    public static bool isOpen = false;

    /// <summary>
    /// Row of the "GoddessPool" table chosen by the first state field; null before Init and after
    /// Reset.
    /// </summary>
    public static Data curData = null;

    private static int curGetNum = 0;

    /// <summary>
    /// Remaining time last sent to the info panel: 24 hours minus the time since OpenTime.
    /// </summary>
    public static TimeSpan PoolLevaeTime;

    public static string CurCoin
    {
        get
        {
            return Coin.QueryCoinNameCN(curData.GetInt("CurrencyID"));
        }
    }

    public static int CurPutNum
    {
        get
        {
            return curData.GetInt("PutNum");
        }
    }

    public static int CurGetNum
    {
        get
        {
            return curGetNum;
        }
    }

    /// <summary>
    /// CurrencyID 3 always takes the gold texts filled with the put and get amounts. Other
    /// currencies in state 1 show the finish text with the row ID when IsNextDay is 1. In state 0
    /// they show a text without amounts when IsNextDay is 1 or the row ID is 7. Any other state
    /// gives an empty string.
    /// </summary>
    public static string Text1
    {
        get
        {
            if( state == 1)
            {
                if (curData.GetInt("CurrencyID") == 3)
                {
                    return string.Format( TEXT.MESSAGE("GoddessGoldTxt2"), CurPutNum, CurGetNum);
                }
                else
                {
                    if (curData.GetInt("IsNextDay") == 1)
                    {
                        return string.Format(TEXT.MESSAGE("GoddessFinish1"), curData.ID);
                    }
                    else
                    {
                        return string.Format(TEXT.MESSAGE("GoddessDiamondTxt2"), CurPutNum, CurGetNum);
                    }
                }
            }
            else if( state == 0)
            {
                if (curData.GetInt("CurrencyID") == 3)
                {
                    return string.Format(TEXT.MESSAGE("GoddessGoldTxt1"), CurPutNum, CurGetNum);
                }
                else
                {
                    if (curData.GetInt("IsNextDay") == 1 || curData.ID == 7)
                    {
                        return TEXT.MESSAGE("GoddessDiamondTxt3");
                    }
                    else
                    {
                        return TEXT.MESSAGE("GoddessDiamondTxt1");
                    }
                }
            }
            return string.Empty;
        }
    }

    public static string Text2
    {
        get
        {
            if (curData.GetInt("IsNextDay") == 1)
            {
                return TEXT.MESSAGE("GoddessFinish2");
            }
            return string.Empty;
        }
    }

    public static string Text3
    {
        get
        {
            return string.Format(TEXT.MESSAGE("GoddessDiamondTxt2"), CurPutNum, CurGetNum);
        }
    }

    /// <summary>
    /// In state 0 the label offers to put CurPutNum of the currency; otherwise it offers to collect
    /// CurGetNum, and the marked-up form is used unless NeedStartTimer holds.
    /// </summary>
    public static string BtnText
    {
        get
        {
            if (state == 0)
            {
                return TEXT.LABEL("Put") + " " + CurPutNum + " " + CurCoin;
            }
            else
            {
                if (NeedStartTimer)
                {
                    return TEXT.LABEL("PetWay1Go") + " " + CurGetNum + " " + CurCoin;
                }
                else
                {
                    return "[FFFF64]" + TEXT.LABEL("PetWay1Go") + " " + CurGetNum + " " + CurCoin + "[-]";
                }
            }
        }
    }

    public static TimeSpan GetTime
    {
        get
        {
            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            // Adding a day and dropping the time of day gives the midnight after PutTime. A put at
            // 22:00 read at 23:00 the same day leaves one hour.
            DateTime close = PutTime.AddDays(1);

            close = new DateTime(close.Year, close.Month, close.Day, 0, 0, 0);
          
            return (close - Singleton<RefreshTimer>.inst.GetSyncTime());
        }
    }

    public static bool CanClose
    {
        get
        {
            // Reduces to IsNextDay != 1 || state == 0: only a next-day pool that still holds an
            // amount to collect blocks closing.
            return curData.GetInt("IsNextDay") != 1 || (curData.GetInt("IsNextDay") == 1 && state == 0);
        }
    }

    /// <summary>
    /// True for a next-day pool that is waiting for collection; BtnText and OnGet branch on it.
    /// </summary>
    public static bool NeedStartTimer
    {
        get
        {
            return curData.GetInt("IsNextDay") == 1 && state == 1;
        }
    }

    /// <summary>
    /// Acts only while the pool is open and the player info panel is visible. The entry stays while
    /// 0 to 24 hours have passed since OpenTime, or while a next-day pool still holds an amount;
    /// otherwise it is hidden and Close sends the close request.
    /// </summary>
    public static void CheckVisible()
    {
        if (isOpen)
        {
            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            TimeSpan ts = now - OpenTime;

            if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
            {
                Panel_PlayerInfoSimple panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                TimeSpan v = new TimeSpan(24, 0, 0);

                if ((ts.TotalSeconds > 0 && ts < v) || (curData.GetInt("IsNextDay") == 1 && state == 1))
                {
                    panel.function.ShowGoddessPool(v - ts);
                    PoolLevaeTime = v - ts;
                    panel.function.CheckRedDot();
                }
                else
                {
                    panel.function.HideGoddessPool();
                    Close();
                }
            }
        }
    }

    /// <summary>
    /// An empty state string leaves everything untouched, whereas OnOpen always parses.
    /// </summary>
    public static void Init(Message.Server.Game.Protocol.ZC.PKS_ZC_GODDESS_POOL msg)
    {
        if (!string.IsNullOrEmpty(msg.State))
        {
            string[] strAry = msg.State.Split(new char[] { '|' });
            Init(strAry);
        }
    }

    public static void OnOpen(Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_GODDESS_POOL msg)
    {
        string[] strAry = msg.State.Split(new char[] { '|' });
        Init(strAry);
    }

    /// <summary>
    /// Expects four fields: row ID, amount to collect, open time and put time. An empty time field
    /// keeps the previous value. isOpen is set on every call, including those from OnPut and OnGet.
    /// </summary>
    public static void Init(string[] strAry)
    {
        isOpen = true;
        curData = DataListManager.inst.GetData("GoddessPool", ZALVEROUtil.ToInt(strAry[0]));
        curGetNum = ZALVEROUtil.ToInt(strAry[1]);

        if (!string.IsNullOrEmpty(strAry[2]))
        {
            OpenTime = DateTime.Parse(strAry[2]);
        }

        if (!string.IsNullOrEmpty(strAry[3]))
        {
            PutTime = DateTime.Parse(strAry[3]);
        }

        // A collect amount of zero or less gives state 0; any positive amount gives 1.
        if (curGetNum > 0)
        {
            state = 1;
        }
        else
        {
            state = 0;
        }

        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            Panel_PlayerInfoSimple panel = UI.GetPanel<Panel_PlayerInfoSimple>();

            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            TimeSpan ts = now - OpenTime;

            // An OpenTime ahead of the synced clock counts as one second elapsed, so the timer
            // never exceeds 24 hours. Opened six hours ago gives 18 hours; opened in the future
            // gives 23:59:59.
            if (ts.TotalSeconds < 0)
                ts = new TimeSpan(0, 0, 1);

            TimeSpan v = new TimeSpan(24, 0, 0) - ts; 

            panel.function.ShowGoddessPool(v);
            PoolLevaeTime = v;
            panel.function.CheckRedDot();
        }
    }

    /// <summary>
    /// Only clears the local flag and asks the server; curData and the timestamps remain until
    /// Reset.
    /// </summary>
    public static void Close()
    {
        isOpen = false;
        GAME_REQ.Request_CloseGoddessPool();
    }

    /// <summary>
    /// Init recomputes state from the collect amount straight after, so the final state comes from
    /// the server string. An empty string changes neither state nor the panel.
    /// </summary>
    public static void OnPut(string str)
    {
        if (!string.IsNullOrEmpty(str))
        {
            state = 1;

            string[] strAry = str.Split(new char[] { '|' });
            Init(strAry);

            RefreshUI();
        }
    }

    /// <summary>
    /// An unaffordable put in state 0 opens a purchase panel instead of sending a request.
    /// CurrencyID 3 gets the coin panel, moved along the z axis and given depth 52; other
    /// currencies get the VIP preview. In state 1 the request is always sent.
    /// </summary>
    public static void Get()
    {
        if (state == 0 && PLAYER.Currrencise[curData.GetInt("CurrencyID")] < curData.GetInt("PutNum"))
        {
           
            if (curData.GetInt("CurrencyID") == 3)
            {
                Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
                panel.Init(); 
                panel.SetVisible(true);

                panel.transform.localPosition = UnityEngine.Vector3.forward * -400;
                panel.SetDepth(52);
            }
            else
            {
                Panel_VIP panel = UI.GetPanel<Panel_VIP>();
                panel.Init(Panel_VIP.State.Preview);
                panel.SetVisible(true);
            }

            return;
        }

        GAME_REQ.Request_GetGoddessPool();
    }

    /// <summary>
    /// The state before the reply decides what a success means: state 0 confirms a put, state 1 a
    /// collection.
    /// </summary>
    public static void OnGet(Message.Server.Game.Protocol.ZC.PKS_ZC_GET_GODDESS_POOL msg)
    {
        if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_GET_GODDESS_POOL.RESULT.SUCCESS)
        {
            if (state == 0)
            {
                SOUND.PlaySound("Sound/system/item_buy");
                OnPut(msg.Info.State);
            }
            else
            {
                SOUND.PlaySound("Sound/system/forge_loop");

                UI.GetPanel<Panel_GoddessPool>().PlayGeteff();

                // A non-empty state string after a collection starts a new round. Init loads it,
                // then state is forced back to 0, because Init sets 1 whenever the new collect
                // amount is positive.
                if (!string.IsNullOrEmpty(msg.Info.State))
                {
                    string[] strAry = msg.Info.State.Split(new char[] { '|' });
                    Init(strAry);
                    state = 0;

                    RefreshUI();

                    Singleton<GameManager>.inst.StartCoroutine(
                        Singleton<GameManager>.inst.DoTradeComplete(0.8f));
                }
                else
                {
                    // Without a new round, a next-day pool plays the success routine and stays
                    // open, while a pool with IsNextDay 0 also closes.
                    if (curData.GetInt("IsNextDay") == 1 && state == 1)
                    {
                        Singleton<GameManager>.inst.StartCoroutine(Singleton<GameManager>.inst.GetGoddessSuccess());
                    }
                    else if( curData.GetInt("IsNextDay") == 0)
                    {
                        Singleton<GameManager>.inst.StartCoroutine(Singleton<GameManager>.inst.GetGoddessSuccess());
                        Close();
                    }
                }
            }
        }
        else
        {
            UI.FloatingBox(TEXT.LABEL("GetRewardFail"), 100, UnityEngine.Color.clear, 400, "UI", "Sound/system/button_click_2");
        }
    }

    private static void RefreshUI()
    {
        Panel_GoddessPool panel = UI.GetPanel<Panel_GoddessPool>();
        panel.Invalidate();
    }

    /// <summary>
    /// With IsNextDay 0 the dot shows for an affordable put in state 0 or for any collection in
    /// state 1. With IsNextDay 1 a collection counts only after more than 24 hours since OpenTime.
    /// A null curData gives false.
    /// </summary>
    public static bool ShowRedDot
    {
        get
        {
            if (curData != null)
            {
                if (curData.GetInt("IsNextDay") == 0)
                {
                    return (state == 0 && PLAYER.Currrencise[curData.GetInt("CurrencyID")] >= curData.GetInt("PutNum")) || state == 1;
                }
                else
                {
                    TimeSpan ts = Singleton<RefreshTimer>.inst.GetSyncTime() - OpenTime;
                    return (state == 0 && PLAYER.Currrencise[curData.GetInt("CurrencyID")] >= curData.GetInt("PutNum")) || (state == 1 && ts > new TimeSpan(24, 0, 0));
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Returns every static field to its default with no server request, leaving no row loaded.
    /// </summary>
    public static void Reset()
    {
        isOpen = false;
        curData = null;
        state = 0;
        curGetNum = 0;
        curIndex = 0;
        PutTime = default(DateTime);
        OpenTime = default(DateTime);
        PoolLevaeTime = default(TimeSpan);
    }
}
