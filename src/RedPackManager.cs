// The project's RedPackManager (missing from the tree): the red-packet wall from PKS_ZC_REDPACKET_WALL.
// OpenInfo lists the star of each packet on the wall, comma-separated, 0 for a closed one.
// Opens a day: WelfareConfig.RedPackDaily plus the VIP level; an open costs WelfareConfig.RedPackCost diamonds times
// the packets already open on the wall (the first is free).
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public static class RedPackManager
{
    public const int PackCount = 9;
    public static List<RedPack> packList = new List<RedPack>();
    public static RedPack curPack;
    public static int HistoryCount;
    public static int DaylyCount;
    public static int ResetCount;

    public static int OpenedCount { get { return packList.FindAll(p => p.isOpen).Count; } }

    public static bool CanOpen
    {
        get
        {
            Data cfg = DataListManager.inst.GetData("WelfareConfig", 1);
            int max = cfg != null ? cfg.GetInt("RedPackDaily") + VIPManager.Inst.VIPLevel : 0;
            return DaylyCount < max && OpenedCount < PackCount;
        }
    }

    public static int OpenNextPackCost
    {
        get
        {
            Data cfg = DataListManager.inst.GetData("WelfareConfig", 1);
            int cost = cfg != null ? cfg.GetInt("RedPackCost") : 0;
            return cost > 0 ? cost * OpenedCount : 0;
        }
    }

    public static void OnRedPackWallInfo(PKS_ZC_REDPACKET_WALL msg)
    {
        if (msg == null)
            return;
        HistoryCount = msg.HistoryCount;
        DaylyCount = msg.DaylyCount;
        ResetCount = msg.ResetCount;
        string[] stars = string.IsNullOrEmpty(msg.OpenInfo) ? new string[0] : msg.OpenInfo.Split(',');
        for (int i = 0; i < PackCount; i++)
        {
            int star = i < stars.Length ? ZALVEROUtil.ToInt(stars[i]) : 0;
            if (i < packList.Count)
                packList[i].star = star;
            else
                packList.Add(new RedPack(i, star));
        }
    }

    public static void Reset()
    {
        NET.GAME_REQ.Request_ResetRedPackWall();
    }

    public static void OnReset(PKS_ZC_RESET_REDPACKET_WALL msg)
    {
        if (msg.Result != PKS_ZC_RESET_REDPACKET_WALL.RESULT.SUCCESS)
            return;
        ResetCount++;
        foreach (RedPack pack in packList)
            pack.star = 0;
        PLAYER.InvalidateWelfarePanel();
    }
}
