/*
 * Drives the game client through its reward, event and ranking windows as xUnit facts, clicking
 * widgets by path and checking both what the panels show and the player's currencies and claim
 * counters. Small helpers open the welfare panel on a tab, click a row's button by its place, find
 * a message box by its text, and set the gold and diamond balance and later put it back. Facts
 * that earn or spend make a character of their own and delete it in finally, or put back the
 * balance, panels and top-ups they changed, so that later facts start from a known state. Paid
 * top-ups follow one order of calls: note the count of platform orders, click the offer so it adds
 * a new order, mark that order paid, then wait for the credit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WelfareTests
{
    /// <summary>
    /// Instance name of the welfare panel; every welfare widget path is built on it, so a renamed
    /// prefab breaks all the welfare helpers at once.
    /// </summary>
    const string Welfare = "Panel_Welfare(Clone)";

    // The zone's MAP_LOADING_DONE brings the welfare snapshot (PKS_ZC_WELFARE).
    static void Ready()
    {
        Client.InZone();
        // Blocks until the 7-day list holds rows, so the facts can read PLAYER's welfare lists and
        // counters as soon as this returns; a zone that never sends the snapshot fails here with
        // the given label.
        Client.Until(() => PLAYER.reward7DaysList.Count > 0, 30, "the welfare snapshot");
    }

    /// <summary>
    /// Opens the welfare panel on one tab and returns that tab's row transforms, read straight
    /// after a short wait so that the grid is filled. Callers compare the array's length with the
    /// matching PLAYER list.
    /// </summary>
    static Transform[] OpenTab(int tab, string grid)
    {
        Ready();
        Client.Click("Widget_Function/Sprite_welfare");
        Client.Click(Welfare + "/Tabs/Sprite_Tab" + tab);
        // Gives the tab's grid a few frames to be built before its children are counted; read too
        // early, the row array could come back short.
        Client.Frames(5);
        // Cast<Transform>() walks only the grid's direct children, one per row, so nested widgets
        // inside a row are not counted.
        return Client.WaitFor(Welfare + "/" + grid).transform.Cast<Transform>().ToArray();
    }

    /// <summary>
    /// Asserts that the UI camera accepted the click, then waits ten frames so that the server's
    /// answer and the redraw can land before the caller checks anything.
    /// </summary>
    static void ClickOn(GameObject go) { Assert.True(UICamera.Click(go), "click " + go.name); Client.Frames(10); }
    /// <summary>
    /// Clicks a named button inside one row of a welfare grid. Rows are addressed by their name
    /// plus a 1-based place, so row 0 gives "...#1/" and row 2 gives "...#3/".
    /// </summary>
    static void ClickRow(string grid, int row, string button)
    {
        string path = Welfare + "/" + grid + "/";
        // The row's name is read from the live grid on each call, because the rows are clones that
        // share one name and only the #place tells them apart.
        Client.Click(path + Client.WaitFor(path).transform.GetChild(row).name + "#" + (row + 1) + "/" + button);   // the typed line of the row
        // Eight frames let the claim reach the server and the row redraw; callers still wait for
        // the counters with Until instead of trusting this pause.
        Client.Frames(8);
    }

    // The client's balance for a test (other tests win or spend gold and diamonds); the old one is given back after.
    static System.Action Balance(int gold, int diamonds)
    {
        // The old balance has to be read before the two writes below, or the closure would hand
        // back the test's values instead of the real ones.
        int g = PLAYER.Currrencise[CurrenciesType.Gold], d = PLAYER.Currrencise[CurrenciesType.Diamond];
        PLAYER.Currrencise[CurrenciesType.Gold] = gold;
        PLAYER.Currrencise[CurrenciesType.Diamond] = diamonds;
        // The returned action writes both old values back; callers run it in finally so that a
        // failing assert still restores the balance.
        return () => { PLAYER.Currrencise[CurrenciesType.Gold] = g; PLAYER.Currrencise[CurrenciesType.Diamond] = d; };
    }

    /// <summary>
    /// Looks the packet up afresh on every call, because the grid can be rebuilt after a packet
    /// opens or the wall resets and an older reference would point at a stale object.
    /// </summary>
    static GameObject Pack(int i) { return Client.WaitFor(Welfare + "/RedPackView/Grid").transform.GetChild(i).gameObject; }

    /// <summary>
    /// Closes through the panel's own close button rather than hiding it directly, so the assert
    /// also shows that the button works.
    /// </summary>
    static void Close()
    {
        Client.Click(Welfare + "/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_Welfare>());
    }

    [Fact]
    public void Seven_day_gifts_are_claimed_day_by_day_and_a_later_day_stays_locked()
    {
        // Level 1 and a fresh 7-day record mean the days are claimed from day 1 and the diamond
        // total below can be checked as an absolute value.
        StartTests.NewCharacterAt(1, "Newcomer");   // a character of its own: the days pay diamonds
        try
        {
            var days = OpenTab(1, "ScrollView/Grid");
            // Each entry of reward7DaysList has to have one row in the grid; a mismatch means the
            // panel was built from a different list.
            Assert.Equal(PLAYER.reward7DaysList.Count, days.Length);
            int max = PLAYER.MaxDaySeven;
            // MaxDaySeven is the number of days open so far; the paid table below has exactly two
            // entries, so the loop indexes it safely only while this is 2.
            Assert.Equal(2, max);
            // Day 1 pays its 1000 gold, Day 2 its 20 diamonds (Welfare7Days).
            int[][] paid = { new[] { 1000, 0 }, new[] { 0, 20 } };
            // Starts at ReceiveDaySeven, so days already taken are skipped; on a new character
            // that is 0, and days 1 and 2 are claimed in turn.
            for (int i = PLAYER.ReceiveDaySeven; i < max; i++)
            {
                // Both balances are read before each click, so the wait below checks this day's
                // payment only, e.g. day 2: gold unchanged, diamonds 0 → 20.
                int gold = PLAYER.Currrencise[CurrenciesType.Gold], diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
                ClickRow("ScrollView/Grid", i, "Sprite_GetBtn");
                // Counter and both balances have to move together; a claim that advanced
                // ReceiveDaySeven but paid the wrong amount keeps waiting and fails on time.
                Client.Until(() => PLAYER.ReceiveDaySeven == i + 1 && PLAYER.Currrencise[CurrenciesType.Gold] == gold + paid[i][0] && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + paid[i][1], 10, "day " + (i + 1) + " paid");
            }
            // In these asserts State 0 marks a claimed day and 2 a day not yet open;
            // reward7DaysList[max] is the first day past the ones reached, here day 3.
            Assert.Equal(0, PLAYER.reward7DaysList[0].State);
            Assert.Equal(2, PLAYER.reward7DaysList[max].State);
            // The locked row's button does not take the click, so UICamera.Click returns false.
            Assert.False(UICamera.Click(Client.WaitFor(Welfare + "/ScrollView/Grid").transform.GetChild(max).Find("Sprite_GetBtn").gameObject));
            // Twenty frames give any stray claim time to reach the server before the counter is
            // checked again.
            Client.Frames(20);
            Assert.Equal(max, PLAYER.ReceiveDaySeven);
            // A new character holds only what the days paid: 0 + 20 from day 2, since day 1 paid
            // gold.
            Assert.Equal(20, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Close();
        }
        finally
        {
            // Hides the panel even if an assert failed midway, so the next fact doesn't start with
            // welfare still open.
            UI.SetVisiblePanel<Panel_Welfare>(false, false);
            StartTests.DeleteAndBackToTester("Newcomer");
        }
    }

    [Fact]
    public void Daily_sign_in_signs_the_days_then_makes_up_one_and_refuses_more()
    {
        // NewPayer makes the character used here; DropTopUps in finally undoes its top-ups.
        ItemsTests.NewPayer();   // a character of its own: the days pay diamonds, and two top-ups (120) make it VIP 1
        try
        {
            ItemsTests.PaidTopUp();
            ItemsTests.PaidTopUp();
            // Two top-ups of 60 come to 120 VIP exp; the wait makes sure VIP 1 is in force before
            // day 2, whose reward is doubled for a VIP.
            Client.Until(() => VIPManager.Inst.VIPLevel == 1, 10, "VIP 1");
            OpenTab(2, "SignView/Grid");
            // MaxDaySign is the number of days that can be signed normally; one day past it can be
            // made up, so up to max + 1 claims are expected.
            int max = PLAYER.MaxDaySign;
            // Day 1 pays 500 gold, Day 2 its 10 diamonds twice (Times 2, for a VIP), the made-up Day 3 800 gold (WelfareSign).
            int[][] paid = { new[] { 500, 0 }, new[] { 0, 20 }, new[] { 800, 0 } };
            // Signs while the next row is open (State 1), bounded by max + 1 so the list index
            // can't run past the days that can be claimed. The paid table covers three claims, so
            // this holds while max is at most 2.
            while (PLAYER.ReceiveDaySign < max + 1 && PLAYER.rewardSignList[PLAYER.ReceiveDaySign].State == 1)
            {
                // before is the row being signed, which also indexes the paid table; e.g. before =
                // 1 expects gold unchanged and diamonds + 20.
                int before = PLAYER.ReceiveDaySign, gold = PLAYER.Currrencise[CurrenciesType.Gold], diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
                ClickRow("SignView/Grid", before, "Sprite_Bg");
                Client.Until(() => PLAYER.ReceiveDaySign == before + 1 && PLAYER.Currrencise[CurrenciesType.Gold] == gold + paid[before][0] && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + paid[before][1], 10, "day " + (before + 1) + " paid");
            }
            // Every normal day plus the one made-up day has been taken, and the remaining make-up
            // count has dropped to 0.
            Assert.Equal(max + 1, PLAYER.ReceiveDaySign);
            Assert.Equal(0, PLAYER.ReparationDaySign);
            int held = PLAYER.Currrencise[CurrenciesType.Gold];
            // Row max + 1 is the day after the made-up one; clicking it must change neither the
            // counter nor the gold checked below.
            ClickRow("SignView/Grid", max + 1, "Sprite_Bg");
            Client.Frames(20);
            Assert.Equal(max + 1, PLAYER.ReceiveDaySign);
            // Only gold is compared, because that is what a claimed row would have paid here; an
            // unchanged balance shows the refusal.
            Assert.Equal(held, PLAYER.Currrencise[CurrenciesType.Gold]);
            Close();
        }
        finally
        {
            UI.SetVisiblePanel<Panel_Welfare>(false, false);
            // DropTopUps undoes the two paid top-ups, so facts that expect no VIP level start
            // clean.
            ItemsTests.DropTopUps();
        }
    }

    // The message box that asks `text` (another test's leftover box may be open too).
    static Transform BoxWith(string text)
    {
        // Searches only UI Root's direct children for an active message box whose shown text
        // contains the phrase; FirstOrDefault yields null until one matches, and Until keeps
        // asking and returns the box it found.
        return Client.Until(() => GameObject.Find("UI Root").transform.Cast<Transform>().FirstOrDefault(b => b.name == "Panel_MessageBox(Clone)"
            && b.gameObject.activeInHierarchy && Player.ScreenText.Show(b.gameObject).Contains(text)), 10, "the box: " + text);
    }

    [Fact]
    public void Red_packet_wall_opens_the_first_packet_free_refuses_a_paid_one_without_diamonds_and_resets()
    {
        // Opens on tab 5, the red packet wall; the grid's row count has to match the manager's
        // PackCount.
        var packs = OpenTab(5, "RedPackView/Grid");
        Assert.Equal(RedPackManager.PackCount, packs.Length);
        // Gold is kept as it is and diamonds are set to 0, so the third packet's price can't be
        // paid and its refusal is certain.
        var restore = Balance(PLAYER.Currrencise[CurrenciesType.Gold], 0);
        try
        {
            // A wall left partly open by another fact is reset first, so the first click below
            // hits the free packet.
            if (RedPackManager.OpenedCount > 0) Client.Click(Welfare + "/RedPackView/Sprite_Reset");
            Client.Until(() => RedPackManager.OpenedCount == 0);
            // Is 0 after the Balance call; the checks below track the diamonds from this value:
            // +10 after the first packet, back to it after the second.
            int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            ClickOn(Pack(0));
            // The first packet's box offers it for free; Button_Yes confirms without any charge.
            ClickOn(BoxWith("for free").Find("Button_Yes").gameObject);
            Client.Until(() => RedPackManager.OpenedCount == 1);
            Assert.Equal("open2", Pack(0).GetComponent<UISprite>().spriteName);   // the stand-in's first prize: 10 diamonds
            // Diamonds 0 → 10 from the first packet's prize, which pays exactly the next packet's
            // price.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 10);
            ClickOn(Pack(1));
            ClickOn(BoxWith("for 10 Diamond").Find("Button_Yes").gameObject);   // spent on the next, whose prize is 100 gold
            // The 10 diamonds won are spent on the second packet, so the balance is back where it
            // started (0) and two packets are open.
            Client.Until(() => RedPackManager.OpenedCount == 2 && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds);
            ClickOn(Pack(2));
            ClickOn(BoxWith("for 20 Diamond").Find("Button_Yes").gameObject);
            // The third packet asks 20 diamonds against 0 held, so a second box reports the
            // shortfall; Button_No dismisses it without a top-up.
            ClickOn(BoxWith("Not enough diamonds").Find("Button_No").gameObject);
            Assert.Equal(2, RedPackManager.OpenedCount);
            // Resets the wall so the next fact that uses the packets starts with none open.
            Client.Click(Welfare + "/RedPackView/Sprite_Reset");
            Client.Until(() => RedPackManager.OpenedCount == 0);
        }
        finally
        {
            // Puts the diamonds back before closing; Close then asserts that the panel is gone.
            restore();
            Close();
        }
    }

    [Fact]
    public void Level_and_online_rewards_stay_locked_below_the_level_and_before_the_time()
    {
        StartTests.NewCharacterAt(1, "Loiterer");   // its online time starts now, not with the run
        try
        {
            var rows = OpenTab(3, "ScrollView/Grid");
            // Level rewards have to show one row per entry of rewardLevelList.
            Assert.Equal(PLAYER.rewardLevelList.Count, rows.Length);
            // The first level row is still locked (State 2) at level 1, so its button can't be
            // clicked.
            Assert.Equal(2, PLAYER.rewardLevelList[0].State);
            Assert.False(UICamera.Click(Client.WaitFor(Welfare + "/ScrollView/Grid").transform.GetChild(0).Find("Sprite_GetBtn").gameObject));
            Client.Frames(20);
            // No level reward has been taken, so ReceiveLevel stays 0 after the refused click.
            Assert.Equal(0, PLAYER.ReceiveLevel);
            // OpenTab clicks the welfare button and tab 4 again, which switches the open panel to
            // the online tab.
            rows = OpenTab(4, "ScrollView/Grid");
            Assert.Equal(PLAYER.rewardOnlineList.Count, rows.Length);
            // Time is still left before the first online reward, because the character has just
            // been made.
            Assert.True(PLAYER.RestOnlineTime.TotalSeconds > 0);
            Assert.False(UICamera.Click(Client.WaitFor(Welfare + "/ScrollView/Grid").transform.GetChild(0).Find("Sprite_GetBtn").gameObject));
            Client.Frames(20);
            // The refused click leaves the online counter at 0.
            Assert.Equal(0, PLAYER.ReceiveTimeOnline);
            Close();
        }
        finally { StartTests.DeleteAndBackToTester("Loiterer"); }
    }

    // In the dividend period, on a character of its own: nothing is offered below the first step (BonusTreasure Money 100); two
    // 60-diamond top-ups, paid by the test's own calls, reach it, and the day's dividend (its Diamond, 10) is paid once.
    [Fact]
    public void Recharge_dividend_is_paid_once_a_day_after_enough_top_up()
    {
        // A fresh character has recharged nothing, which the first checks rely on.
        StartTests.NewCharacterAt(1, "Investor");
        const string Bonus = "Panel_BonusTreasure(Clone)";
        try
        {
            Client.Click("Widget_Function/Sprite_BonusTreasure");
            // No diamonds recharged yet; with nothing recharged the claim button isn't shown at
            // all, so Find returns null.
            Assert.Equal(0, BonusTreasure.currentTreasure);
            Assert.Null(Player.ScreenText.Find(Bonus + "/Sprite_Btn"));
            // Below the first step it reads neither ended nor claimed; the steps count diamonds, the period no set days.
            string panel = Client.Screen(Bonus);
            Assert.Contains("Label_Text1: label \"Recharged 0 diamonds, below the first step: no dividend.\"", panel);
            // An empty AlreadyGet label means neither ended nor claimed is shown.
            Assert.Contains("Label_AlreadyGet: label \"\"", panel);
            Assert.Contains("Label_Money1: label \"Recharge 100 diamonds\"", panel);
            Assert.Contains("Label_BonusCycle: label \"Every day of the dividend period\"", panel);
            Client.Click(Bonus + "/Sprite_Close");
            // Two top-ups of 60 come to 120 recharged, above the first step of 100.
            ItemsTests.PaidTopUp();
            ItemsTests.PaidTopUp();
            Client.Click("Widget_Function/Sprite_BonusTreasure");
            // The panel is opened again so that it reads the new recharged total.
            Assert.Equal(120, BonusTreasure.currentTreasure);
            int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            Client.Click(Bonus + "/Sprite_Btn");
            // The button pays the day's dividend once: diamonds go from the value read before the
            // click to that value + 10.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 10, 10, "the dividend");
            Client.Click(Bonus + "/Sprite_Btn");
            // A second claim on the same day is refused with the GetRewardFail text, and the
            // balance stays where the first claim left it.
            Client.Until(() => Client.Screen().Contains(TEXT.LABEL("GetRewardFail")), 10, "the second claim refused");
            Assert.Equal(diamonds + 10, PLAYER.Currrencise[CurrenciesType.Diamond]);
            // currentTreasureReceive counts the dividends taken; one claim made, one counted.
            Assert.Equal(1, BonusTreasure.currentTreasureReceive);
            Client.Click(Bonus + "/Sprite_Close");
        }
        finally
        {
            // The panel is hidden even when an assert fails, before the character is deleted.
            UI.SetVisiblePanel<Panel_BonusTreasure>(false, false);
            StartTests.DeleteAndBackToTester("Investor");
        }
    }

    [Fact]
    public void Lucky_wheel_spins_what_a_paid_top_up_holds_then_says_none_are_left_and_the_diamond_wheels_first_spin_is_free_the_second_priced()
    {
        // No try/finally here: the panels are hidden and the top-ups dropped at the end only when
        // every assert passes.
        ItemsTests.NewPayer();
        Ready();
        Client.Click("Widget_Function/Sprite_LuckyDraw");
        Client.Until(() => UI.IsPanelVisible<Panel_LuckyDraw>(), 10, "the lucky wheel");
        // The wheel's rule text and the Diff label show before any top-up; the Diff label ends
        // with the count still needed.
        Assert.Contains("Label_Dec: label \"Each 100 diamonds topped up gives one spin\"", Client.Screen("Panel_LuckyDraw(Clone)"));
        Assert.Contains(" more diamonds to the next spin\"", Client.Screen("Panel_LuckyDraw(Clone)/Label_Diff"));
        // Top-ups of 60 diamonds, each paid by the test's own call, until they hold a spin (Turntable NormalCost 100); the wheel turns while spins are held.
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Recharge");
        // Loops while no spin is held. Each pass buys the Tag 1 offer (60 diamonds); two passes
        // give 120, one spin at 100 each, and the loop stops.
        while (LuckDraw.Inst.NormalRestTime == 0)
        {
            // orders is read before the click, so Orders[orders] below is the order that this
            // click adds; had lets the wait tell that this payment was credited.
            int orders = PlatformSDK.PlatformSdk.Orders.Count, had = VIPManager.Inst.VIPExp;
            ClickOn(Client.WaitFor("Panel_VIP(Clone)/Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>().First(i => i.Info.Tag == 1).transform.Find("bg").gameObject);
            // The new order starts unpaid; marking it paid is what lets the top-up be credited.
            PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
            Client.Until(() => VIPManager.Inst.VIPExp > had, 10, "the top-up credited");
        }
        Client.Click("Panel_VIP(Clone)/Sprite_Close");
        // The balances before the spins; a prize in either currency is enough for the assert
        // below.
        int gold = PLAYER.Currrencise[CurrenciesType.Gold], ruby = PLAYER.Currrencise[CurrenciesType.Diamond];
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Start");
        // Auto spin runs until the spins held are used up (NormalRestTime back to 0) and a win was
        // reported.
        Client.Until(() => LuckDraw.Inst.NormalRestTime == 0 && Client.Screen().Contains("You won"), 30, "the spins");
        // The start button's label returns to its "Auto spin (" text once the run is over.
        Client.Until(() => Client.Screen("Panel_LuckyDraw(Clone)").Contains("Label_Start: label \"Auto spin ("), 5, "the auto spin ended");
        Assert.True(PLAYER.Currrencise[CurrenciesType.Gold] > gold || PLAYER.Currrencise[CurrenciesType.Diamond] > ruby);
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Start");
        // With no spins left, Start shows the message and the wheel stays open.
        Assert.Contains("No spins left. Top up to earn one.", Client.Screen());
        Assert.True(UI.IsPanelVisible<Panel_LuckyDraw>());
        // Sprite_Switch is clicked before the wheel is closed by its own button.
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Switch");
        Client.Click("Panel_LuckyDraw(Clone)/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_LuckyDraw>());
        Client.Click("Widget_Function/Sprite_DiamondLuckyDraw");
        Client.Until(() => UI.IsPanelVisible<Panel_DiamondLuckyDraw>(), 10, "the diamond wheel");
        // The day's first single spin is free and goes through (its prize gold); then the next asks Turntable's 98.
        int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
        // The single spin button reads Free before the day's first spin.
        Assert.Contains("Free", Client.Screen("Panel_DiamondLuckyDraw(Clone)/Sprite_Single"));
        Client.Click("Panel_DiamondLuckyDraw(Clone)/Sprite_Single");
        // Waits for both the gold win and the button turning to Pay, which shows that the free
        // spin was used.
        Client.Until(() => Client.Screen().Contains("You won Gold!") && Client.Screen("Panel_DiamondLuckyDraw(Clone)/Sprite_Single").Contains("Pay"), 20, "the free spin");
        // The free spin charged no diamonds.
        Assert.Equal(diamonds, PLAYER.Currrencise[CurrenciesType.Diamond]);
        // After the free spin the single spin is priced at 98.
        Assert.Contains("Label_Single: label \"98\"", Client.Screen("Panel_DiamondLuckyDraw(Clone)"));
        UI.GetPanel<Panel_DiamondLuckyDraw>().SetVisible(false);
        // Undoes the top-ups NewPayer and this fact made.
        ItemsTests.DropTopUps();
    }

    [Fact]
    public void The_diamond_wheels_ten_spin_asks_a_top_up_with_too_few_then_takes_980_for_ten_prizes()
    {
        StartTests.NewCharacterAt(1, "Spinner");   // a character of its own: no diamonds held, top-ups of its own
        try
        {
            Ready();
            Client.Click("Widget_Function/Sprite_DiamondLuckyDraw");
            Client.Until(() => UI.IsPanelVisible<Panel_DiamondLuckyDraw>(), 10, "the diamond wheel");
            // The ten spin is priced at 980.
            Assert.Contains("Label_Ten: label \"980\"", Client.Screen("Panel_DiamondLuckyDraw(Clone)"));
            Client.Click("Panel_DiamondLuckyDraw(Clone)/Sprite_Ten");
            // With no diamonds the ten spin opens a box offering a top-up; Yes opens the VIP
            // top-up panel.
            ClickOn(BoxWith("Not enough diamonds. Recharge?").Find("Button_Yes").gameObject);
            // Top-ups of 60 diamonds and 6 extra, each paid by the test's own call, until they hold the ten spin's 980.
            Client.Click("Panel_VIP(Clone)/Sprite_Return");
            // Buys the Info.Type 1002 offer until 980 diamonds are held. Each credits 66 (the
            // offline reward fact sees 0 → 66), so from 0: 14 buys give 924 and 15 give 990, which
            // ends the loop.
            while (PLAYER.Currrencise[CurrenciesType.Diamond] < 980)
            {
                // orders is read before the click so that Orders[orders] is the new order; had
                // lets the wait see this credit only.
                int orders = PlatformSDK.PlatformSdk.Orders.Count, had = PLAYER.Currrencise[CurrenciesType.Diamond];
                ClickOn(Client.WaitFor("Panel_VIP(Clone)/Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>().First(i => i.Info.Type == 1002).transform.Find("bg").gameObject);
                PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
                Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] > had, 10, "the top-up credited");
            }
            Client.Click("Panel_VIP(Clone)/Sprite_Close");
            // Its ten prizes are TurntableExt 9-11 in turn: 4 x 3000 gold, 3 x 30 diamonds, 3 x 15000 gold.
            int gold = PLAYER.Currrencise[CurrenciesType.Gold], diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            Client.Click("Panel_DiamondLuckyDraw(Clone)/Sprite_Ten");
            // Gold: 4 × 3000 + 3 × 15000 = 57000. Diamonds: 980 paid, 3 × 30 = 90 won, e.g. 990 −
            // 980 + 90 = 100.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Gold] == gold + 57000 && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds - 980 + 90, 60, "the ten prizes");
        }
        finally
        {
            // Hides the diamond wheel before the character is deleted, whether or not the spins
            // finished.
            UI.GetPanel<Panel_DiamondLuckyDraw>().SetVisible(false);
            StartTests.DeleteAndBackToTester("Spinner");
        }
    }

    [Fact]
    public void Activity_journal_refuses_an_unreached_box_then_a_monster_killed_and_a_dungeon_won_reach_it_and_it_is_claimed_into_the_bag()
    {
        StartTests.NewCharacterAt(1, "Diarist");   // its own points and boxes
        try
        {
            // The journal's three tasks have to have arrived before the panel is opened, or its
            // rows and points could be missing.
            Client.Until(() => ActivityManager.questList.Count == 3, 30, "the journal's tasks");
            Client.Click("Widget_Function/Sprite_Journal");
            // Today's activity points start at 0 of 100.
            Assert.Contains("\"0/100\"", Client.Screen("Panel_Activity(Clone)/Label_TodayActivityValue"));
            Client.Click("Panel_Activity(Clone)/Sprite_GetReward");
            Client.Frames(20);
            // Claiming with too few points leaves the current box in its Unlock state.
            Assert.Equal(ActivityBoxState.Unlock, ActivityManager.CurBox.MyState);
            // The dungeon task's Go opens the battle menu; a dungeon run from there kills its monster and wins it.
            ClickOn(Client.WaitFor("Panel_Activity(Clone)/ScrollView/grid").transform.Cast<Transform>().First(r => r.Find("Label_Name").GetComponent<UILabel>().text == "Dungeon run").Find("Sprite_Func").gameObject);
            Assert.True(UI.IsPanelVisible<Panel_Battle>());
            QuestTests.RunDungeon();
            // The monster killed and the dungeon won together bring the points to 20.
            Client.Until(() => ActivityManager.curActivityValue == 20, 10, "the tasks' points");
            // The dungeon run may have closed the journal, so it is reopened only when it isn't
            // showing.
            if (!UI.IsPanelVisible<Panel_Activity>()) Client.Click("Widget_Function/Sprite_Journal");
            Assert.Contains("\"20/100\"", Client.Screen("Panel_Activity(Clone)/Label_TodayActivityValue"));
            Assert.Single(PLAYER.inven.Values, c => c.type_id == 1001);   // the worn Iron Sword
            Client.Click("Panel_Activity(Clone)/Sprite_GetReward");
            // With 20 points the first box can be claimed; its state turns Received.
            Client.Until(() => ActivityManager.boxList[0].MyState == ActivityBoxState.Received, 10, "the first box claimed");
            // Its Iron Sword is a second one in the bag, the worn one still one.
            Client.Until(() => PLAYER.inven.Values.Count(c => c.type_id == 1001 && !c.IsEquipped && c.pileNum == 1) == 1, 10, "its Iron Sword in the bag");
            // The equipped sword's pile is still 1, so the reward wasn't stacked onto it.
            Assert.Equal(1, PLAYER.inven.Values.Single(c => c.type_id == 1001 && c.IsEquipped).pileNum);
        }
        finally
        {
            UI.SetVisiblePanel<Panel_Activity>(false, false);
            StartTests.DeleteAndBackToTester("Diarist");
        }
    }

    [Fact]
    public void Gift_code_is_taken_once_and_a_used_code_is_refused()
    {
        Ready();
        Client.Click("Widget_Action/Sprite_System");
        // The same code is entered twice: the first time it is accepted, the second time refused
        // as used.
        foreach (var (code, text) in new[] { ("WELCOME", "Gift code accepted."), ("WELCOME", "This gift code has been used.") })
        {
            Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_Gift");
            // Types the code into the gift input, then Sprite_Ok submits it.
            Client.Type("Panel_Option(Clone)/GiftsPackage", code);
            Client.Click("Panel_Option(Clone)/GiftsPackage/Sprite_Ok");
            Client.Until(() => Client.Screen().Contains(text), 10, text);
            Client.Frames(90);
        }
        // OnClose closes the option panel through its own close handling; the assert checks that
        // it is gone.
        UI.GetPanel<Panel_Option>().OnClose();
        Assert.False(UI.IsPanelVisible<Panel_Option>());
    }

    /// <summary>
    /// Instance name of the activity calendar panel; the calendar helpers and facts build their
    /// paths on it.
    /// </summary>
    const string Entry = "Panel_ActivityEntry(Clone)";

    // The blank's template tab keeps its own name where the prefab's is named after the first tab, so the
    // calendar is read on the second tab ("2"), clicked afresh.
    static Transform OpenCalendar()
    {
        Ready();
        Client.Click("Widget_Function/Sprite_Activity");
        // When tab 2 is already on, it is clicked first so the following click always switches it
        // on again and redraws the list.
        if (Client.WaitFor(Entry + "/TabGroup/2").GetComponent<UIToggle>().value) Client.Click(Entry + "/TabGroup/2");
        Client.Click(Entry + "/TabGroup/2");
        // Returns the calendar's row grid, whose children are the event rows.
        return Client.WaitFor(Entry + "/ScrollView/grid").transform;
    }

    [Fact]
    public void Activity_calendar_joins_the_team_tower_from_the_details_and_comes_back_after()
    {
        OpenCalendar();
        // The team tower's name shows among the calendar's rows.
        Assert.Contains("Team tower", Client.Screen(Entry + "/ScrollView/grid"));
        // The first row's Sprite_Check opens its detail panel, whose title has to name the team
        // tower.
        Client.Click(Entry + "/ScrollView/grid/ListItem_ActivityEntry(Clone)#1/Sprite_Check");
        Assert.Contains("Team tower", Client.Screen("Panel_ActivityDetail(Clone)/Label_Title"));
        Client.Click("Panel_ActivityDetail(Clone)/Sprite_Join");
        // Join opens the team dungeon panel and hides the calendar.
        Assert.True(UI.IsPanelVisible<Panel_TeamDungeonItem>());
        Assert.False(UI.IsPanelVisible<Panel_ActivityEntry>());
        Client.Click("Panel_TeamDungeonItem(Clone)/Sprite_Close");
        // Closing the team dungeon panel brings the calendar back.
        Assert.True(UI.IsPanelVisible<Panel_ActivityEntry>());
        Client.Click(Entry + "/Sprite_Close");
        Assert.False(UI.IsPanelVisible<Panel_ActivityEntry>());
    }

    [Fact]
    public void Activity_calendar_keeps_a_level_locked_row_shut_and_refuses_the_exp_field_without_a_ticket()
    {
        var rows = OpenCalendar();
        try
        {
            // The second row (GetChild(1)) is the one locked by level.
            var locked = rows.GetChild(1);
            // The level need is shown in red, [ff0000], because the player's level is below it.
            Assert.Contains("Level [ff0000]99", Client.Screen(Entry + "/ScrollView/grid"));
            // The locked row's join button uses the gray sprite.
            Assert.Equal("btn_new_gray", locked.Find("Sprite_Join").GetComponent<UISprite>().spriteName);
            // The click's result isn't asserted; the checks below show that nothing opened and no
            // dungeon was entered.
            UICamera.Click(locked.Find("Sprite_Join").gameObject);
            Client.Frames(5);
            Assert.True(UI.IsPanelVisible<Panel_ActivityEntry>());
            Assert.False(PLAYER.IsInDungeonMode());
            // The world map index before the click; a refused join leaves it unchanged.
            int map = PLAYER.WrapToWorldMapIndex;
            // The third row, #3, needs a ticket; joining without one shows the message instead of
            // moving the player.
            Client.Click(Entry + "/ScrollView/grid/ListItem_ActivityEntry(Clone)#3/Sprite_Join");
            Assert.Contains("You need a ticket.", Client.Screen());
            Assert.Equal(map, PLAYER.WrapToWorldMapIndex);
        }
        finally
        {
            // Closes the calendar only when it is still up, so a failure after it closed doesn't
            // click a missing widget.
            if (UI.IsPanelVisible<Panel_ActivityEntry>()) Client.Click(Entry + "/Sprite_Close");
        }
    }

    [Fact]
    public void Goddess_pool_takes_gold_pays_more_back_then_the_diamond_pool_asks_for_a_top_up()
    {
        // A fresh character at level 1 has the gold and diamonds the comment states, which the
        // balance asserts below assume.
        StartTests.NewCharacterAt(1, "Pooler");   // 10000 gold, no diamonds
        const string Pool = "Panel_GoddessPool(Clone)";
        try
        {
            Ready();
            // The pool's data comes in with the zone; the first pool (ID 1) is expected.
            Client.Until(() => GoddessPool.curData != null, 30, "the goddess pool");
            Assert.Equal(1, GoddessPool.curData.ID);
            Client.Click("Widget_Function/Sprite_GoddessPool");
            Assert.Contains("Put in 1000 Gold", Client.Screen(Pool + "/Sprite_Btn"));
            Client.Click(Pool + "/Sprite_Btn");
            // State 1 means gold is in the pool; 10000 − 1000 = 9000.
            Client.Until(() => GoddessPool.state == 1 && PLAYER.Currrencise[CurrenciesType.Gold] == 9000, 10, "1000 gold put in");
            Assert.Contains("Collect 1500 Gold", Client.Screen(Pool + "/Sprite_Btn"));
            Client.Click(Pool + "/Sprite_Btn");
            // Collecting pays 1500, so 9000 + 1500 = 10500, and the pool moves on to ID 2.
            Client.Until(() => GoddessPool.curData.ID == 2 && PLAYER.Currrencise[CurrenciesType.Gold] == 10500, 10, "1500 collected");
            // State 0 again, so the next pool can be filled.
            Assert.Equal(0, GoddessPool.state);
            Client.Click(Pool + "/Sprite_Close");
            Client.Click("Widget_Function/Sprite_GoddessPool");
            Assert.Contains("Put in 100 Diamond", Client.Screen(Pool + "/Sprite_Btn"));
            // With no diamonds, the 100-diamond put-in opens the VIP top-up panel instead of
            // filling the pool.
            Client.Click(Pool + "/Sprite_Btn");
            Assert.True(UI.IsPanelVisible<Panel_VIP>());
            // The pool wasn't filled, so its state stays 0.
            Assert.Equal(0, GoddessPool.state);
        }
        finally
        {
            // Hides the VIP panel first, then the pool, so neither stays open for the next fact.
            UI.SetVisiblePanel<Panel_VIP>(false, false);
            UI.SetVisiblePanel<Panel_GoddessPool>(false, false);
            StartTests.DeleteAndBackToTester("Pooler");
        }
    }

    [Fact]
    public void Back_from_the_barrack_the_offline_reward_shows_and_is_taken_once()
    {
        StartTests.NewCharacterAt(1, "Idler");   // a character of its own: no diamonds held, a top-up of its own
        // uid is kept to check that the same character enters the zone again after the barrack.
        int uid = PLAYER.current_character_uid;
        Client.Click("Widget_Action/Sprite_System");
        Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_ReplaceChar");
        Client.Click("Panel_QuitToBarrack(Clone)/Button_Quit");
        // Quitting to the barrack loads the SelectCharacter scene; the wait is bounded by 90.
        Client.Until(() => Application.loadedLevelName == "SelectCharacter", 90, "the barrack");
        // The test server recorded when this character left, which the offline reward is built on.
        Assert.True(Client.Server.LeftAt.ContainsKey(uid));
        Client.WaitFor("Panel_Barracks(Clone)/Button_Enter");
        Client.Click("Panel_Barracks(Clone)/Button_Enter");
        const string Offline = "Panel_OfflineExp(Clone)";
        try
        {
            // Waits for the zone to load with this same character's actor, bounded by 120.
            Client.Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null && PLAYER.CurrentActorInfo.uid == uid, 120, "the zone");
            Client.Until(() => UI.IsPanelVisible<Panel_OfflineExp>(), 30, "the offline reward");
            // Time away is under a minute, yet one piece is offered.
            Assert.Contains("Away 0 min", Client.Screen(Offline));
            Assert.Equal(1, UI.GetPanel<Panel_OfflineExp>().Piece);
            // The double reward costs 5 diamonds a piece: without them the top-up is offered (paid by the test's own call), then it takes 5 of the 66.
            Assert.Contains("Label_Diamond: label \"5\"", Client.Screen(Offline));
            Client.Click(Offline + "/Sprite_DiamondBtn");
            // Without the 5 diamonds a box offers a top-up; Yes opens the VIP panel.
            ClickOn(BoxWith("Not enough diamonds").Find("Button_Yes").gameObject);
            Client.Click("Panel_VIP(Clone)/Sprite_Return");
            // orders is read before the click so Orders[orders] is the order this click adds.
            int orders = PlatformSDK.PlatformSdk.Orders.Count;
            ClickOn(Client.WaitFor("Panel_VIP(Clone)/Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>().First(i => i.Info.Type == 1002).transform.Find("bg").gameObject);
            PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
            // The character held no diamonds, so one Type 1002 top-up leaves exactly 66.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == 66, 10, "the top-up credited");
            Client.Click("Panel_VIP(Clone)/Sprite_Close");
            Assert.True(UI.IsPanelVisible<Panel_OfflineExp>());
            int gold = PLAYER.Currrencise[CurrenciesType.Gold], exp = PLAYER.Currrencise[CurrenciesType.Exp];
            Client.Click(Offline + "/Sprite_DiamondBtn");
            // The double claim closes the panel and takes 5 of the 66: 66 − 5 = 61.
            Client.Until(() => !UI.IsPanelVisible<Panel_OfflineExp>() && PLAYER.Currrencise[CurrenciesType.Diamond] == 61, 10, "the reward taken");
            // The piece doubled at level 1, VIP 0: 40 exp and 20 gold, as the panel showed them.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Gold] == gold + 20 && PLAYER.Currrencise[CurrenciesType.Exp] == exp + 40, 10, "its exp and gold");
            // A second claim from the panel is refused.
            UI.SetVisiblePanel<Panel_OfflineExp>(true);
            Client.Click(Offline + "/Sprite_FreeBtn");
            Client.Until(() => Client.Screen().Contains("The offline reward could not be taken."), 10, "the refusal");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
            StartTests.DeleteAndBackToTester("Idler");
        }
        // A few frames after the character's deletion let the UI settle before the next fact.
        Client.Frames(10);
    }

    [Fact]
    public void An_absence_begun_by_a_log_out_that_just_drops_the_connection_brings_the_offline_reward_too()
    {
        Ready();
        // uid is kept so the wait below can check that the same character comes back.
        int uid = PLAYER.current_character_uid;
        // The platform's log-out (SDKUtil.cs:29): the client goes to the login, its zone connection just closes.
        PlatformSDK.PlatformSdk.Logout();
        try
        {
            Client.Until(() => Application.loadedLevelName == "Login", 60, "the login");
            // Logs in again as the tester account, then enters with the character selected in the
            // barrack.
            Client.Type("Input_Id", "tester");
            Client.Type("Input_Password", "secret1");
            Client.Click("Button_Login");
            Client.Click("Panel_Barracks(Clone)/Button_Enter");
            Client.Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null && PLAYER.CurrentActorInfo.uid == uid, 120, "the zone");
            Client.Until(() => UI.IsPanelVisible<Panel_OfflineExp>(), 30, "the offline reward");
            // The free claim pays level·20 exp and level·10 gold a piece.
            int gold = PLAYER.Currrencise[CurrenciesType.Gold], exp = PLAYER.Currrencise[CurrenciesType.Exp], level = PLAYER.CurrentActorInfo.level, pieces = UI.GetPanel<Panel_OfflineExp>().Piece;
            Client.Click("Panel_OfflineExp(Clone)/Sprite_FreeBtn");
            Client.Until(() => !UI.IsPanelVisible<Panel_OfflineExp>(), 10, "the reward taken");
            // The formula uses the level and piece count read before the claim, so it holds for
            // any level or time away.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Gold] == gold + level * 10 * pieces && PLAYER.Currrencise[CurrenciesType.Exp] == exp + level * 20 * pieces, 10, "its exp and gold");
        }
        finally
        {
            // Only the offline panel needs hiding; this fact made no character of its own.
            UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
        }
        Client.Frames(10);
    }

    [Fact]
    public void Christmas_days_are_claimed_from_the_hud_window_and_a_later_day_stays_locked()
    {
        Ready();
        // Grid is the first page's row list inside the holiday panel.
        const string Xmas = "Panel_ChristmasActivity(Clone)", Grid = Xmas + "/Page1/ScrollView/Grid";
        try
        {
            Client.Click("Widget_Function/Sprite_ChristmasActivity");
            Client.Click(Xmas + "/Tabs/Sprite_Tab1");
            // Day 3 is among the rows shown, alongside the days already open.
            Assert.Contains("label \"Day 3\"", Client.Screen(Grid));
            // One row per entry of rewardChristmasList.
            Assert.Equal(PLAYER.rewardChristmasList.Count, Client.WaitFor(Grid).transform.childCount);
            int max = PLAYER.MaxChristmas;
            // Claims each open day not yet taken, from ReceiveChristmas up to MaxChristmas.
            for (int i = PLAYER.ReceiveChristmas; i < max; i++)
            {
                // Only gold is read, because the one open day pays gold.
                int gold = PLAYER.Currrencise[CurrenciesType.Gold];
                ClickOn(Client.WaitFor(Grid).transform.GetChild(i).Find("Sprite_GetBtn").gameObject);
                Client.Until(() => PLAYER.ReceiveChristmas == i + 1 && PLAYER.Currrencise[CurrenciesType.Gold] == gold + 1000, 10, "Day 1's 1000 gold");   // WelfareChristmas: the one day open pays gold
            }
            // State 0 for the first day claimed, 2 for the first day after the open ones, as in
            // the 7-day gifts.
            Assert.Equal(0, PLAYER.rewardChristmasList[0].State);
            Assert.Equal(2, PLAYER.rewardChristmasList[max].State);
            // The locked day's button refuses the click.
            Assert.False(UICamera.Click(Client.WaitFor(Grid).transform.GetChild(max).Find("Sprite_GetBtn").gameObject));
            Client.Frames(20);
            // The refused click leaves the counter at MaxChristmas.
            Assert.Equal(max, PLAYER.ReceiveChristmas);
            Client.Click(Xmas + "/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_ChristmasActivity>(false, false);
        }
        // The finally hides the panel, so the fact ends with it gone however the try went.
        Assert.False(UI.IsPanelVisible<Panel_ChristmasActivity>());
    }

    [Fact]
    public void The_holiday_exchange_without_the_materials_shows_where_to_get_the_first_one()
    {
        Ready();
        const string Xmas = "Panel_ChristmasActivity(Clone)";
        try
        {
            Client.Click("Widget_Function/Sprite_ChristmasActivity");
            Client.Click(Xmas + "/Tabs/Sprite_Tab2");
            // The first recipe row on the exchange page (Page2).
            var row = Client.WaitFor(Xmas + "/Page2/ScrollView/Grid").transform.GetChild(0);
            string recipe = Client.Screen(Xmas + "/Page2");
            Assert.Contains("label \"Feather Hat\"", recipe);
            // Only the shortfall is red; 99 is shown in [FF4040].
            Assert.Contains("Label_ItemNum1: label \"[FF4040]99[-]\"", recipe);   // short: red
            // Exchanging without the materials opens the panel that says where to get them.
            ClickOn(row.Find("Sprite_Exchange").gameObject);
            Assert.True(UI.IsPanelVisible<Panel_GetMaterialNew>());
            Assert.Contains("Items shop", Client.Screen("Panel_GetMaterialNew(Clone)"));
            // No combine panel opens, so nothing was made.
            Assert.False(UI.IsPanelVisible<Panel_CombineItem>());
        }
        finally
        {
            UI.SetVisiblePanel<Panel_GetMaterialNew>(false, false);
            UI.SetVisiblePanel<Panel_ChristmasActivity>(false, false);
        }
        Client.Frames(10);
    }

    [Fact]
    public void The_share_reward_is_taken_once_a_day()
    {
        Ready();
        const string Share = "Panel_FBShare(Clone)";
        try
        {
            Client.Click("Widget_Action/Sprite_FB");
            Client.Click(Share + "/Sprite_Share");
            // The share is recorded once LastFBTime is no longer empty.
            Client.Until(() => Singleton<SDKUtil>.inst.LastFBTime != string.Empty, 10, "the share reward");
            // After the share the button reads Shared today.
            Assert.Contains("Shared today", Client.Screen(Share + "/Sprite_Share"));
            Client.Click(Share + "/Sprite_Share");
            // A second share on the same day is refused with the message.
            Assert.Contains("You already took today's share reward.", Client.Screen());
            Client.Click(Share + "/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_FBShare>(false, false);
        }
        // Checked after finally, so it shows that the hide worked even when the try failed.
        Assert.False(UI.IsPanelVisible<Panel_FBShare>());
    }

    /// <summary>
    /// Instance name of the rankings panel; every ranking path is built on it.
    /// </summary>
    const string Ranks = "Panel_Ranks(Clone)";

    // The rankings open from the honour battle window, which needs a camp: joined as the camp window
    // does (its opener is the guild button's art).
    static Transform OpenRanks()
    {
        JoinCamp();
        Client.Click("Widget_Action/Sprite_HonorBattle");
        Client.Click("Panel_HonorBattle(Clone)/Rank");
        // Returns the rankings' tree of categories, whose children are the boards opened by the
        // facts below.
        return Client.WaitFor(Ranks + "/Tree/Grid").transform;
    }

    /// <summary>
    /// Joins a camp once per run; a player already in a camp skips the whole block, so the facts
    /// can call it in any order.
    /// </summary>
    static void JoinCamp()
    {
        Ready();
        if (!PLAYER.IsAlreadyJoin)
        {
            var select = UI.GetPanel<Panel_CampSelect>();
            // Init(false) prepares the camp choice before the panel is shown.
            select.Init(false);
            select.SetVisible(true);
            // Picks the right-hand camp and confirms it in the info box.
            Client.Click("Panel_CampSelect(Clone)/Sprite_selectR");
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            Client.Until(() => PLAYER.IsAlreadyJoin, 30, "a camp");
            // Joining leaves the camp panels open, and both are hidden so the honour window can
            // open from a clean screen.
            UI.SetVisiblePanel<Panel_CampSelect>(false, false);
            UI.SetVisiblePanel<Panel_Camp>(false, false);
        }
    }

    /// <summary>
    /// Hides the rankings and the honour window, then releases any UI wait, so that a fact that
    /// failed midway leaves nothing blocking the next one.
    /// </summary>
    static void CloseRanks()
    {
        UI.SetVisiblePanel<Panel_Ranks>(false, false);
        UI.SetVisiblePanel<Panel_HonorBattle>(false, false);
        // ReleaseWait lets UI clicks through again, in case a request left the screen waiting.
        UI.ReleaseWait();
        Client.Frames(2);
    }

    [Fact]
    public void Honour_ranks_show_the_top_three_of_the_players_camp_only()
    {
        try
        {
            OpenRanks();
            // The names are those of the player's own camp, chosen by campType; the other array
            // holds those of the opposite camp.
            string[] mine = PLAYER.campType == Util.CampType.ROYAL ? new[] { "Boris", "Ceda", "Tove" } : new[] { "Aldo", "Rinne", "Mara" };
            string[] other = PLAYER.campType == Util.CampType.ROYAL ? new[] { "Aldo", "Rinne", "Mara" } : new[] { "Boris", "Ceda", "Tove" };
            // Waits until the third name of the player's camp is shown, then reads the grid once.
            Client.Until(() => Client.Screen(Ranks + "/Content/Honor/Grid").Contains(mine[2]), 10, "the honour ranks");
            string grid = Client.Screen(Ranks + "/Content/Honor/Grid");
            foreach (string name in mine) Assert.Contains(name, grid);
            // None of the other camp's names appears on this camp's board.
            foreach (string name in other) Assert.DoesNotContain(name, grid);
            // The player is not ranked; the own line holds -1.
            Assert.Equal(-1, Singleton<HonorBattleManager>.inst.RankOwnInfo.Rank);
            Client.Click(Ranks + "/Sprite_Close");
            Assert.False(UI.IsPanelVisible<Panel_Ranks>());
        }
        finally
        {
            CloseRanks();
        }
    }

    [Fact]
    public void Family_ranks_of_a_camp_come_with_the_players_own_family_bar()
    {
        try
        {
            var tree = OpenRanks();
            ClickOn(tree.GetChild(1).Find("Sprite_Item").gameObject);
            // The second category's children are boards per camp; the index is chosen by campType,
            // 1 for ROYAL and 0 otherwise.
            var child = tree.GetChild(1).Find("Grid").GetChild(PLAYER.campType == Util.CampType.ROYAL ? 1 : 0);
            ClickOn(child.Find("Sprite_BG").gameObject);
            Client.Until(() => Client.Screen(Ranks).Contains("Total contribution"), 10, "the family ranks");
            // Only rows in use are active, so the active rows are counted and compared with
            // RankList's length.
            Assert.Equal(FamilyManager.Inst.RankList.Count, Client.WaitFor(Ranks + "/Content/Family/Grid").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        }
        finally
        {
            CloseRanks();
        }
    }

    [Fact]
    public void The_family_war_entry_ranks_the_camps_families_of_the_week_each_weekly_board_its_own_camps()
    {
        JoinCamp();
        // A second client, disposed by using at the end of the fact; it joins the camp opposite
        // the player's and makes a family there.
        using var other = new ChatTests.Other();   // a family of the other camp
        other.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_JOININ_CAMP { CampId = PLAYER.campType == Util.CampType.ROYAL ? 1 : 2 });
        // The family name takes the other client's Uid, so every run makes a new name.
        other.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_CREATE_FAMILY { name = "Elms" + other.Uid, declaration = "" });
        other.Get<Message.Server.Game.Protocol.ZC.PKS_ZC_CREATE_FAMILY>();
        // Gold is set to 1000, diamonds kept; restore puts the old balance back in finally.
        var restore = Balance(1000, PLAYER.Currrencise[CurrenciesType.Diamond]);   // the creation's price
        try
        {
            var camp = UI.GetPanel<Panel_Camp>();   // the guild button's art opens it
            camp.Init(0);
            camp.SetVisible(true);
            Client.Click("Panel_Camp(Clone)/Tab/Family");
            // RealTimeFamilyId −1 means no family; only then is one made, named Oaks.
            if (FamilyManager.Inst.RealTimeFamilyId == -1)
            {
                Client.Click("Panel_Camp(Clone)/Family/List/Create");
                Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Oaks");
                Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
            }
            // Waits until the family's data and its detail panel are both up.
            Client.Until(() => FamilyManager.Inst.CurInfo != null && UI.IsPanelVisible<Panel_FamilyDetail>(), 10, "the family");
            string mine = FamilyManager.Inst.CurInfo.Name;
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Rank");
            Client.Until(() => Client.Screen(Ranks + "/Content/Week/Grid").Contains(mine), 10, "the week's ranks");
            // FindIndex is 0-based, so the place is index + 1; a name missing from the list gives
            // 0.
            int place = FamilyBattleManager.inst.RankList.FindIndex(f => f.Name == mine) + 1;   // its row's number
            // The own line gives the family's place in the list.
            Assert.Equal(place, FamilyBattleManager.inst.RankOwnInfo.Rank);   // the own line: its place, not its id
            Assert.Equal("Label_Rank: label \"" + place + "\"", Client.Screen(Ranks + "/Content/Week/Label_Rank").Trim());
            Assert.Contains("Weekly war", Client.Screen(Ranks + "/Tree"));
            Assert.DoesNotContain("Honor", Client.Screen(Ranks + "/Tree"));
            // The week board's RankType follows the player's camp: 4 for ROYAL, 3 otherwise.
            Assert.Equal(PLAYER.campType == Util.CampType.ROYAL ? 4 : 3, FamilyBattleManager.inst.RankType);
            // The other camp's family isn't on this camp's weekly board.
            Assert.DoesNotContain("Elms", Client.Screen(Ranks + "/Content/Week/Grid"));
            // The other camp's weekly board lists its families only.
            Client.Click(Ranks + "/Tree/Grid/ListItem_RankTop(Clone)/Grid/ListItem_RankChild(Clone)#" + (PLAYER.campType == Util.CampType.ROYAL ? 1 : 2) + "/Sprite_BG");
            Client.Until(() => Client.Screen(Ranks + "/Content/Week/Grid").Contains("Elms" + other.Uid), 10, "the other camp's week");
            // On the other camp's board the player's own family is not shown.
            Assert.DoesNotContain(mine, Client.Screen(Ranks + "/Content/Week/Grid"));
        }
        finally
        {
            restore();
            CloseRanks();
            UI.SetVisiblePanel<Panel_FamilyBattleEntry>(false, false);
            // Leaves the family made or joined during the fact, answering the confirm box, so a
            // later fact starts with none.
            if (FamilyManager.Inst.RealTimeFamilyId != -1)
            {
                FamilyManager.Inst.Quit();
                Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
                Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1, 10, "the family left");
            }
            UI.SetVisiblePanel<Panel_FamilyDetail>(false, false);
            UI.SetVisiblePanel<Panel_Camp>(false, false);
            Client.Frames(2);
        }
    }

    [Fact]
    public void Family_dungeon_ranks_list_the_first_clears_the_best_single_hits_and_the_total_damage()
    {
        try
        {
            var tree = OpenRanks();
            // The fourth category holds the family dungeon boards: first clears, single hits and
            // total damage.
            var dungeon = tree.GetChild(3);
            ClickOn(dungeon.Find("Sprite_Item").gameObject);
            ClickOn(dungeon.Find("Grid").GetChild(0).Find("Sprite_BG").gameObject);
            // Waits for the first clears board to fill before reading it.
            Client.Until(() => Client.Screen(Ranks + "/Content/FamilyDungeon/FastPass/Grid").Contains("Ravens"), 10, "the first clears");
            Assert.Contains("Leader Aldo", Client.Screen(Ranks + "/Content/FamilyDungeon/FastPass/Grid"));
            Assert.Equal(6, Client.WaitFor(Ranks + "/Content/FamilyDungeon/FastPass/Grid").transform.childCount); // its rows, the blank ones too
            ClickOn(dungeon.Find("Grid").GetChild(1).Find("Sprite_BG").gameObject);
            Client.Until(() => Client.Screen(Ranks + "/Content/FamilyDungeon/SingleDamage/Grid").Contains("Ceda"), 10, "the best hits");
            // Switching boards hides the first clears grid, so it is no longer found on screen.
            Assert.Null(Player.ScreenText.Find(Ranks + "/Content/FamilyDungeon/FastPass/Grid"));
            // The single hits board always has ten rows.
            Assert.Equal(10, Client.WaitFor(Ranks + "/Content/FamilyDungeon/SingleDamage/Grid").transform.childCount);
            Assert.Equal(10000, FamilyDungeonManager.Inst.MSingleHis.Rank);   // not among them
            ClickOn(dungeon.Find("Grid").GetChild(2).Find("Sprite_BG").gameObject);
            // Third board: the total damage by family.
            Client.Until(() => Client.Screen(Ranks + "/Content/FamilyDungeon/FamilyDamage/Grid").Contains("Aldo"), 10, "the total damage");
            Assert.Contains("Ceda", Client.Screen(Ranks + "/Content/FamilyDungeon/FamilyDamage/Grid"));
            Assert.Contains("label \"My rankUnranked\"", Client.Screen(Ranks + "/Content/FamilyDungeon"));   // no rank: -1
        }
        finally
        {
            CloseRanks();
        }
    }

    [Fact]
    public void Couples_rank_lists_the_happiest_couples_without_the_players_bar()
    {
        try
        {
            var tree = OpenRanks();
            ClickOn(tree.GetChild(2).Find("Sprite_Item").gameObject);
            // Waits until the two couples have come in before reading the grid.
            Client.Until(() => WeddingManager.inst.rankings.Count == 2, 10, "the couples");
            string grid = Client.Screen(Ranks + "/Content/Happiness/Grid");
            Assert.Contains("Aldo", grid);
            Assert.Contains("Happiness 520", grid);
            Assert.Contains("Ceda", grid);
            // The player isn't ranked; the own rank is −1 and no bar is shown for it.
            Assert.Equal(-1, WeddingManager.inst.myRankingInfo.rank);
        }
        finally
        {
            CloseRanks();
        }
    }

    [Fact]
    public void Free_raid_tickets_are_taken_once_from_the_activity_popup_then_the_row_is_ticked()
    {
        Ready();
        // Waits for the quest with this name to arrive.
        Client.Until(() => ActivityManager.questList.Exists(q => q.Name == "Free raid tickets"), 30, "the activity quests");
        // The quest object is kept so that its state can be read after the claim.
        var quest = ActivityManager.questList.Find(q => q.Name == "Free raid tickets");
        try
        {
            Client.Click("Widget_Function/Sprite_Journal");
            // The row is found by its name label, not by its place in the grid.
            var row = Client.WaitFor("Panel_Activity(Clone)/ScrollView/grid").transform.Cast<Transform>().First(r => r.Find("Label_Name").GetComponent<UILabel>().text == quest.Name);
            Assert.Equal("0/1", row.Find("Label_Count").GetComponent<UILabel>().text);
            // The Sprite_Func button opens the reward pop-up.
            ClickOn(row.Find("Sprite_Func").gameObject);
            Assert.Contains("Raid tickets", Client.Screen("Panel_ActivityReward(Clone)/Label_Num"));
            Client.Click("Panel_ActivityReward(Clone)/Sprite_Btn");
            // Finish once the pop-up's button took the reward.
            Client.Until(() => quest.MyState == ActivityState.Finish);
            Client.Until(() => Client.Screen().Contains("Raid tickets x2"), 5, "the tickets");
            Assert.False(UI.IsPanelVisible<Panel_ActivityReward>());
            // The row is looked up again after the claim, since the grid may have been redrawn.
            row = Client.WaitFor("Panel_Activity(Clone)/ScrollView/grid").transform.Cast<Transform>().First(r => r.Find("Label_Name").GetComponent<UILabel>().text == quest.Name);
            Assert.Equal("1/1", row.Find("Label_Count").GetComponent<UILabel>().text);
            // The button shows the ok sprite.
            Assert.Equal("ok", row.Find("Sprite_Func").GetComponent<UISprite>().spriteName);
            Client.Click("Panel_Activity(Clone)/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_ActivityReward>(false, false);
            UI.SetVisiblePanel<Panel_Activity>(false, false);
        }
    }

    [Fact]
    public void In_the_PVE_exp_stage_the_reward_view_lists_the_stages_drops_with_their_exp_and_gold_credited()
    {
        Ready();
        // The exp from the stand-in's own count, which a test before may have set back by hand.
        int exp = Client.Server.Accounts["tester"].Characters.Find(c => c.uid == PLAYER.current_character_uid).exp, gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        // Opens the battle menu's single dungeon entry on row 1.
        QuestTests.OpenEntry(1);   // the Wolf Den's row in the battle menu's single dungeons
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Enter");
        // Zone 2001 is the dungeon entered here; the wait also needs the actor to exist.
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2001 && PLAYER.CurrentActor != null, 20, "the dungeon");
        try
        {
            // The stand-in's drops on arrival: 2 Wolf Pelts, 300 gold and two monsters' 10 exp, the exp and gold the player's too.
            Client.Until(() => PLAYER.PVERewards.Count == 1 && PLAYER.Currrencise[CurrenciesType.Exp] == exp + 20 && PLAYER.Currrencise[CurrenciesType.GOLD] >= gold + 300, 10, "the stage's drops");
            Client.Click("Widget_LeaveDungeon/Sprite_CheckReward");
            Assert.True(UI.IsPanelVisible<Panel_PVEReward>());
            string view = Client.Screen("Panel_PVEReward(Clone)");
            // One row, for the drops listed in the reward view.
            Assert.Equal(1, Client.WaitFor("Panel_PVEReward(Clone)/ScrollView/Grid").transform.childCount);
            Assert.Contains("Label_ResCount: label \"x2\"", view);
            Assert.Contains("\"Exp +20\"", view);
            Assert.Contains("\"Gold +300\"", view);
            Client.Click("Panel_PVEReward(Clone)/Sprite_Close");
            Assert.False(UI.IsPanelVisible<Panel_PVEReward>());
        }
        finally
        {
            UI.SetVisiblePanel<Panel_PVEReward>(false, false);
            // Leaves the dungeon and confirms, whether or not the asserts passed.
            Client.Click("Widget_LeaveDungeon/Grid/Sprite_LeaveDungeon");
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            // Waits, bounded by 10, for the result panel before leaving it.
            Client.WaitFor("Panel_DungeonRes(Clone)/Label_ExpVal", 10);
            QuestTests.LeaveResult();
            // Zone 2 is where the character returns after the dungeon.
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null, 20, "the way back");
        }
    }

    [Fact]
    public void First_recharge_pack_stays_locked_while_unpaid_then_is_claimed_once_the_top_up_is_paid()
    {
        ItemsTests.NewPayer();
        Ready();
        // FirReward is cast to GiftPack1; its State is read at each step below.
        var gift = (GiftPack1)GiftPackManager.GetGiftByName("FirReward");
        const string Recharge = "Panel_WelfareActivity(Clone)";
        try
        {
            Client.Click("Widget_Function/Sprite_Recharge");
            // RechargeTab(1) makes sure page 1 is shown; curGiftPack must then be the FirReward
            // pack.
            RechargeTab(1);
            Assert.Same(gift, GiftPackManager.curGiftPack);
            // A top-up that another test paid may have opened the pack already.
            if (gift.State == 0)
            {
                Assert.Contains("Top up now", Client.Screen(Recharge + "/Page1/Sprite_Gift1Pay/Label_Gift1Pay"));
                int orders = PlatformSDK.PlatformSdk.Orders.Count;
                Client.Click(Recharge + "/Page1/Sprite_Gift1Pay");
                var item = Client.WaitFor("Panel_VIP(Clone)/Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>().First(i => i.Info.Tag == 1);
                ClickOn(item.transform.Find("bg").gameObject);
                // The click added exactly one order, and it is still unpaid.
                Assert.Equal(orders + 1, PlatformSDK.PlatformSdk.Orders.Count);
                Assert.Equal(PlatformSDK.PayState.Unpaid, PlatformSDK.PlatformSdk.Orders.Last().State);
                // An unpaid order doesn't open the pack.
                Assert.Equal(0, gift.State);
                Assert.Contains("Top up now", Client.Screen(Recharge + "/Page1/Sprite_Gift1Pay/Label_Gift1Pay"));
                // Marking the order paid opens the pack.
                PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders.Last().OrderId);
                Client.Until(() => gift.State == 1, 10, "the pack opened by the paid top-up");
                UI.SetVisiblePanel<Panel_VIP>(false, false);
            }
            Client.Frames(5);
            Assert.Contains("Claim", Client.Screen(Recharge + "/Page1/Sprite_Gift1Pay/Label_Gift1Pay"));
            Client.Click(Recharge + "/Page1/Sprite_Gift1Pay");
            Client.Until(() => gift.State == 2, 10, "the claim");
            // After the claim the first tab is gone from the tab list.
            Assert.Null(Player.ScreenText.Find(Recharge + "/ScrollView1/grid/1"));
            Client.Click(Recharge + "/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_VIP>(false, false);
            UI.SetVisiblePanel<Panel_WelfareActivity>(false, false);
        }
        Assert.False(UI.IsPanelVisible<Panel_WelfareActivity>());
        // Undoes the top-ups NewPayer and this fact made.
        ItemsTests.DropTopUps();
    }

    // A recharge pack's tab, shown afresh: the tab last shown is still on when the panel opens again.
    static void RechargeTab(int n)
    {
        const string Tabs = "Panel_WelfareActivity(Clone)/ScrollView1/grid/";
        // If tab n is already on, another tab (3 for n == 2, else 2) is clicked first, so that
        // clicking n switches the page on and redraws it.
        if (Client.WaitFor(Tabs + n).GetComponent<UIToggle>().value) Client.Click(Tabs + (n == 2 ? 3 : 2));
        Client.Click(Tabs + n);
    }

    // Each page's bottom button acts on its own page only; the growth fund and a Santo fund offer
    // reach the platform SDK, which leaves them unpaid.
    [Fact]
    public void The_funds_purchases_are_refused_unpaid_and_a_page_shows_no_other_pages_button()
    {
        Ready();
        const string Recharge = "Panel_WelfareActivity(Clone)", Btm = Recharge + "/PageOther/btmbg/";
        // The order count before the purchases; every order after it is checked below.
        int orders = PlatformSDK.PlatformSdk.Orders.Count;
        try
        {
            Client.Click("Widget_Function/Sprite_Recharge");
            RechargeTab(2);
            Client.Click(Btm + "1/Sprite_Gift2Pay");
            // The growth fund's pay button added one order.
            Assert.Equal(orders + 1, PlatformSDK.PlatformSdk.Orders.Count);
            RechargeTab(3);
            // Switching to page 3 turned page 2's toggle off.
            Assert.False(Client.WaitFor(Recharge + "/ScrollView1/grid/2").GetComponent<UIToggle>().value);   // one tab on
            // Page 3 doesn't show page 2's pay button.
            Assert.Null(Player.ScreenText.Find(Btm + "1/Sprite_Gift2Pay"));
            Client.Click(Recharge + "/PageOther/ScrollView2/gift3/ListItem_WelfareActivity(Clone)#2/Sprite_Btn");
            // The second offer's order has the product name santo_2.
            Assert.Equal("santo_2", PlatformSDK.PlatformSdk.Orders.Last().ProductName);
            // Every order made in this fact is still unpaid.
            Assert.All(PlatformSDK.PlatformSdk.Orders.Skip(orders), o => Assert.Equal(PlatformSDK.PayState.Unpaid, o.State));
            // The growth fund is not marked paid.
            Assert.False(((GiftPack2)GiftPackManager.GetGiftByName("GrowthFund")).IsPay);
            RechargeTab(4);
            Assert.Same(GiftPackManager.GetGiftByName("Continous"), GiftPackManager.curGiftPack);
            // Page 4 doesn't show page 3's get button.
            Assert.Null(Player.ScreenText.Find(Btm + "3/Sprite_Gift4Get"));
            Assert.Matches("Label_Text51: label \"Ends in [0-9]+ d ", Client.Screen(Recharge));   // its timer, said once
            Client.Click(Recharge + "/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_WelfareActivity>(false, false);
        }
    }

    // The diamond spend page's count of the day's diamonds (what the server last sent) is cleared when
    // the page is first shown on a new day, made by putting back a day the day RefreshTimer holds for the pack.
    [Fact]
    public void The_diamond_spend_page_counts_the_days_diamonds_afresh_on_a_new_day()
    {
        Ready();
        var gift = (GiftPack8)GiftPackManager.GetGiftByName("DailyCostDiamond");
        // Reads the private mPackDays field of RefreshTimer by reflection; the test writes the
        // pack's day into it.
        var days = (System.Collections.Generic.Dictionary<string, System.DateTime>)typeof(RefreshTimer)
            .GetField("mPackDays", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(RefreshTimer.inst);
        // The day's spent diamonds are kept to be restored in finally.
        int spent = PLAYER.Currrencise[CurrenciesType.DailyUsedDiamond];
        try
        {
            // Sets the day's spent diamonds to 7 for the first pass.
            PLAYER.Currrencise[CurrenciesType.DailyUsedDiamond] = 7;
            for (int day = 0; day < 2; day++)
            {
                Client.Click("Widget_Function/Sprite_Recharge");
                RechargeTab(8);
                Assert.Same(gift, GiftPackManager.curGiftPack);
                // First pass shows 7; after the day goes back, the second pass shows 0.
                Assert.Equal(day == 0 ? 7 : 0, gift.AlreadyPay);
                Client.Click("Panel_WelfareActivity(Clone)/Sprite_Close");
                // Setting the day to yesterday makes the next showing count as a new day.
                days["DailyCostDiamond"] = System.DateTime.Today.AddDays(-1);
            }
        }
        finally
        {
            // Puts the day back to today, and the spent count back to what it was.
            days["DailyCostDiamond"] = System.DateTime.Today;
            PLAYER.Currrencise[CurrenciesType.DailyUsedDiamond] = spent;
            UI.SetVisiblePanel<Panel_WelfareActivity>(false, false);
        }
    }

    // On a character of its own at level 10, by the test's own paid orders: the growth fund bought opens its level-10 row, claimed
    // for its diamonds (GrowthFundExt Reward); two 60-diamond top-ups reach the cumulative pack's 100 row, claimed for its diamonds.
    [Fact]
    public void The_growth_funds_first_row_and_a_cumulative_top_up_row_are_claimed_once_paid()
    {
        // A level-10 character, so the fund's first row (level 10) can be claimed.
        StartTests.NewCharacterAt(10, "Funder");
        const string Recharge = "Panel_WelfareActivity(Clone)", Grid = Recharge + "/PageOther/ScrollView2/";
        try
        {
            var fund = (GiftPack2)GiftPackManager.GetGiftByName("GrowthFund");
            Client.Click("Widget_Function/Sprite_Recharge");
            RechargeTab(2);
            // orders and diamonds are read before the buy; Orders[orders] is the fund's new order.
            int orders = PlatformSDK.PlatformSdk.Orders.Count, diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            Client.Click(Recharge + "/PageOther/btmbg/1/Sprite_Gift2Pay");
            PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
            // Once paid, row 0 (level 10) is open, state 1.
            Client.Until(() => fund.IsPay && fund.stateList[0] == 1, 10, "the fund bought");
            Assert.Equal(0, fund.stateList[1]);   // level 20's
            // Redraws page 2 after the buy so the row shows its claim button.
            RechargeTab(2);
            Client.Click(Grid + "gift2/ListItem_WelfareActivity(Clone)#2/Sprite_Btn");
            // The level-10 row pays 100 diamonds and its state turns 2.
            Client.Until(() => fund.stateList[0] == 2 && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 100, 10, "the level-10 row claimed");

            var accumulate = (GiftPack4)GiftPackManager.GetGiftByName("AccumulateReward");
            ItemsTests.PaidTopUp();
            ItemsTests.PaidTopUp();
            // Two top-ups of 60 make 120, reaching the 100 row.
            Client.Until(() => accumulate.AlreadyPay == 120 && accumulate.stateList[0] == 1, 10, "the 100 row reached");
            RechargeTab(5);
            // diamonds is read again, after the top-ups, so only the claim is counted.
            diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            Client.Click(Grid + "gift4/ListItem_WelfareActivity(Clone)#1/Sprite_Btn");
            // The 100 row pays 100 diamonds and its state turns 2.
            Client.Until(() => accumulate.stateList[0] == 2 && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 100, 10, "the 100 row claimed");
            Assert.Equal(0, accumulate.stateList[1]);
            // The next row needs 500: 500 − 120 = 380 to go.
            Assert.Matches("(?s)\"Recharge 500 diamonds\".*\"380 diamonds to go\"", Client.Screen(Grid + "gift4/ListItem_WelfareActivity(Clone)#2"));
            Client.Click(Recharge + "/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_WelfareActivity>(false, false);
            StartTests.DeleteAndBackToTester("Funder");
        }
    }

    // By use, on a character of its own: the red packet wall's second packet spends 10 diamonds (its first prize), which the
    // diamond-spend packs count (currencies 29, 30): the day's first row shows 90 to go.
    [Fact]
    public void Diamonds_spent_on_a_red_packet_move_the_diamond_spend_packs()
    {
        // A fresh level-1 character, holding no diamonds, so the balances below are absolute.
        StartTests.NewCharacterAt(1, "Spendthrift");
        try
        {
            OpenTab(5, "RedPackView/Grid");
            ClickOn(Pack(0));
            ClickOn(BoxWith("for free").Find("Button_Yes").gameObject);
            // The first packet pays 10, so the character holds 10.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == 10, 10, "the first packet's diamonds");
            ClickOn(Pack(1));
            ClickOn(BoxWith("for 10 Diamond").Find("Button_Yes").gameObject);
            // The 10 spent are counted both in the day's spend and in the current spend.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.DailyUsedDiamond] == 10 && PLAYER.Currrencise[CurrenciesType.CurrentUsedDiamond] == 10, 10, "the diamonds spent");
            Close();
            Client.Click("Widget_Function/Sprite_Recharge");
            RechargeTab(8);
            // The daily spend pack reads 10.
            Assert.Equal(10, ((GiftPack8)GiftPackManager.GetGiftByName("DailyCostDiamond")).AlreadyPay);
            // The day's first row shows 90 to go after 10 spent.
            Assert.Contains("\"90 diamonds to go\"", Client.Screen("Panel_WelfareActivity(Clone)/PageOther/ScrollView2/gift8"));
            RechargeTab(9);   // the diamonds spent in all
            Assert.Contains("\"Spend 500 diamonds in all\"", Client.Screen("Panel_WelfareActivity(Clone)/PageOther/ScrollView2/gift9"));
            Client.Click("Panel_WelfareActivity(Clone)/Sprite_Close");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_WelfareActivity>(false, false);
            // The welfare panel is hidden too, in case the fact failed before Close.
            UI.SetVisiblePanel<Panel_Welfare>(false, false);
            StartTests.DeleteAndBackToTester("Spendthrift");
        }
    }

    // The HUD's discount button opens the first page still offering something. Before a first top-up
    // that is page 1, whose button goes to the top-ups; once the first recharge pack's test has paid it, the Santo fund page, whose
    // offer goes to its welfare tab.
    [Fact]
    public void The_discount_button_opens_the_first_offer_left_and_its_button_goes_where_to_take_it()
    {
        Ready();
        const string Page = "Panel_Discount(Clone)/PageRoot/";
        // The discount page depends on whether the first recharge pack has been paid.
        var first = (GiftPack1)GiftPackManager.GetGiftByName("FirReward");
        try
        {
            Client.Click("Widget_Function/Sprite_Discount");
            Assert.True(UI.IsPanelVisible<Panel_Discount>());
            // State 0: not paid yet, so page 1 is shown.
            if (first.State == 0)
            {
                Client.WaitFor(Page + "1");
                Assert.Null(Player.ScreenText.Find(Page + "2"));
                Assert.Contains("First top-up from ¥", Client.Screen("Panel_Discount(Clone)/Label_TitleP11"));
                Client.Click("Panel_Discount(Clone)/Sprite_P1Btn");   // blank prefab: the page's widgets stand at its root
                // Page 1's button opens the VIP top-ups.
                Assert.True(UI.IsPanelVisible<Panel_VIP>());
            }
            else
            {
                // After payment, page 1 isn't shown.
                Assert.Null(Player.ScreenText.Find(Page + "1"));
                var offer = Client.WaitFor(Page + "2/grid").transform.GetChild(0);
                Assert.Contains("Buy for ¥6", Client.Screen(Page + "2/grid/" + offer.name + "/Label_Btn"));
                ClickOn(offer.Find("Sprite_Btn").gameObject);
                Assert.True(UI.IsPanelVisible<Panel_WelfareActivity>());
                // The offer's button opens the welfare panel on the Santo fund.
                Assert.Same(GiftPackManager.GetGiftByName("SantoFund"), GiftPackManager.curGiftPack);
            }
            // In either branch the discount panel closes once its button is used.
            Assert.False(UI.IsPanelVisible<Panel_Discount>());
        }
        finally
        {
            UI.SetVisiblePanel<Panel_Discount>(false, false);
            UI.SetVisiblePanel<Panel_VIP>(false, false);
            UI.SetVisiblePanel<Panel_WelfareActivity>(false, false);
        }
    }

    // A pushed pack that doesn't pop (Shop_TriggerGift 28, TruggerType 4) brings the pop-up's page 4,
    // whose banner opens the gift shop (15) with it. Level 25 on both sides: the server offers it with the next request.
    [Fact]
    public void A_pushed_pack_that_does_not_pop_shows_the_popup_whose_banner_opens_the_gift_shop()
    {
        Ready();
        // me is the server's record of this character; its level is changed along with the
        // client's.
        Client.Server.FindByCharacter(PLAYER.current_character_uid, out var me);
        // Both levels are kept to be restored in finally.
        int level = PLAYER.CurrentActorInfo.level, serverLevel = me.level;
        try
        {
            // Both sides are set to 25 so that the offer follows with the next request.
            PLAYER.CurrentActorInfo.level = me.level = 25;
            Client.Click("Widget_Function/Sprite_Shop");
            // The shop click brings the pop-up's page 4, bounded by 10.
            Client.WaitFor("Panel_Popup(Clone)/PageRoot/4", 10);
            // The pushed pack does not pop the gift pack panel.
            Assert.False(UI.IsPanelVisible<Panel_GiftPack>());
            Client.Click("Panel_Popup(Clone)/PageRoot/4/Texture");
            Assert.False(UI.IsPanelVisible<Panel_Popup>());
            // The banner opens shop 15.
            Assert.Equal(15, Panel_ShopSystem.curShop.ID);
            Client.Until(() => Client.Screen("Panel_ShopSystem(Clone)/ScrollView/Grid").Contains("Label_Price1: label \"300\""), 10, "the gift shop's goods");
        }
        finally
        {
            // Restores both levels so the other facts see the character as it was.
            PLAYER.CurrentActorInfo.level = level; me.level = serverLevel;
            UI.SetVisiblePanel<Panel_Popup>(false, false);
            if (UI.IsPanelVisible<Panel_ShopSystem>()) Client.Click("Panel_ShopSystem(Clone)/Sprite_Close");
        }
        Assert.False(UI.IsPanelVisible<Panel_ShopSystem>());
    }

    // A new sign-in finds the character as it was left: a red packet's diamonds and the VIP total still held, Day 1 of the 7-day gifts and the gift code WELCOME refused the second time.
    [Fact]
    public void After_a_new_sign_in_a_red_packets_diamonds_and_the_vip_total_are_held_and_day_1_and_the_gift_code_are_refused()
    {
        // Submits the WELCOME code and waits for the given text, then closes the option panel.
        void Code(string text)
        {
            Client.Click("Widget_Action/Sprite_System");
            Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_Gift");
            Client.Type("Panel_Option(Clone)/GiftsPackage", "WELCOME");
            Client.Click("Panel_Option(Clone)/GiftsPackage/Sprite_Ok");
            Client.Until(() => Client.Screen().Contains(text), 10, text);
            UI.GetPanel<Panel_Option>().OnClose();
        }
        StartTests.NewCharacterAt(1, "Holder");
        try
        {
            // A fresh character starts with no days taken.
            Client.Until(() => PLAYER.ReceiveDaySeven == 0, 10, "its own gifts");
            // The VIP exp expected after one top-up: the current total + 60.
            int exp = VIPManager.Inst.VIPExp + 60;
            ItemsTests.PaidTopUp();
            OpenTab(1, "ScrollView/Grid");
            ClickRow("ScrollView/Grid", 0, "Sprite_GetBtn");
            // Day 1 taken before the new sign-in.
            Client.Until(() => PLAYER.ReceiveDaySeven == 1, 10, "Day 1");
            Client.Click(Welfare + "/Tabs/Sprite_Tab5");
            // Diamonds read before the packet, to check its 10 later.
            int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            ClickOn(Pack(0));
            ClickOn(BoxWith("for free").Find("Button_Yes").gameObject);
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 10, 10, "the packet's diamonds");
            Close();
            Code("Gift code accepted.");

            // Goes back to the barrack and enters again: a new sign-in.
            StartTests.BackToBarrack();
            StartTests.EnterSelected();
            // The packet's diamonds are still held after the new sign-in.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 10, 10, "the packet's diamonds held");
            Assert.Equal(exp, VIPManager.Inst.VIPExp);   // and the VIP total, which the world entry brought
            Assert.Equal(1, PLAYER.ReceiveDaySeven);   // the welfare snapshot comes before the coins
            var days = OpenTab(1, "ScrollView/Grid");
            // Day 1 is already taken, so its button refuses the click.
            Assert.False(UICamera.Click(days[0].Find("Sprite_GetBtn").gameObject));
            Client.Frames(20);
            Assert.Equal(1, PLAYER.ReceiveDaySeven);
            Close();
            // The code used before the new sign-in is refused now.
            Code("This gift code has been used.");
        }
        finally { StartTests.DeleteAndBackToTester("Holder"); }
    }

    [Fact]
    public void The_level_rewards_reached_pay_their_rows_and_the_next_stays_locked()
    {
        // Level 20 reaches the rewards for levels 10 and 20.
        StartTests.NewCharacterAt(20, "Climber");   // a character of its own, at level 20: the rewards pay diamonds
        try
        {
            OpenTab(3, "ScrollView/Grid");
            // Level 10 pays 2000 gold, level 20 its 50 diamonds (WelfareLevel).
            int[][] paid = { new[] { 2000, 0 }, new[] { 0, 50 } };
            for (int i = 0; i < 2; i++)
            {
                int gold = PLAYER.Currrencise[CurrenciesType.Gold], diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
                // Each row is open (State 1) before the claim.
                Assert.Equal(1, PLAYER.rewardLevelList[i].State);
                ClickRow("ScrollView/Grid", i, "Sprite_GetBtn");
                // The label gives the level, 10·i + 10: i = 0 gives 10, i = 1 gives 20.
                Client.Until(() => PLAYER.Currrencise[CurrenciesType.Gold] == gold + paid[i][0] && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + paid[i][1], 10, "level " + (10 * i + 10) + "'s reward");
            }
            // ReceiveLevel is the last level whose reward was taken, 20.
            Assert.Equal(20, PLAYER.ReceiveLevel);
            Assert.Equal(2, PLAYER.rewardLevelList[2].State);   // level 30's, not reached
            Assert.False(UICamera.Click(Client.WaitFor(Welfare + "/ScrollView/Grid").transform.GetChild(2).Find("Sprite_GetBtn").gameObject));
            Client.Frames(20);
            Assert.Equal(20, PLAYER.ReceiveLevel);
            // A new character holds only the 50 diamonds from level 20.
            Assert.Equal(50, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Close();
        }
        finally
        {
            UI.SetVisiblePanel<Panel_Welfare>(false, false);
            StartTests.DeleteAndBackToTester("Climber");
        }
    }
}
