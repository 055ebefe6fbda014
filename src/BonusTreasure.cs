// The project's BonusTreasure (missing from the tree): the recharge dividend. Table BonusTreasure:
// rows 1..3 are the tiers (Money to top up, Diamond a day); row 1 also holds the periods
// (StartTime1..EndTime1 to top up, StartTime2..EndTime2 to draw the dividend).
// The amounts come from the server (PKS_ZC_VIP_RECHARGE / PKS_ZC_GET_BONUS_TREASURE).
using System;
using System.Collections.Generic;
using DataProperty;

public static class BonusTreasure
{
    public static List<Data> dataList = new List<Data>();
    public static int currentTreasure;
    public static int currentTreasureReceive;
    public static DateTime StartTime1, EndTime1, StartTime2, EndTime2;

    static DateTime Now { get { return Singleton<RefreshTimer>.inst.GetSyncTime(); } }

    public static void Update()
    {
        if (dataList.Count > 0)
            return;
        DataList list = DataListManager.inst.GetDataList("BonusTreasure");
        if (list == null)
            return;
        foreach (Data data in list.AllData.Values)
            dataList.Add(data);
        Data first = dataList[0];
        StartTime1 = DateTime.Parse(first.GetString("StartTime1"));
        EndTime1 = DateTime.Parse(first.GetString("EndTime1"));
        StartTime2 = DateTime.Parse(first.GetString("StartTime2"));
        EndTime2 = DateTime.Parse(first.GetString("EndTime2"));
    }

    public static void Update(int treasure, int receive)
    {
        currentTreasure = treasure;
        currentTreasureReceive = receive;
        Update();
    }

    public static int TotalDays { get { return (EndTime2.Date - StartTime2.Date).Days + 1; } }

    // Tiers reached, 0..3.
    public static int Step
    {
        get
        {
            int step = 0;
            foreach (Data data in dataList)
                if (currentTreasure >= data.GetInt("Money"))
                    step++;
            return step;
        }
    }

    public static int DailyDiamond { get { return Step > 0 ? dataList[Step - 1].GetInt("Diamond") : 0; } }

    public static bool IsRechargePeriod { get { return Now >= StartTime1 && Now <= EndTime1; } }

    public static bool IsDividendPeriod { get { return Now >= StartTime2 && Now <= EndTime2; } }

    public static string RechargeRestTime
    {
        get
        {
            TimeSpan rest = EndTime1 - Now;
            return string.Format("{0}:{1:D2}:{2:D2}", rest.Days, rest.Hours, rest.Minutes);
        }
    }

    // Days of the dividend that can be drawn by now.
    public static int CanGetCount
    {
        get { return Step == 0 || Now < StartTime2 ? 0 : Math.Min(TotalDays, (Now.Date - StartTime2.Date).Days + 1); }
    }

    public static void CheckVisible()
    {
        Update();
        bool visible = dataList.Count > 0 && Now >= StartTime1 && Now <= EndTime2;
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
            UI.GetPanel<Panel_PlayerInfoSimple>().function.ShowBonusTreasure(visible);
    }
}
