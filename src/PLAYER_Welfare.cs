// PLAYER's welfare part (missing from the tree): the 7-day, sign-in, level, online and Christmas
// welfare lists built from their tables and the server's PKS_ZC_WELFARE sections.
using System;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public static partial class PLAYER
{
    /// <summary>
    /// Day of year seen by the last CheckRefreshNewWelfare call. It starts at -1, so the first call
    /// only records the day and never sends a request.
    /// </summary>
    static int lastWelfareDay = -1;

    /// <summary>
    /// The count of claimed days is compared with the rows loaded from Welfare7Days. For example,
    /// with 7 rows the feature stays enabled through ReceiveDaySeven 6 and turns off at 7.
    /// </summary>
    public static bool SevenDayIsEnable { get { return ReceiveDaySeven < reward7DaysList.Count; } }

    /// <summary>
    /// rewardSignList is filled only by OnWelfareSign, so this stays false until the first sign-in
    /// message has loaded the table.
    /// </summary>
    public static bool WelfareSignOpen { get { return rewardSignList.Count > 0; } }

    // Time left until the next online reward; zero or less when it can be taken.
    public static TimeSpan RestOnlineTime
    {
        get
        {
            // The first entry with State 1 is taken as the next reward, and its Minutes are
            // counted from GetTimeOnline. For example, GetTimeOnline 10:00, Minutes 30 and sync
            // time 10:20 leave 10 minutes.
            WelfareOnline next = rewardOnlineList.Find(w => w.State == 1);
            // Zero is also returned when nothing is pending, which is why CanReceiveOnlineWelfare
            // checks Exists separately.
            if (next == null)
                return TimeSpan.Zero;
            return GetTimeOnline.AddMinutes(next.Minutes) - Singleton<RefreshTimer>.inst.GetSyncTime();
        }
    }

    public static bool CanReceiveOnlineWelfare
    {
        get { return rewardOnlineList.Exists(w => w.State == 1) && RestOnlineTime.TotalSeconds <= 0; }
    }

    /// <summary>
    /// Makes one entry per table row, but only while the list is empty, so repeated server messages
    /// never reload or duplicate rows. A missing table leaves the list empty.
    /// </summary>
    static void LoadWelfare<T>(System.Collections.Generic.List<T> list, string table, Func<Data, T> make)
    {
        if (list.Count > 0)
            return;
        DataList data = DataListManager.inst.GetDataList(table);
        if (data != null)
            foreach (Data row in data.AllData.Values)
                list.Add(make(row));
    }

    public static void OnWelfare(PKS_ZC_WELFARE msg)
    {
        // Only the first-seven section is read here; the Christmas section is read through
        // OnWelfareChristmas.
        if (msg.FirstSeven != null)
            OnWelfare7Days(msg.FirstSeven);
    }

    public static void OnWelfare7Days(PKS_ZC_FIRST_SEVEN_DAILY msg)
    {
        LoadWelfare(reward7DaysList, "Welfare7Days", d => new Welfare7Days(d));
        MaxDaySeven = msg.MaxDay;
        ReceiveDaySeven = msg.ReceiveDay;
        ReparationDaySeven = msg.ReparationDay;
        // Whatever is stored in curWelfare is told of this reply once and then cleared, so a later
        // message does not reach it again. The same pattern is used by every handler below.
        if (curWelfare != null)
            curWelfare.OnGet(msg);
        curWelfare = null;
    }

    public static void OnWelfareChristmas(PKS_ZC_WELFARE msg)
    {
        if (msg.ChristmasSeven != null)
            OnWelfareChristmas(msg.ChristmasSeven);
    }

    public static void OnWelfareChristmas(PKS_ZC_CHRISTMAS_SEVEN_DAILY msg)
    {
        LoadWelfare(rewardChristmasList, "WelfareChristmas", d => new WelfareChristmas(d));
        MaxChristmas = msg.MaxDay;
        ReceiveChristmas = msg.ReceiveDay;
        if (curWelfareChristmas != null)
            curWelfareChristmas.OnGet(msg);
        curWelfareChristmas = null;
    }

    public static void OnWelfareSign(PKS_ZC_SIGNING_DAILY msg)
    {
        if (msg == null)
            return;
        LoadWelfare(rewardSignList, "WelfareSign", d => new WelfareSign(d));
        MaxDaySign = msg.MaxDay;
        ReceiveDaySign = msg.ReceiveDay;
        ReparationDaySign = msg.ReparationDay;
        MonthSign = msg.Month;
        if (curSign != null)
            curSign.OnGet(msg);
        curSign = null;
        InvalidateWelfarePanel();
    }

    public static void OnWelfareLevel(PKS_ZC_LEVEL_REWARD msg)
    {
        if (msg == null)
            return;
        LoadWelfare(rewardLevelList, "WelfareLevel", d => new WelfareLevel(d));
        ReceiveLevel = msg.ReceiveLevel;
        // ReceiveLevel must be set before InitState runs, so that each level entry works out its
        // state from the new value.
        foreach (WelfareLevel w in rewardLevelList)
            w.InitState();
        if (curWelfareLevel != null)
            curWelfareLevel.OnGet(msg);
        curWelfareLevel = null;
        InvalidateWelfarePanel();
    }

    public static void OnWelfareOnline(PKS_ZC_ONLINE_REWARD msg)
    {
        if (msg == null)
            return;
        LoadWelfare(rewardOnlineList, "WelfareOnline", d => new WelfareOnline(d));
        ReceiveDayOnline = msg.Day;
        ReceiveTimeOnline = msg.ReceiveTime;
        DateTime t;
        // If GetTime does not parse, the current sync time is used instead. RestOnlineTime then
        // counts the next reward's full minutes from now.
        GetTimeOnline = DateTime.TryParse(msg.GetTime, out t) ? t : Singleton<RefreshTimer>.inst.GetSyncTime();
        if (curWelfareOnline != null)
            curWelfareOnline.OnGet(msg);
        curWelfareOnline = null;
        InvalidateWelfarePanel();
    }

    public static void InvalidateWelfarePanel()
    {
        // A hidden panel is left alone; only a visible one is redrawn.
        if (UI.IsPanelVisible<Panel_Welfare>())
            UI.GetPanel<Panel_Welfare>().Invalidate();
    }

    public static void InvalidateChristmasWelfarePanel()
    {
        if (UI.IsPanelVisible<Panel_ChristmasActivity>())
            UI.GetPanel<Panel_ChristmasActivity>().Invalidate();
    }

    public static void OnNotifySignWelfare()
    {
        InvalidateWelfarePanel();
        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareSign].Changed = true;
    }

    // A new day starts the daily welfare again: ask the server for the fresh state.
    public static void CheckRefreshNewWelfare()
    {
        int day = Singleton<RefreshTimer>.inst.GetSyncTime().DayOfYear;
        // Only a change of day number after the first call triggers the request. For example, 365
        // to 1 counts as a new day.
        if (lastWelfareDay != -1 && lastWelfareDay != day)
            NET.GAME_REQ.Request_GetWelfare();
        lastWelfareDay = day;
    }

    public static void OnOfflineExp(int count, int totalMinutes, int minutes)
    {
        Panel_OfflineExp panel = UI.GetPanel<Panel_OfflineExp>();
        panel.Piece = count;
        panel.TotalMin = totalMinutes;
        panel.CurMin = minutes;
        panel.SetVisible(true);
    }

    // Whether the function behind panel `panelID` (table FunctionPanel: Name = panel class,
    // OpenLevel, TaskId) is open; if not, the level and quest that open it.
    public static bool CheckResponseFunctionOpen(int panelID, ref int level, ref int taskID)
    {
        Data data = DataListManager.inst.GetData("FunctionPanel", panelID);
        // A panel with no FunctionPanel row counts as open, and level and taskID keep the caller's
        // values.
        if (data == null)
            return true;
        level = data.GetInt("OpenLevel");
        taskID = data.GetInt("TaskId");
        // Only level decides the answer; taskID is just reported back. With no CurrentActorInfo
        // the function counts as open.
        return CurrentActorInfo == null || CurrentActorInfo.level >= level;
    }

    // Opens the panel of the function `panelID` (table FunctionPanel) and returns it.
    public static IPanel OpenPanel(int panelID)
    {
        Data data = DataListManager.inst.GetData("FunctionPanel", panelID);
        // The row's Name is resolved with Type.GetType. A missing row or an unresolved name
        // returns null without opening anything.
        Type type = data != null ? Type.GetType(data.Name) : null;
        if (type == null)
            return null;
        // Calls UI.GetPanel<T>() by reflection with T set to the resolved type. The result is
        // shown only if it is an IPanel.
        IPanel panel = typeof(UI).GetMethod("GetPanel", Type.EmptyTypes).MakeGenericMethod(type).Invoke(null, null) as IPanel;
        if (panel != null)
            panel.SetVisible(true);
        return panel;
    }

    /// <summary>
    /// Kept apart from lastWelfareDay so CheckZeroOclock and CheckRefreshNewWelfare each notice the
    /// day change on their own.
    /// </summary>
    static int lastZeroDay = -1;

    // At midnight the daily welfare and activity red dots are worked out again.
    public static void CheckZeroOclock()
    {
        int day = Singleton<RefreshTimer>.inst.GetSyncTime().DayOfYear;
        if (lastZeroDay != -1 && lastZeroDay != day)
        {
            RedEventManager red = Singleton<RedEventManager>.inst;
            red.EventDic[RedEventManager.EventType.Welfare7Day].Changed = true;
            red.EventDic[RedEventManager.EventType.WelfareSign].Changed = true;
            red.EventDic[RedEventManager.EventType.WelfareOnLine].Changed = true;
            red.EventDic[RedEventManager.EventType.ActivityBox].Changed = true;
        }
        lastZeroDay = day;
    }
}
