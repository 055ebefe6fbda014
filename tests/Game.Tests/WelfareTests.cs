using System.Linq;
using UnityEngine;
using Xunit;

public class WelfareTests
{
    const string Welfare = "Panel_Welfare(Clone)";

    // The zone's MAP_LOADING_DONE brings the welfare snapshot (PKS_ZC_WELFARE).
    static void Ready()
    {
        Client.InZone();
        Client.Until(() => PLAYER.reward7DaysList.Count > 0, 30, "the welfare snapshot");
    }

    static Transform[] OpenTab(int tab, string grid)
    {
        Ready();
        Client.Click("Widget_Function/Sprite_welfare");
        Client.Click(Welfare + "/Tabs/Sprite_Tab" + tab);
        Client.Frames(5);
        return Client.WaitFor(Welfare + "/" + grid).transform.Cast<Transform>().ToArray();
    }

    static void ClickOn(GameObject go) { Assert.True(UICamera.Click(go), "click " + go.name); Client.Frames(10); }
    static void ClickRow(string grid, int row, string button) { ClickOn(Client.WaitFor(Welfare + "/" + grid).transform.GetChild(row).Find(button).gameObject); }

    static void Close()
    {
        Client.Click(Welfare + "/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_Welfare>());
    }

    [Fact]
    public void S3_seven_day_gifts_are_claimed_day_by_day_and_a_later_day_stays_locked()
    {
        var days = OpenTab(1, "ScrollView/Grid");
        Assert.Equal(PLAYER.reward7DaysList.Count, days.Length);
        int max = PLAYER.MaxDaySeven;
        for (int i = PLAYER.ReceiveDaySeven; i < max; i++)
        {
            ClickRow("ScrollView/Grid", i, "Sprite_GetBtn");
            Client.Until(() => PLAYER.ReceiveDaySeven == i + 1);
        }
        Assert.Equal(0, PLAYER.reward7DaysList[0].State);
        Assert.Equal(2, PLAYER.reward7DaysList[max].State);
        ClickRow("ScrollView/Grid", max, "Sprite_GetBtn");
        Client.Frames(20);
        Assert.Equal(max, PLAYER.ReceiveDaySeven);
        Close();
    }

    [Fact]
    public void S4_daily_sign_in_signs_the_days_then_makes_up_one_and_refuses_more()
    {
        OpenTab(2, "SignView/Grid");
        int max = PLAYER.MaxDaySign;
        while (PLAYER.ReceiveDaySign < max + 1 && PLAYER.rewardSignList[PLAYER.ReceiveDaySign].State == 1)
        {
            int before = PLAYER.ReceiveDaySign;
            ClickRow("SignView/Grid", before, "Sprite_Bg");
            Client.Until(() => PLAYER.ReceiveDaySign == before + 1);
        }
        Assert.Equal(max + 1, PLAYER.ReceiveDaySign);
        Assert.Equal(0, PLAYER.ReparationDaySign);
        ClickRow("SignView/Grid", max + 1, "Sprite_Bg");
        Client.Frames(20);
        Assert.Equal(max + 1, PLAYER.ReceiveDaySign);
        Close();
    }

    [Fact]
    public void S12_red_packet_wall_opens_a_packet_and_resets()
    {
        var packs = OpenTab(5, "RedPackView/Grid");
        Assert.Equal(RedPackManager.PackCount, packs.Length);
        int opened = RedPackManager.OpenedCount;
        // The packet's own click (ListItem_RedPack's UIEventListener on its root) is lost by the engine stand-in's
        // Instantiate, so this goes on from the confirmation's callback: RedPack.Open.
        RedPackManager.packList[opened].Open(null);
        Client.Until(() => RedPackManager.OpenedCount == opened + 1);
        Client.Click(Welfare + "/RedPackView/Sprite_Reset");
        Client.Until(() => RedPackManager.OpenedCount == 0);
        Close();
    }

    [Fact]
    public void S5_level_and_online_rewards_stay_locked_below_the_level_and_before_the_time()
    {
        var rows = OpenTab(3, "ScrollView/Grid");
        Assert.Equal(PLAYER.rewardLevelList.Count, rows.Length);
        Assert.Equal(2, PLAYER.rewardLevelList[0].State);
        ClickRow("ScrollView/Grid", 0, "Sprite_GetBtn");
        Client.Frames(20);
        Assert.Equal(0, PLAYER.ReceiveLevel);
        rows = OpenTab(4, "ScrollView/Grid");
        Assert.Equal(PLAYER.rewardOnlineList.Count, rows.Length);
        Assert.True(PLAYER.RestOnlineTime.TotalSeconds > 0);
        Assert.False(UICamera.Click(Client.WaitFor(Welfare + "/ScrollView/Grid").transform.GetChild(0).Find("Sprite_GetBtn").gameObject));
        Client.Frames(20);
        Assert.Equal(0, PLAYER.ReceiveTimeOnline);
        Close();
    }

    [Fact]
    public void S9_recharge_dividend_without_a_top_up_offers_the_top_up_and_pays_nothing()
    {
        Ready();
        Client.Click("Widget_Function/Sprite_BonusTreasure");
        Assert.True(UI.IsPanelVisible<Panel_BonusTreasure>());
        Assert.Equal(0, BonusTreasure.currentTreasure);
        Client.Click("Panel_BonusTreasure(Clone)/Sprite_Btn");
        Assert.True(UI.IsPanelVisible<Panel_VIP>());
        Assert.Equal(0, BonusTreasure.currentTreasureReceive);
        UI.GetPanel<Panel_VIP>().SetVisible(false);
        Client.Click("Panel_BonusTreasure(Clone)/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_BonusTreasure>());
    }

    [Fact]
    public void S10_lucky_wheel_opens_with_its_history_and_refuses_a_spin_without_draws()
    {
        Ready();
        Client.Click("Widget_Function/Sprite_LuckyDraw");
        Client.Until(() => UI.IsPanelVisible<Panel_LuckyDraw>(), 10, "the lucky wheel");
        Assert.True(LuckDraw.Inst.NormalRestTime <= 0);
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Start");
        Client.Frames(30);
        Assert.True(UI.IsPanelVisible<Panel_LuckyDraw>());
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Switch");
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_LuckyDraw>());
        Client.Click("Widget_Function/Sprite_DiamondLuckyDraw");
        Client.Until(() => UI.IsPanelVisible<Panel_DiamondLuckyDraw>(), 10, "the diamond wheel");
        UI.GetPanel<Panel_DiamondLuckyDraw>().SetVisible(false);
    }

    [Fact]
    public void S1_activity_journal_shows_the_points_and_keeps_an_unreached_box_locked()
    {
        Ready();
        Client.Click("Widget_Function/Sprite_Journal");
        Assert.True(UI.IsPanelVisible<Panel_Activity>());
        Assert.Equal(0, ActivityManager.curActivityValue);
        Assert.Equal(ActivityBoxState.Unlock, ActivityManager.CurBox.MyState);
        var get = Client.WaitFor("Panel_Activity(Clone)/Sprite_GetReward");
        UICamera.Click(get);
        Client.Frames(20);
        Assert.Equal(ActivityBoxState.Unlock, ActivityManager.CurBox.MyState);
        Client.Click("Panel_Activity(Clone)/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_Activity>());
    }

    [Fact]
    public void S13_gift_code_is_taken_once_and_an_unknown_or_used_code_is_refused()
    {
        Ready();
        UI.SetVisiblePanel<Panel_Option>(true, false);
        var option = UI.GetPanel<Panel_Option>();
        foreach (var (code, text) in new[] { ("NOPE", "Unknown gift code."), ("WELCOME", "Gift code accepted."), ("WELCOME", "This gift code has been used.") })
        {
            option.OnGift();
            Client.Type("Panel_Option(Clone)/GiftsPackage", code);
            option.GetReward();
            Client.Until(() => Client.Screen().Contains(text), 10, text);
            Client.Frames(90);
        }
        option.OnClose();
        Assert.False(UI.IsPanelVisible<Panel_Option>());
    }

}
