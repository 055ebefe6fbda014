/*
 * Drives the bag, gear, shop, top-up, VIP and mail screens through the shared Client: each test
 * clicks UI paths, then runs frames until PLAYER's state or a label shows the expected change. The
 * helpers build click paths (Row adds the "#N" that picks among same-named clones), open and close
 * panels, and put gear on or take it off. Every test runs on the one tester character and client,
 * so each closes what it opened, often in a finally block, and sells off what it added. Tests that
 * spend gold or diamonds, or need another level, make their own character with
 * StartTests.NewCharacterAt and delete it afterwards.
 */
using System.Linq;
using Message.Server.Game.Protocol.ZC;
using Share;
using Xunit;

// The bag and equipment, the shop, recharge and VIP, and the mail.
public class ItemsTests
{
    static void Ready()
    {
        // InZone only waits for the zone and the actor, so this also waits for the bag, letting
        // Held and PLAYER.inven reads find the items.
        Client.InZone();
        // Until throws a TimeoutException naming "the bag" if the inventory is still empty after
        // 30 seconds.
        Client.Until(() => PLAYER.inven.Count > 0, 30, "the bag");
    }

    static Panel_PackageNew OpenBag()
    {
        // Ready comes first, so a test may begin with OpenBag even when no earlier test brought
        // the client into the world.
        Ready();
        // Client.Click waits for the button to be active and then runs two frames, so the panel
        // exists by the time GetPanel looks for it.
        Client.Click("Widget_Action/Sprite_Inventory");
        // The returned panel is what tests later hand to Close.
        return UI.GetPanel<Panel_PackageNew>();
    }

    // The path of the first row of T under grid that matches, with the #N that a typed line takes.
    static string Row<T>(string grid, System.Func<T, bool> match) where T : UnityEngine.MonoBehaviour
    {
        // The lambda returns null until some row matches, and Until treats null as not found and
        // runs another frame. The grid is fetched again on each try, because it may be rebuilt.
        var rows = Client.Until(() => { var r = Client.WaitFor(grid).GetComponentsInChildren<T>(); return r.Any(match) ? r : null; }, 10, "a row in " + grid);
        // Of several matching rows, the first in child order is the one picked.
        var row = rows.First(match);
        // N counts the rows before the match that share its GameObject name, plus one. For rows
        // named A, B, A, A where the third is the match, the path is "grid/A#2".
        return grid + "/" + row.name + "#" + (rows.TakeWhile(r => r != row).Count(r => r.name == row.name) + 1);
    }

    static string Cell(int typeId)
    {
        // Cells with no CardInfo are skipped, so empty cells never match a type.
        return Row<ListItem_ItemNew>("Panel_PackageNew(Clone)/ScrollView/Grid", c => c.CardInfo != null && c.CardInfo.type_id == typeId);
    }

    /// <summary>
    /// Calls the panel's own close rather than clicking a button; the three frames let it go
    /// inactive before the next lookup.
    /// </summary>
    static void Close(IPanel panel) { panel.OnButtonClose(); Client.Frames(3); }

    // The cell of worn gear on the character sheet beside the bag.
    static string SheetCell(CardInfo gear)
    {
        // The match is by reference, so the CardInfo passed must be the very object the sheet row
        // holds, as Held returns from PLAYER.inven.
        return Row<ListItem_ItemNew>("Panel_CharacterInfo(Clone)/Equip/Grid", c => c.CardInfo == gear);
    }

    /// <summary>
    /// Gives null when none of that type is held. With several of one type, which one comes first
    /// follows the dictionary's order.
    /// </summary>
    static CardInfo Held(int typeId) { return PLAYER.inven.Values.FirstOrDefault(c => c.type_id == typeId); }

    // Puts the gear on for the test (undone by TakeOff) as a user does: its bag cell, then Equip.
    static bool Wear(CardInfo gear)
    {
        // A false return tells the caller this call put nothing on, so it must not take the gear
        // off in cleanup.
        if (gear.IsEquipped) return false;
        // Remembers whether the bag was already open, so that it is left as it was found.
        bool open = UI.IsPanelVisible<Panel_PackageNew>();
        if (!open) OpenBag();
        Client.Click(Row<ListItem_ItemNew>("Panel_PackageNew(Clone)/ScrollView/Grid", c => c.CardInfo == gear));
        Client.Click("Panel_EquipDetail(Clone)/Sprite_Equip");
        // Waits on the card's own flag, which changes only once the equip has been carried out,
        // not on the detail panel closing.
        Client.Until(() => gear.IsEquipped, 10, gear.Name + " worn");
        if (!open) Close(UI.GetPanel<Panel_PackageNew>());
        return true;
    }

    // Takes the gear off as a user does: its cell on the character sheet beside the bag, then Take off.
    static void TakeOff(CardInfo gear)
    {
        // As in Wear, the bag is opened only if needed, because the character sheet beside it
        // holds the worn cells.
        bool open = UI.IsPanelVisible<Panel_PackageNew>();
        if (!open) OpenBag();
        Client.Click(SheetCell(gear));
        Client.Click("Panel_EquipDetail(Clone)/Sprite_TakeOff");
        // The 10-second wait ends with a TimeoutException if the removal never lands.
        Client.Until(() => !gear.IsEquipped, 10, gear.Name + " taken off");
        // The three frames give a quick-equip prompt raised by the removal time to appear, so the
        // loop below closes each one before the bag closes.
        Client.Frames(3);
        while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
        if (!open) Close(UI.GetPanel<Panel_PackageNew>());
    }

    /// <summary>
    /// n is the tab number: the tests use 1 for refine, 2 for stars, 3 for inlay and 4 for baptize.
    /// The screen opens only while something is worn, so callers put gear on first.
    /// </summary>
    internal static void OpenEquipScreen(int n)
    {
        Client.Click("Widget_Action/Sprite_Equip");
        Client.Click(Equip + "tabGroup/Tab" + n);
        // Ten frames let the tab build its list and labels before the caller reads or clicks them.
        Client.Frames(10);
    }

    // The bag's Sell/Combine/Decompose button opens the item operation screen; a tap picks a row.
    const string Operation = "Panel_ItemOperation(Clone)/";

    static string OperationRow(int typeId)
    {
        // Rows with no Card are skipped, as in Cell.
        return Row<ListItem_ItemDetail>(Operation + "ScrollView/Grid", r => r.Card != null && r.Card.type_id == typeId);
    }

    static void OpenOperation(string button, int typeId)
    {
        // The bag's Sell, Combine or Decompose button only exists with the bag open.
        OpenBag();
        Client.Click("Panel_PackageNew(Clone)/" + button);
        // The tap picks the row for the item of that type, which the combine and decompose tests
        // then act on.
        Client.Click(OperationRow(typeId));
    }

    static void CloseOperation()
    {
        // The operation screen is closed before the bag it was opened from, the reverse of
        // OpenOperation.
        Client.Click(Operation + "Sprite_Close");
        Close(UI.GetPanel<Panel_PackageNew>());
    }

    const string Vip = "Panel_VIP(Clone)/";

    // A top-up that the test itself marks paid at the platform stand-in.
    internal static string PaidTopUp()
    {
        // The order count and VIP exp are read before paying: the new order is then found at index
        // orders, and the credit shows as a rise in exp.
        int orders = PlatformSDK.PlatformSdk.Orders.Count, exp = VIPManager.Inst.VIPExp;
        VIPManager.Inst.PayForProduct("1002", "Diamonds", 6, PLAYER.PayServerID.ToString(), 0);
        Client.Until(() => PlatformSDK.PlatformSdk.Orders.Count > orders, 10, "the order");
        // Assumes orders are appended, so the one just made sits right after the earlier ones.
        string id = PlatformSDK.PlatformSdk.Orders[orders].OrderId;
        // Only this mark makes the order paid; until then VIPExp stays where it was.
        PlatformSDK.PlatformSdk.SetPaidForTest(id);
        Client.Until(() => VIPManager.Inst.VIPExp > exp, 10, "the recharge credited");
        // The order id is returned so that a caller can look it up in VIPManager.Inst.Records.
        return id;
    }

    // A paid top-up's diamonds and VIP exp are kept with the character: the tests that pay do it on a character of their own, deleted after,
    // for the tests that count on no diamonds.
    internal static void NewPayer() { StartTests.NewCharacterAt(1, "Payer"); }
    /// <summary>
    /// Pairs with NewPayer: it deletes the Payer character and its credited top-ups and returns to
    /// the tester.
    /// </summary>
    internal static void DropTopUps() { StartTests.DeleteAndBackToTester("Payer"); }

    const string Mail = "Panel_Email(Clone)/";

    static void OpenMailbox()
    {
        // InZone is enough here, since the mailbox needs no bag contents.
        Client.InZone();
        Client.Click("Widget_Function/Sprite_Mail");
        // Expects exactly four mails on the first tab. A test that removes one of them would make
        // every later OpenMailbox time out.
        Client.Until(() => Client.WaitFor(Mail + "ScrollView/grid").transform.childCount == 4, 10, "the four mails listed");
        // The mail count label must show the same four.
        Assert.Contains("\"4\"", Client.Screen(Mail + "Label_MailCnt"));
    }

    // Back from a mail to the list (the list is hidden under it), then closed.
    static void CloseMailbox()
    {
        // Returns early when the mailbox is not showing, so it can end a finally block whether or
        // not the mailbox got open.
        if (!UI.IsPanelVisible<Panel_Email>()) return;
        // While a mail is open its detail hides the list, so the mask is clicked first to get back
        // to it.
        if (UI.GetPanel<Panel_Email>().transform.Find("EmailDetail").gameObject.activeSelf) Client.Click(Mail + "Sprite_DetailMask");
        Client.Click(Mail + "Sprite_Close");
    }

    // Taps the mail of that title in the list and waits for its text.
    static void ReadMail(string title)
    {
        // The row is found by the text of its Label_Desc, which holds the title, and its function
        // button is tapped to open the mail.
        Client.Click(Row<ListItem_Email>(Mail + "ScrollView/grid", r => r.transform.Find("Label_Desc").GetComponent<UILabel>().text == title) + "/Sprite_FuncBtn");
        // Waits until the detail's title label names the mail, so the caller reads that mail and
        // not one shown before.
        Client.Until(() => Client.Screen(Mail + "Label_TitleText").Contains(title), 10, title + " read");
    }

    const string Shop = "Panel_ShopSystem(Clone)/";
    /// <summary>
    /// The buy detail is a child of the shop's child panel, not of Panel_ShopSystem.
    /// </summary>
    const string Detail = "Panel_ShopChildren(Clone)/Panel_ShopDetail/";

    // Taps the goods of that name in the open shop.
    internal static void PickGoods(string name)
    {
        // Until yields null until a shop row's name label equals name, then yields that row; after
        // ten seconds it throws with the name as the message.
        var row = Client.Until(() => Client.WaitFor(Shop + "ScrollView/Grid").GetComponentsInChildren<ListItem_Shop>()
            .FirstOrDefault(r => r.transform.Find("Label_Name").GetComponent<UILabel>().text == name), 10, name);
        // The row comes from a component search, not a path, so its background is clicked through
        // UICamera directly; Assert.True fails if the click is not taken.
        Assert.True(UICamera.Click(row.transform.Find("Sprite_Bg").gameObject));
        Client.Frames(2);
    }

    /// <summary>
    /// Internal so that code outside this class can build paths on the equipment screen.
    /// </summary>
    internal const string Equip = "Panel_EquipOperation(Clone)/";

    /// <summary>
    /// The label reads "held/max"; the growth test looks for the new max after the slash.
    /// </summary>
    static string Capacity() { return Client.Screen("Panel_PackageNew(Clone)/Label_Capacity"); }

    [Fact]
    public void The_bag_lists_what_is_held_with_its_counts()
    {
        // OpenBag both readies the client and gives the panel that Close needs at the end.
        var bag = OpenBag();
        string screen = Client.Screen("Panel_PackageNew(Clone)");
        // The capacity label must read count/max, as PLAYER computes them.
        Assert.Contains("Label_Capacity: label \"" + PLAYER.GetPackgeItemCnt() + "/" + PLAYER.PackCntMax + "\"", screen);
        // A potion cell's count label shows the pile size, not a count of cells.
        Assert.Contains("Label_Count: label \"" + Held(3001).pileNum + "\"", screen);
        // The grid has one child per counted bag entry.
        Assert.Equal(PLAYER.GetPackgeItemCnt(), bag.transform.Find("ScrollView/Grid").childCount);
        Close(bag);

        // A potion used while the bag is shut shows in the reopened bag.
        int potions = PLAYER.GetItemNum(3001);
        // Used through the card itself, with no bag open, so the reopened bag must pick up the
        // change when it rebuilds.
        Held(3001).Use();
        // The potion count must fall by exactly one, for example 10 to 9.
        Client.Until(() => PLAYER.GetItemNum(3001) == potions - 1, 10, "a potion used");
        OpenBag();
        // The new count must show in the potion cell's label.
        Assert.Contains("\"" + (potions - 1) + "\"", Client.Screen(Cell(3001) + "/Label_Count"));
        Close(bag);
    }

    [Fact]
    public void Gear_is_put_on_from_a_bag_cell_and_taken_off_again()
    {
        // Held needs the inventory, so the bag is readied before the check below.
        Ready();
        if (Held(1003) == null) // the boots held at the start may have been taken apart: a pair from the shop
        {
            // The shop is opened from the function bar, and a single pair is bought at the
            // detail's default count.
            Client.Click("Widget_Function/Sprite_Shop");
            PickGoods("Worn Boots");
            Client.Click(Detail + "Sprite_Buy");
            // The purchase counts only once a 1003 card is held.
            Client.Until(() => Held(1003) != null, 10, "the boots bought");
            // A bought piece of gear can raise quick-equip prompts, which the loop below closes.
            Client.Click(Shop + "Sprite_Close");
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
        }
        // Kept for the Close at the end; Wear and TakeOff leave an open bag open.
        var bag = OpenBag();
        // Sword, armor and boots in turn; each must be held, or gear.IsEquipped throws.
        foreach (var gear in new[] { Held(1001), Held(1002), Held(1003) })
        {
            if (gear.IsEquipped) TakeOff(gear);   // a new character wears its sword and armor
            // Taps the bag cell holding this very card, which opens its detail.
            Client.Click(Row<ListItem_ItemNew>("Panel_PackageNew(Clone)/ScrollView/Grid", c => c.CardInfo == gear));
            // The detail must name the card that was tapped.
            Assert.Contains("\"" + gear.Name + "\"", Client.Screen("Panel_EquipDetail(Clone)/Label_Name"));
            Client.Click("Panel_EquipDetail(Clone)/Sprite_Equip");
            Client.Until(() => gear.IsEquipped, 10, gear.Name + " worn");
            // The worn card's uid goes into an equip slot, and out again after TakeOff.
            Assert.Contains(gear.uid, PLAYER.equipSlots);
            TakeOff(gear);
            Assert.DoesNotContain(gear.uid, PLAYER.equipSlots);
        }
        Close(bag);
    }

    [Fact]
    public void Gear_above_the_player_level_is_refused()
    {
        var bag = OpenBag();
        // Assumes the tester holds a 1005 sword; the tests never wear or sell it on the tester.
        var sword = Held(1005);
        Client.Click(Cell(sword.type_id));
        Client.Click("Panel_EquipDetail(Clone)/Sprite_Equip");
        // The refusal text begins with the required level, 60, followed by the ItemLevelLimit
        // message.
        Assert.Contains("60" + TEXT.MESSAGE("ItemLevelLimit"), Client.Screen());
        // The ten frames give a late equip time to land before the assert checks that none did.
        Client.Frames(10);
        // The sword stays unworn after the refusal.
        Assert.False(sword.IsEquipped);
        Close(bag);
    }

    [Fact]
    public void The_bag_grows_for_a_certificate_and_asks_for_diamonds_without_one()
    {
        var bag = OpenBag();
        // The max is read before expanding, so both expansions can be checked against it.
        int max = PLAYER.PackCntMax;
        Client.Click("Panel_PackageNew(Clone)/Sprite_Expand");
        // The first expansion takes the certificate, and grows the bag by 5, say from 30 to 35.
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        // PackCntMax must rise by exactly 5 on the model side.
        Client.Until(() => PLAYER.PackCntMax == max + 5, 10, "the bag expanded");
        // The label is checked apart from the model, since it redraws later.
        Client.Until(() => Capacity().Contains("/" + (max + 5)), 10, "the bag redrawn");

        // With the certificate gone, the same button must now ask for diamonds.
        Client.Click("Panel_PackageNew(Clone)/Sprite_Expand");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Assert.Contains("Not enough diamonds", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        // No declines, and five frames let any stray growth show before the max is compared.
        Client.Click("Panel_MessageBox(Clone)/Button_No");
        Client.Frames(5);
        Assert.Equal(max + 5, PLAYER.PackCntMax);
        Close(bag);
    }

    [Fact]
    public void Potions_are_used_from_their_cell_one_then_two()
    {
        var bag = OpenBag();
        // had tracks the count across both rounds.
        int had = PLAYER.GetItemNum(3001);
        // Round one uses a single potion, round two uses two.
        for (int n = 1; n <= 2; n++)
        {
            Client.Click(Cell(3001));
            Client.Click("Panel_ItemDetail(Clone)/Btns/Sprite_Use");
            // The use panel starts at one, so a single Plus makes it two.
            if (n == 2) Client.Click("Panel_UseItem(Clone)/Sprite_Plus");
            Client.Click("Panel_UseItem(Clone)/Sprite_Use");
            // From 10 held, round one expects 9 and round two expects 7.
            Client.Until(() => PLAYER.GetItemNum(3001) == had - n, 10, n + " potions used");
            // had is brought down so the next round compares against the new count.
            had -= n;
        }
        Close(bag);
    }

    [Fact]
    public void Two_picked_rows_are_sold_for_gold_and_worn_gear_is_refused()
    {
        var bag = OpenBag();
        var armor = Held(1002);
        // A new character may already wear the armor, so it is taken off and then put on through
        // its bag cell, which is a free cell.
        if (armor.IsEquipped) TakeOff(armor);
        Client.Click(Cell(1002));
        Client.Click("Panel_EquipDetail(Clone)/Sprite_Equip");
        Client.Until(() => armor.IsEquipped, 10, "the armor worn");
        // Sold through the card itself, which must refuse a worn piece with a message box.
        armor.Sell();
        Assert.Contains("Worn equipment cannot be sold.", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        Client.Click("Panel_MessageBox(Clone)/Button_Close");
        // The armor stays in the bag after the refusal.
        Assert.NotNull(Held(1002));
        // The armor is taken off again, so it can be picked in the sell list below.
        TakeOff(armor);

        // Opens the sell list; the finally closes both it and the bag.
        Client.Click("Panel_PackageNew(Clone)/Sprite_Sell");
        try
        {
            // A row picked (gear not worn may come picked too): a tap on each in the sell list puts it back, and nothing is sold.
            Client.Click(OperationRow(2001));
            while (Player.ScreenText.Find(Operation + "Sell/ScrollView/Grid/ListItem_ItemNew(Clone)") != null)
                Client.Click(Operation + "Sell/ScrollView/Grid/ListItem_ItemNew(Clone)");
            // The count is read before confirming an empty pick; it must not change.
            int held = PLAYER.GetPackgeItemCnt();
            Client.Click(Operation + "Sprite_SellConfirm");
            // Ten frames let a stray sale show before the count is compared.
            Client.Frames(10);
            Assert.Equal(held, PLAYER.GetPackgeItemCnt());

            // Sells every 2001 at 30 gold and every 30001 at 5. With 4 and 2 held, that is 130.
            SellFor(Held(2001).pileNum * 30 + Held(30001).pileNum * 5, 2001, 30001);
        }
        finally { CloseOperation(); }
    }

    // The rows of these items picked in the open sell list: its total shows the price, and once confirmed they are gone and it is paid.
    static void SellFor(int price, params int[] typeIds)
    {
        // Gold is read before the rows are picked, so the payment can be checked exactly.
        int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        foreach (int typeId in typeIds) Client.Click(OperationRow(typeId));
        // The sell total label must show the whole price before confirming.
        Assert.Contains("\"" + price + "\"", Client.Screen(Operation + "Label_SellGoldValue"));
        Client.Click(Operation + "Sprite_SellConfirm");
        // Every listed type must be gone from the bag.
        Client.Until(() => typeIds.All(typeId => Held(typeId) == null), 10, "the rows sold");
        // Gold must rise by exactly price, neither more nor less.
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold + price, 10, "the gold paid");
    }

    // The Knight Sword and the ruby shards fetch what the sell list shows (Card Cost), on a character of its own (the tester keeps its sword).
    [Fact]
    public void The_knight_sword_and_ruby_shards_sell_for_the_price_the_list_shows()
    {
        // The new character is made at level 1, and the finally deletes it even when the sale
        // fails.
        StartTests.NewCharacterAt(1, "Seller");
        try
        {
            // Returns the bag panel, unused here; CloseOperation closes it.
            OpenBag();
            Client.Click("Panel_PackageNew(Clone)/Sprite_Sell");
            // The sword sells for 300 and each shard for 2. With 5 shards, 310.
            SellFor(300 + Held(2102).pileNum * 2, 1005, 2102);
            CloseOperation();
        }
        finally { StartTests.DeleteAndBackToTester("Seller"); }
    }

    // The world entry's check waits in the queue until the character is there (PLAYER.CheckFastList).
    [Fact]
    public void The_quick_equip_check_queued_at_the_world_entry_prompts_for_unworn_gear()
    {
        Ready();
        // The sword must be held; the tests only take it off and put it on again.
        var sword = Held(1001);
        if (sword.IsEquipped) TakeOff(sword);   // the boots may have been taken apart: the sword is the unworn gear
        while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
        // Queues the same message as the world entry, so the prompt appears on a later frame, not
        // at once.
        UI.DelayReflushQue.Enqueue(new UI.DelayReflushUIMsg(UI.DelayType.QUICKEQUIP));
        // The prompt must appear now that the sword is unworn.
        Client.Until(() => UI.IsPanelVisible<Panel_EquipFast>(), 10, "the quick-equip prompt");
        while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
        // Puts the sword on again after the prompts are closed.
        Wear(sword);
    }

    [Fact]
    public void The_equipment_screen_is_refused_while_nothing_is_worn()
    {
        Ready();
        // Snapshotted into a list before any TakeOff, since taking gear off clears the IsEquipped
        // that the filter reads.
        var worn = PLAYER.inven.Values.Where(c => c.IsEquipped).ToList();   // a new character wears its sword and armor
        // Each card goes through the bag and character sheet, as a user would take it off.
        worn.ForEach(TakeOff);
        // No equip slot may still hold a card from the bag.
        Assert.DoesNotContain(PLAYER.equipSlots, uid => PLAYER.inven.ContainsKey(uid));
        Client.Click("Widget_Action/Sprite_Equip");
        // The equipment screen must not open with nothing worn.
        Assert.False(UI.IsPanelVisible<Panel_EquipOperation>());
        // Each card from the snapshot is put back on.
        worn.ForEach(gear => Wear(gear));
    }

    [Fact]
    public void Taking_gear_off_prompts_to_wear_it_again_and_the_prompt_puts_it_on()
    {
        var bag = OpenBag();
        var sword = Held(1001);
        // worn is true only if this call put the sword on, and decides the cleanup below.
        bool worn = Wear(sword);
        try
        {
            // Taps the sword's cell on the character sheet, which opens its detail with Take off.
            Client.Click(SheetCell(sword));
            Client.Click("Panel_EquipDetail(Clone)/Sprite_TakeOff");
            Client.Until(() => UI.IsPanelVisible<Panel_EquipFast>(), 10, "the quick-equip prompt");
            // The prompt must name the sword just taken off.
            Assert.Contains("\"Iron Sword\"", Client.Screen("Panel_EquipFast(Clone)/Label_EquipName"));
            // The prompt's Equip is the way back on, not the bag.
            Client.Click("Panel_EquipFast(Clone)/Sprite_Equip");
            Client.Until(() => sword.IsEquipped, 10, "the sword worn again");
            // The prompt must close on its own after equipping.
            Client.Until(() => !UI.IsPanelVisible<Panel_EquipFast>(), 10, "the prompt closed");
        }
        finally
        {
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
            // Takes the sword off only if this test put it on, and only while it is still worn.
            if (worn && sword.IsEquipped) TakeOff(sword);
            // Closes the bag opened above, even when an assert failed.
            Close(bag);
        }
    }

    [Fact]
    public void Worn_gear_is_refined_once_and_refused_past_the_player_level()
    {
        Ready();
        var sword = Held(1001);
        // Same rule as above: worn decides whether the sword comes off at the end.
        bool worn = Wear(sword);
        try
        {
            OpenEquipScreen(1);
            // The level is read before the tap, so the change must be exactly one.
            int level = sword.RefineLevel;
            Client.Click(Equip + "ReFine/Sprite_Refine");
            // The label reads "+N/10": from level 0 it must become "+1/10".
            Client.Until(() => Client.Screen(Equip + "ReFine/Label_Level").Contains("+" + (level + 1) + "/10"), 10, "the refine shown");
            Assert.Equal(level + 1, sword.RefineLevel);
            // Refining stops at the player level, so a level-1 character is refused after its
            // first refine.
            if (sword.RefineLevel >= PLAYER.CurrentActorInfo.level)
            {
                Client.Click(Equip + "ReFine/Sprite_Refine");
                Assert.Contains(TEXT.MESSAGE("RefineMax"), Client.Screen());
                // The refused tap leaves the level as it was.
                Assert.Equal(level + 1, sword.RefineLevel);
            }
        }
        finally
        {
            // The finally closes the equipment screen before any take-off, because TakeOff works
            // from the bag.
            Client.Click(Equip + "Sprite_Close");
            if (worn) TakeOff(sword);
        }
    }

    [Fact]
    public void Stars_are_raised_on_the_star_tab_up_to_five_for_refine_stones_and_refused_without_them()
    {
        // A level-10 character of its own, deleted in the finally, so the tester keeps its gold
        // and stones.
        StartTests.NewCharacterAt(10, "Starrer");   // the stones bought take most of its gold
        Ready();
        var sword = Held(1001);
        var armor = Held(1002);
        try
        {
            // The star tab lists only worn gear, so both pieces are put on first.
            Wear(sword);
            Wear(armor);
            // Tab 2 is the star tab.
            OpenEquipScreen(2);
            // A row picked after another is picked at once.
            foreach (var gear in new[] { armor, sword }) Pick(gear);
            while (sword.Star < 5) RaiseStar(sword);
            // A sixth star is refused on the sword that already has five.
            Client.Click(Equip + "RaiseStar/Sprite_RaiseStar");
            Assert.Contains(TEXT.MESSAGE("RaiseStarMax"), Client.Screen());
            // Picks the armor again, as RaiseStar acts on the picked row.
            Pick(armor);
            while (PLAYER.GetItemNum(2001) >= armor.Star) RaiseStar(armor);   // the stones left
            // Runs RaiseStar's short branch: refused, then bought in the shop, then raised.
            RaiseStar(armor);   // short of them: refused, then bought
        }
        finally
        {
            Client.Click(Equip + "Sprite_Close");
            // The character is deleted with its worn gear and stars, so no take-off is needed.
            StartTests.DeleteAndBackToTester("Starrer");
        }
    }

    internal static void Pick(CardInfo gear)
    {
        // Taps the equipment row holding this very card.
        Client.Click(Row<ListItem_ItemDetail>(Equip + "ScrollView/Grid", r => r.Card == gear));
        // Waits until the star panel's name label names the gear, proving the pick took.
        Client.Until(() => Client.Screen(Equip + "RaiseStar/Label_Name").Contains("\"" + gear.Name), 10, gear.Name + " picked");
    }

    // A star takes as many Refine Stones as the gear has stars (EquipRaiseStar Num). Short of them the raise is
    // refused; bought in the shop, the star tab's mark lights and the raise takes them.
    internal static void RaiseStar(CardInfo gear)
    {
        // Both are read before the tap; the cost of a star equals the current star count, so a
        // 3-star piece needs 3 stones.
        int star = gear.Star, stones = PLAYER.GetItemNum(2001);
        // Short of stones, the raise must be refused and the missing stones bought.
        if (stones < star)
        {
            Client.Click(Equip + "RaiseStar/Sprite_RaiseStar");
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("RefineFailed")), 10, "the refusal");
            // The refusal must leave the star count as it was.
            Assert.Equal(star, gear.Star);
            // The equipment screen is closed, because the shop opens from the function bar.
            Client.Click(Equip + "Sprite_Close");
            Client.Click("Widget_Function/Sprite_Shop");
            PickGoods("Refine Stone");
            // The detail starts at one, so star - stones - 1 presses buy the shortfall. At 4 stars
            // with 1 stone: two presses, three stones bought, four held.
            for (int i = 1; i < star - stones; i++) Client.Click(Detail + "Sprite_Btn+");
            Client.Click(Detail + "Sprite_Buy");
            // The count must equal exactly the stars needed.
            Client.Until(() => PLAYER.GetItemNum(2001) == star, 10, "the stones bought");
            Client.Click(Shop + "Sprite_Close");
            // The screen is reopened on the star tab and the gear picked again, as closing lost
            // the pick.
            OpenEquipScreen(2);
            Pick(gear);
            // The tab's mark appears once the stones suffice, and proves the tab saw the purchase.
            Client.Until(() => Player.ScreenText.Find(Equip + "tabGroup/Tab2/Event") != null, 10, "the star tab's mark");
            // stones now equals star, so the final check expects none left.
            stones = star;
        }
        // The label reads "stars/5" before the raise.
        Assert.Contains("\"" + star + "/5\"", Client.Screen(Equip + "RaiseStar/Label_Star"));
        Client.Click(Equip + "RaiseStar/Sprite_RaiseStar");
        // The label must move up by one, say from "3/5" to "4/5".
        Client.Until(() => Client.Screen(Equip + "RaiseStar/Label_Star").Contains("\"" + (star + 1) + "/5\""), 10, "the star shown");
        Assert.Equal(star + 1, gear.Star);
        // Exactly star stones are taken: from 4 held at 4 stars, 0 are left.
        Client.Until(() => PLAYER.GetItemNum(2001) == stones - star, 10, "the stones taken");
    }

    [Fact]
    public void A_gem_is_inlaid_from_the_bag_and_removed_again()
    {
        Ready();
        var sword = Held(1001);
        bool worn = Wear(sword);
        try
        {
            // Tab 3 is the inlay tab.
            OpenEquipScreen(3);
            // The ruby count is read first, since inlaying takes one from the bag and removing
            // gives it back.
            int rubies = PLAYER.GetItemNum(2101);
            // Tapping the first jewel in the bag list (SV2) inlays it into the sword.
            Client.Click(Equip + "Inlay/SV2/Grid/ListItem_JewelDetail(Clone)");
            Client.Until(() => sword.jewelList[0] != null, 10, "the ruby inlaid");
            // The slot list (SV1) must show the ruby's bonus.
            Client.Until(() => Client.Screen(Equip + "Inlay/SV1/Grid").Contains("Attack: 5"), 10, "the ruby in its slot");
            Assert.Equal(rubies - 1, PLAYER.GetItemNum(2101));

            // Tapping the jewel in its slot removes it.
            Client.Click(Equip + "Inlay/SV1/Grid/ListItem_EquipJewel(Clone)");
            Client.Until(() => sword.jewelList[0] == null, 10, "the ruby removed");
            // The ruby is back in the bag, so the count matches the start.
            Assert.Equal(rubies, PLAYER.GetItemNum(2101));
        }
        finally
        {
            Client.Click(Equip + "Sprite_Close");
            if (worn) TakeOff(sword);
        }
    }

    [Fact]
    public void Baptizing_rerolls_the_properties_for_shards_and_ten_at_once_are_refused_without_enough()
    {
        Ready();
        var sword = Held(1001);
        bool worn = Wear(sword);
        try
        {
            // Tab 4 is the baptize tab.
            OpenEquipScreen(4);
            int shards = PLAYER.GetItemNum(2102);
            // The cost label reads "held/2": one baptize takes two shards.
            Assert.Contains("\"" + shards + "/2\"", Client.Screen(Equip + "Baptize/Label_Cost"));
            Client.Click(Equip + "Baptize/Sprite_One");
            // Two shards spent, say 5 held down to 3.
            Client.Until(() => PLAYER.GetItemNum(2102) == shards - 2, 10, "the shards spent");
            // After a baptize, the grade-1 entry holds three properties.
            Assert.Equal(3, sword.baptizeList.Single(g => g.grade == 1).Natures.Count);
            // The label redraws later than the count, so it is waited for on its own.
            Client.Until(() => Client.Screen(Equip + "Baptize/Label_Cost").Contains("\"" + (shards - 2) + "/2\""), 10, "the cost redrawn");

            // Ten at once must be refused with only shards - 2 left.
            Client.Click(Equip + "Baptize/Sprite_Ten");
            Assert.Contains(TEXT.MESSAGE("BaptizeNotEnough"), Client.Screen());
            // The refusal spends nothing.
            Assert.Equal(shards - 2, PLAYER.GetItemNum(2102));
        }
        finally
        {
            Client.Click(Equip + "Sprite_Close");
            if (worn) TakeOff(sword);
        }
    }

    /// <summary>
    /// The enchant panel opened from slots 6 and 7 of the character sheet.
    /// </summary>
    const string Enchant = "Panel_EquipReInforceLeft(Clone)/";

    // The always-worn blade and mail (slots 6 and 7 of the sheet): each of the six enchant slots takes
    // one Enchant Dust; then 1000 gold makes the next tier. With a slot empty the button refuses: its
    // tap shows the next tier's preview and sends nothing.
    [Fact]
    public void The_always_worn_gear_is_enchanted_slot_by_slot_and_refused_before_all_six()
    {
        var bag = OpenBag();
        foreach (int slot in new[] { 6, 7 })
        {
            // The slot's uid is looked up in the player's cards.
            var gear = PLAYER.GetCardByUID(PLAYER.equipSlots[slot]);
            // The next tier's type id comes from the CardReinforce data row of the current type.
            int next = DataProperty.DataListManager.inst.GetData("CardReinforce", gear.type_id).GetInt("nextItem");
            // Dust and gold are read before the slot is opened, so six dust and 1000 gold can be
            // checked exactly.
            int dust = PLAYER.GetItemNum(2301), gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            // Tapping the sheet's slot opens the enchant panel for that piece.
            Client.Click("Panel_CharacterInfo(Clone)/EquipSlotRoot/Slot" + slot);
            try
            {
                // n counts the slots being filled; the check at n == 6 runs with five filled and
                // one still empty.
                for (int n = 1; n <= 6; n++)
                {
                    // Before the sixth slot is filled, the upgrade button must be disabled.
                    if (n == 6)
                    {
                        Assert.Contains("Disable", Client.Screen(Enchant + "Right/ReInfroceBtn"));
                        // Tapping the disabled button only shows the next tier's preview.
                        Client.Click(Enchant + "Sprite_ReInforceBtnDisable");
                        Assert.True(Client.WaitFor(Enchant + "Preview").activeSelf);
                        // Closes the preview; five frames let a stray upgrade show before the type
                        // id is compared.
                        Client.Click(Enchant + "Sprite_Btn");
                        Client.Frames(5);
                        // The type id must not have moved to the next tier.
                        Assert.NotEqual(next, gear.type_id);
                    }
                    // Picks slot n, then its enable button fills it with one dust.
                    Client.Click(Enchant + "Right/Slot/ListItem_EquipReInforce" + n + "/Sprite_BG");
                    Client.Click(Enchant + "Sprite_BtnEnable");
                    // The slot's Active entry, indexed from zero, turns on once filled.
                    Client.Until(() => PLAYER.ReInforceInven[gear.uid].Active[n - 1], 10, "slot " + n + " filled");
                }
                // Exactly six dust are spent, one per slot.
                Assert.Equal(dust - 6, PLAYER.GetItemNum(2301));
                Client.Click(Enchant + "Sprite_ReInforceBtnEnable");
                // The card's type id changes to the next tier in place.
                Client.Until(() => gear.type_id == next, 10, "the next tier");
                // The upgrade takes exactly 1000 gold.
                Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold - 1000, 10, "the gold paid");
                // Waits for the result view before dismissing it.
                Client.WaitFor(Enchant + "Res");
                Client.Click(Enchant + "Sprite_BtnRes");
            }
            finally { Client.Click(Enchant + "Sprite_ButtonClose"); }
            // The sheet's slot must show the upgraded piece's name.
            Assert.Contains("\"" + gear.Name + "\"", Client.Screen("Panel_CharacterInfo(Clone)/EquipSlotRoot/Slot" + slot));
        }
        // Closes the bag opened at the start.
        Close(bag);
    }

    [Fact]
    public void Five_shards_are_combined_into_a_ruby()
    {
        // Opens the combine list on the shard row.
        OpenOperation("Sprite_Combine", 2102);
        try
        {
            int shards = PLAYER.GetItemNum(2102), rubies = PLAYER.GetItemNum(2101);
            // Label_Count1 shows the shards held before combining.
            Assert.Contains("\"" + shards + "\"", Client.Screen(Operation + "Label_Count1"));
            Client.Click(Operation + "Sprite_Combine");
            // One ruby made, for five shards: from 7 shards held, 2 are left.
            Client.Until(() => PLAYER.GetItemNum(2101) == rubies + 1, 10, "the ruby made");
            Assert.Equal(shards - 5, PLAYER.GetItemNum(2102));
            // The label redraws later than the count.
            Client.Until(() => Client.Screen(Operation + "Label_Count1").Contains("\"" + (shards - 5) + "\""), 10, "the shards left shown");
        }
        finally { CloseOperation(); }
    }

    [Fact]
    public void Worn_boots_are_decomposed_into_shards()
    {
        // Opens the decompose list on the boots' row. The gear test buys boots again if none are
        // held.
        OpenOperation("Sprite_Decompose", 1003);
        try
        {
            int shards = PLAYER.GetItemNum(2102);
            // The output label must name the shard that decomposing gives.
            Assert.Contains("\"Ruby Shard\"", Client.Screen(Operation + "Label_ItemName2"));
            // Decomposing shares the Sprite_Combine button with combining.
            Client.Click(Operation + "Sprite_Combine");
            Client.Until(() => Held(1003) == null, 10, "the boots taken apart");
            // A pair of boots gives exactly two shards.
            Assert.Equal(shards + 2, PLAYER.GetItemNum(2102));
        }
        finally { CloseOperation(); }
    }

    [Fact]
    public void Two_potions_are_bought_in_the_shop_for_gold_and_a_ruby_asks_for_diamonds()
    {
        Ready();
        try
        {
            Client.Click("Widget_Function/Sprite_Shop");
            // Counts are read before buying, so both the gain and the cost can be checked exactly.
            int potions = PLAYER.GetItemNum(3001), gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            PickGoods("Small Potion");
            // The detail starts at one, so a single press buys two.
            Client.Click(Detail + "Sprite_Btn+");
            Assert.Contains("\"2\"", Client.Screen(Detail + "Label_BuyCnt"));
            // Two potions at 100 each make the 200 on the cost label.
            Assert.Contains("\"200\"", Client.Screen(Detail + "Label_Cost"));
            Client.Click(Detail + "Sprite_Buy");
            Client.Until(() => PLAYER.GetItemNum(3001) == potions + 2, 10, "two potions bought");
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold - 200, 10, "the gold paid");
            // The detail closes after a purchase, so PickGoods can pick the next row.
            Client.Until(() => !UI.IsPanelVisible<Panel_ShopChildren>(), 10, "the detail closed");

            PickGoods("Ruby");
            int rubies = PLAYER.GetItemNum(2101);
            Client.Click(Detail + "Sprite_Buy");
            // Gold-priced goods can be bought, but the ruby needs diamonds, which the tester
            // lacks, so the box asks for them.
            Assert.Contains(TEXT.LABEL("BuyDiamond"), Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
            // No declines; the ruby count must not change.
            Client.Click("Panel_MessageBox(Clone)/Button_No");
            Assert.Equal(rubies, PLAYER.GetItemNum(2101));
        }
        finally
        {
            // Whatever is left open is closed in order: the detail first, then the shop.
            if (UI.IsPanelVisible<Panel_ShopChildren>()) Client.Click(Detail + "Sprite_Mask");
            if (UI.IsPanelVisible<Panel_ShopSystem>()) Client.Click(Shop + "Sprite_Close");
        }
    }

    // A character of its own (the stand-in keeps the gold with the character) spends its gold in the shop: the refusal names gold.
    [Fact]
    public void Spent_down_a_shop_refusal_names_gold()
    {
        // A level-10 character whose gold can be spent, deleted in the finally.
        StartTests.NewCharacterAt(10, "Spender");
        try
        {
            Ready();
            Client.Click("Widget_Function/Sprite_Shop");
            PickGoods("Refine Stone");   // 300 gold each
            // Max sets the largest count the gold pays for, leaving less than one stone's 300.
            Client.Click(Detail + "Sprite_Max");
            Client.Click(Detail + "Sprite_Buy");
            // Waits for both the spent gold and the closed detail before picking the next goods.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] < 300 && !UI.IsPanelVisible<Panel_ShopChildren>(), 10, "the gold spent");
            PickGoods("Totem Shard");   // 200 gold, more than the 100 left
            Client.Click(Detail + "Sprite_Buy");
            // The refusal must name gold, not diamonds.
            Client.Until(() => Client.Screen().Contains("\"Not enough Gold.\""), 10, "the refusal");
            Client.Click(Detail + "Sprite_Mask");
            Client.Click(Shop + "Sprite_Close");
        }
        finally { StartTests.DeleteAndBackToTester("Spender"); }
    }

    [Fact]
    public void Both_robes_are_previewed_and_bought_from_the_fashion_preview_and_a_cape_for_diamonds_is_refused_whose_yes_leads_to_the_top_up()
    {
        Client.InZone();
        // The fashion goods show this preview panel in place of the plain buy detail.
        const string Preview = "Panel_ShopChildren(Clone)/Panel_ShopPreview/";
        try
        {
            Client.Click("Widget_Function/Sprite_Shop");
            // Opens the shop's fashion tab.
            Client.Click(Shop + "BtmGrid/10");
            // Each robe comes with its name in the shop and its price.
            foreach (var (robe, name, price) in new[] { (7001, "Red Robe", "100"), (7004, "Green Robe", "120") })
            {
                int robes = PLAYER.GetItemNum(robe);
                PickGoods(name);
                // The model on the right must wear the robe, which shows as a child named after
                // it.
                Assert.Contains(name + "(Clone)", Client.Screen(Preview + "right/MainModel"));   // the model wears it (Action's row of the robe)
                Assert.Contains("\"" + price + "\"", Client.Screen(Preview + "Label_Cost"));
                Client.Click(Preview + "Sprite_Buy");
                // A robe is bought only when held, and the preview closes afterwards.
                Client.Until(() => PLAYER.GetItemNum(robe) == robes + 1, 10, "the robe bought");
                Client.Until(() => !UI.IsPanelVisible<Panel_ShopChildren>(), 10, "the preview closed");
            }

            // The sheet's Exterior page lists both, the worn first: a tap wears one (the model too, still after the barrack), then the other, then takes it off.
            const string Page = "Panel_Package(Clone)/Main/Scroll View/Grid/ListItem_ItemAll(Clone)";
            // Taps a spot on the Exterior page and waits until the robe's worn flag matches on and
            // the actor's headMiddleId shows it, or 0 when taken off.
            void Tap(string spot, int robe, bool on)
            {
                Client.Click(Page + "/" + spot);
                Client.Until(() => Held(robe).IsEquipped == on && PLAYER.CurrentActor.Info.headMiddleId == (on ? robe : 0), 10, robe + " worn " + on);
                // The regex checks which item is first, between Spot1 and Spot2: the worn robe, or
                // 7001 when none is worn.
                Assert.Matches("(?s)Spot1.*item" + (on ? robe : 7001) + ".*Spot2", Client.Screen(Page));
            }
            Client.Click(Shop + "Sprite_Close");
            OpenBag();
            // The text of slot 7 is kept, to show the mail returns once no robe covers it.
            string mail = Client.Screen("Panel_CharacterInfo(Clone)/EquipSlotRoot/Slot7");   // the always-worn piece that a robe covers
            Client.Click("Panel_CharacterInfo(Clone)/Button_Exterior");
            // With neither worn, 7001 comes first and 7004 second.
            Assert.Matches("(?s)Spot1.*item7001.*Spot2.*item7004", Client.Screen(Page));
            Tap("Spot1", 7001, true);
            Close(UI.GetPanel<Panel_PackageNew>());
            // Closing the bag also removes the Exterior page.
            Assert.Null(Player.ScreenText.Find("Panel_Package(Clone)"));
            // A trip to the barrack and back shows the worn robe is kept with the character.
            StartTests.BackToBarrack();
            StartTests.EnterSelected();
            // The ?. lets the wait go on while the inventory is still reloading and Held gives
            // null.
            Client.Until(() => Held(7001)?.IsEquipped == true, 30, "the robe worn after the barrack");
            Assert.Equal(7001, PLAYER.CurrentActor.Info.headMiddleId);
            OpenBag();
            Client.Click("Panel_CharacterInfo(Clone)/Button_Exterior");
            // With 7001 worn in Spot1, the green robe is in Spot2; wearing it moves it to Spot1.
            Tap("Spot2", 7004, true);
            // Wearing one robe takes the other off.
            Assert.False(Held(7001).IsEquipped);
            // Spot1 now holds 7004; tapping it takes the robe off, and 7001 leads the list again.
            Tap("Spot1", 7004, false);
            // With no robe worn, slot 7 shows the same as before.
            Assert.Equal(mail, Client.Screen("Panel_CharacterInfo(Clone)/EquipSlotRoot/Slot7"));   // back on
            Client.Click("Panel_Package(Clone)/Sprite_Close");
            Close(UI.GetPanel<Panel_PackageNew>());
            Client.Click("Widget_Function/Sprite_Shop");
            Client.Click(Shop + "BtmGrid/10");

            // The cape is priced in diamonds, which the tester lacks, so the box asks for them.
            PickGoods("Blue Cape");
            Client.Click(Preview + "Sprite_Buy");
            Assert.Contains("Not enough", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
            Assert.Contains("label \"Yes\"", Client.Screen("Panel_MessageBox(Clone)/Button_Yes"));
            Assert.Contains("label \"No\"", Client.Screen("Panel_MessageBox(Clone)/Button_No"));
            // Its Yes lists the top-up (Card's Diamond row, Access pay), whose Go opens it as the store's own "Recharge?" Yes does.
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            // Yes closes the box and lists the ways to get diamonds.
            Assert.Null(Player.ScreenText.Find("Panel_MessageBox(Clone)"));
            const string way = "Panel_GetMaterialNew(Clone)/ScrollView/grid/ListItem_GetMaterial(Clone)";
            Assert.Contains("\"Top up\"", Client.Screen(way));
            // The Go button of the top-up row opens the VIP screen.
            Client.Click(way + "/Sprite_Button");
            Client.Until(() => UI.IsPanelVisible<Panel_VIP>(), 5, "the top-up");
            // The cape was never bought.
            Assert.Equal(0, PLAYER.GetItemNum(7002));
        }
        finally
        {
            // The finally hides the panels directly, since the test may stop at any step.
            UI.SetVisiblePanel<Panel_VIP>(false);
            UI.SetVisiblePanel<Panel_GetMaterialNew>(false);
            if (UI.IsPanelVisible<Panel_ShopChildren>()) UI.GetPanel<Panel_ShopChildren>().Close();
            if (UI.IsPanelVisible<Panel_ShopSystem>()) Client.Click(Shop + "Sprite_Close");
        }
    }

    [Fact]
    public void A_60_diamond_top_up_stays_unpaid_until_the_platform_says_paid_then_shows_its_diamonds_and_the_300_opens_its_own_order()
    {
        // A Payer character, since the diamonds and VIP exp credited here stay with the character.
        NewPayer();
        // Read before paying, so the credit is checked against them.
        int exp = VIPManager.Inst.VIPExp, diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
        int orders = PlatformSDK.PlatformSdk.Orders.Count;
        try
        {
            Client.Click("Widget_Function/Sprite_VIP");
            // Type 1002 is the row tapped here, as in PaidTopUp.
            Client.Click(Row<ListItem_VIPItem>(Vip + "Content/ScrollView/Grid", i => i.Info.Type == 1002) + "/bg");
            // Ten frames let the order be made; it is then found at index orders.
            Client.Frames(10);
            var order = PlatformSDK.PlatformSdk.Orders[orders];
            Assert.Equal(PlatformSDK.PayState.Unpaid, order.State);
            // An unpaid order credits no VIP exp.
            Assert.Equal(exp, VIPManager.Inst.VIPExp);

            PlatformSDK.PlatformSdk.SetPaidForTest(order.OrderId);
            // VipRecharge's 60 and 6 extra show over the VIP screen; its 60 count toward the VIP exp.
            Client.Until(() => Client.Screen("Panel_Resources(Clone)/Label_Diamond").Contains("\"" + (diamonds + 66) + "\""), 10, "the diamonds shown");
            // Only the 60 bought count toward VIP exp.
            Client.Until(() => VIPManager.Inst.VIPExp == exp + 60, 10, "the VIP exp");
            // The "300 Diamonds" row, a top-up as the 60's, opens its own order, unpaid.
            Client.Click(Row<ListItem_VIPItem>(Vip + "Content/ScrollView/Grid", i => i.Info.Type == 1010) + "/bg");
            // Until gives the second new order once it exists, or null, so the wait goes on.
            var more = Client.Until(() => PlatformSDK.PlatformSdk.Orders.Count > orders + 1 ? PlatformSDK.PlatformSdk.Orders[orders + 1] : null, 5, "the 300's order");
            Assert.Equal("1010", more.ProductId);
            // A new top-up starts unpaid and credits nothing until marked paid.
            Assert.Equal(PlatformSDK.PayState.Unpaid, more.State);
        }
        finally { Client.Click(Vip + "Sprite_Close"); DropTopUps(); }
    }


    [Fact]
    public void Buying_gold_with_no_diamonds_asks_for_a_top_up()
    {
        var bag = OpenBag();
        // The + by the gold opens the buy-gold panel over the bag.
        Client.Click("Panel_Resources(Clone)/Sprite_AddGold"); // the + by the gold over the bag
        var panel = UI.GetPanel<Panel_BuyCoin>();
        // Split on quotes takes the text of the first quoted value: from a line ending label "10"
        // it gives 10.
        Assert.Equal("10", Client.Screen("Panel_BuyCoin(Clone)/Label_Price").Split('"')[1]);
        int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        Client.Click("Panel_BuyCoin(Clone)/Sprite_OK");
        // With no diamonds, OK is refused with a message box.
        Assert.Contains("Not enough diamonds", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        Client.Click("Panel_MessageBox(Clone)/Button_No");
        Client.Click("Panel_BuyCoin(Clone)/Sprite_Cancel");
        // Declining and cancelling leave the gold as it was.
        Assert.Equal(gold, PLAYER.Currrencise[CurrenciesType.GOLD]);
        // Cancel hides the panel.
        Assert.False(panel.IsVisible());
        Close(bag);
    }

    [Fact]
    public void A_VIP_level_reward_is_refused_below_the_level_and_claimed_once_after_a_paid_top_up()
    {
        // Payer's top-ups are deleted with it in the finally.
        NewPayer();
        try
        {
            Client.Click("Widget_Function/Sprite_VIP");
            Client.Click(Vip + "Sprite_Power");
            // next is the level just above the current one, whose reward must be refused.
            int next = VIPManager.Inst.VIPLevel + 1;
            // Pages right at most five times, until the title reads "VIP next".
            for (int i = 0; i < 5 && !Client.Screen(Vip + "VIPPreview/Label_Title").Contains("VIP " + next + "\""); i++)
                Client.Click(Vip + "VIPPreview/Sprite_Right");
            // Claiming below that level is refused, and the reward stays unclaimed.
            Client.Click(Vip + "VIPPreview/Sprite_Get");
            Assert.Contains(TEXT.MESSAGE("VIPLevelNotEnough"), Client.Screen());
            Assert.False(VIPManager.Inst.VIP[next].Obtain);

            while (VIPManager.Inst.VIPLevel < next) PaidTopUp();
            // Once the top-ups reach the level, the claim is accepted.
            Client.Click(Vip + "VIPPreview/Sprite_Get");
            Client.Until(() => VIPManager.Inst.VIP[next].Obtain, 10, "the reward claimed");
            // A claimed reward greys its button.
            Assert.Contains("grayBtn", Client.Screen(Vip + "VIPPreview/Sprite_Get"));
            Client.Click(Vip + "VIPPreview/Sprite_Get");
            // A second claim is refused with VIPRewardObtained.
            Assert.Contains(TEXT.MESSAGE("VIPRewardObtained"), Client.Screen());
        }
        finally { Client.Click(Vip + "Sprite_Close"); DropTopUps(); }
    }

    [Fact]
    public void A_paid_top_up_shows_in_the_recharge_history_which_has_one_page()
    {
        NewPayer();
        // Paid before the VIP screen opens, so the history fetched includes this order.
        string order = PaidTopUp();
        try
        {
            Client.Click("Widget_Function/Sprite_VIP");
            Client.Click(Vip + "Sprite_Record");
            // Waits for the fetched history to hold this order id.
            Client.Until(() => VIPManager.Inst.Records.ContainsKey(order), 10, "the history");
            Client.Frames(2);
            // Two frames later, the grid has one row per record.
            Assert.Equal(VIPManager.Inst.Records.Count, Client.WaitFor(Vip + "Record/ScrollView/Grid").transform.childCount);
            Client.Click(Vip + "Record/Sprite_Next");
            // The history fits on one page, so Next reports the last page.
            Assert.Contains(TEXT.LABEL("IsLastPage"), Client.Screen());
        }
        finally { Client.Click(Vip + "Sprite_Close"); DropTopUps(); }
    }

    /// <summary>
    /// Casts the Permanent gift pack to GiftPack7. This test reads stateList[0] as 0 before
    /// payment, 1 once held and 2 once claimed today.
    /// </summary>
    static GiftPack7 Cards() { return (GiftPack7)GiftPackManager.GetGiftByName("Permanent"); }

    // On a character of its own: the card's diamonds come with the paid order (VipRecharge Diamond), the day's (ConstConfig) once a day.
    [Fact]
    public void A_week_card_is_held_only_once_paid_with_its_diamonds_and_the_days_diamonds_are_claimed_once_a_day()
    {
        // A character of its own, so the card and its diamonds are deleted with it.
        StartTests.NewCharacterAt(1, "Carded");
        try
        {
            Ready();
            int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            Client.Click("Widget_Function/Sprite_VIP");
            // The week card is the row of type 5001, found by component.
            var week = Client.WaitFor(Vip + "Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>()
                .First(i => i.Info.Type == 5001).transform.Find("bg").gameObject;
            // Read before the tap, so the order made is at index orders.
            int orders = PlatformSDK.PlatformSdk.Orders.Count;
            Assert.True(UICamera.Click(week));
            Client.Frames(10);
            var order = PlatformSDK.PlatformSdk.Orders[orders];
            Assert.Equal(PlatformSDK.PayState.Unpaid, order.State);
            // The card is not held while its order is unpaid.
            Assert.Equal(0, Cards().stateList[0]);
            // No diamonds come before payment.
            Assert.Equal(diamonds, PLAYER.Currrencise[CurrenciesType.Diamond]);
            PlatformSDK.PlatformSdk.SetPaidForTest(order.OrderId);
            // Payment brings both the card and its 60 diamonds.
            Client.Until(() => Cards().stateList[0] == 1 && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 60, 10, "the card held with its 60 diamonds");
            Client.Frames(10);   // the next tap comes later: the welfare screen made meanwhile picks its first pack
            Assert.True(UICamera.Click(week));
            Client.Frames(2);
            // With the card held and not yet claimed, the message panel's button reads BtnObtain.
            Assert.Contains("\"" + TEXT.LABEL("BtnObtain") + "\"", Client.Screen(Vip + "MsgPanel/Sprite_OK"));
            Client.Click(Vip + "MsgPanel/Sprite_OK");
            // The day's claim adds 50, making 110 above the start.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 110, 10, "the day's diamonds");
            // The card's state moves to 2 once claimed.
            Client.Until(() => Cards().stateList[0] == 2, 10, "the card claimed");
            Assert.True(UICamera.Click(week));
            Client.Frames(2);
            // Once claimed, the button reads OK in place of Obtain.
            Assert.Contains("\"" + TEXT.LABEL("OK") + "\"", Client.Screen(Vip + "MsgPanel/Sprite_OK"));
            Cards().GetReward(1);   // a second claim today, as the claim button sent the first
            Client.Frames(10);
            // The second claim adds nothing.
            Assert.Equal(diamonds + 110, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Client.Click(Vip + "MsgPanel/Sprite_OK");
        }
        finally
        {
            // Hides the VIP screen directly before the character is deleted.
            UI.SetVisiblePanel<Panel_VIP>(false, false);
            StartTests.DeleteAndBackToTester("Carded");
        }
    }

    // A character made at level 20 (GAME_START_LEVEL): once its map has loaded, its level-20 pack pops up with both rows.
    [Fact]
    public void A_pack_offered_at_level_20_pops_up_and_is_bought_for_gold()
    {
        // A level-20 character, for which the pack pops up once the map has loaded.
        StartTests.NewCharacterAt(20, "Gifted");
        try
        {
            Client.Until(() => UI.IsPanelVisible<Panel_GiftPack>(), 10, "the pack");
            string pack = Client.Screen("Panel_GiftPack(Clone)");
            // The pack's title and 200 price must show.
            Assert.Contains("Label_Title: label \"Adventurer Pack\"", pack);
            Assert.Contains("Label_Diamond: label \"200\"", pack);
            // The timer begins with the PetGiftTime label and then 23 h.
            Assert.Contains("Label_Timer: label \"" + TEXT.LABEL("PetGiftTime") + "23 h", pack);
            // The pack lists two rows.
            Assert.Equal(2, Client.WaitFor("Panel_GiftPack(Clone)/ScrollView/Grid").transform.childCount);
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            // The buy button takes 200 gold and puts the pack in the bag.
            Client.Click("Panel_GiftPack(Clone)/Sprite_Btn");
            Client.Until(() => PLAYER.GetItemNum(8001) == 1, 10, "the pack in the bag");
            Assert.Equal(gold - 200, PLAYER.Currrencise[CurrenciesType.GOLD]);
            // Opened from its bag cell, it gives what its ItemUse row holds: five potions and a ruby.
            int potions = PLAYER.GetItemNum(3001), rubies = PLAYER.GetItemNum(2101);
            // The popup may still be open over the bag, so it is closed first.
            if (UI.IsPanelVisible<Panel_GiftPack>()) Client.Click("Panel_GiftPack(Clone)/Sprite_Close");
            OpenBag();
            Client.Click(Cell(8001));
            Client.Click("Panel_ItemDetail(Clone)/Btns/Sprite_Use");
            // Opening the pack adds five potions and one ruby at once.
            Client.Until(() => PLAYER.GetItemNum(3001) == potions + 5 && PLAYER.GetItemNum(2101) == rubies + 1, 10, "the pack's potions and ruby");
            // The pack is used up.
            Assert.Equal(0, PLAYER.GetItemNum(8001));
            Close(UI.GetPanel<Panel_PackageNew>());
        }
        finally
        {
            if (UI.IsPanelVisible<Panel_GiftPack>()) Client.Click("Panel_GiftPack(Clone)/Sprite_Close");
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
            // The finally closes the popups and then deletes the character.
            StartTests.DeleteAndBackToTester("Gifted");
        }
    }

    [Fact]
    public void The_WeChat_mail_binds_the_character_through_the_binding_site()
    {
        OpenMailbox();
        try
        {
            // The mail with this title offers the binding button.
            ReadMail("微信绑定认证");
            Client.Click(Mail + "Sprite_BindWXBtn");
            // Waits for the BindSuccess message anywhere on screen.
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("BindSuccess")), 10, "the binding");
        }
        finally
        {
            CloseMailbox();
        }
    }

    // The parcel's new forging materials pop the forge prompt (PLAYER.CheckFastList), whose Craft
    // button opens the forge screen.
    [Fact]
    public void Materials_from_a_mail_prompt_forging_a_steel_sword()
    {
        OpenMailbox();
        try
        {
            ReadMail("Smith's Parcel");
            // The detail's function button takes the parcel's attachments.
            Client.Click(Mail + "Sprite_FuncBtn");
            Client.Until(() => UI.IsPanelVisible<Panel_ForgeFast>(), 10, "the forge prompt");
            // The label shows a shortened name.
            Assert.Contains("Steel ..", Client.Screen("Panel_ForgeFast(Clone)/Label_EquipName"));
            Client.Click("Panel_ForgeFast(Clone)/Sprite_Equip");
            // The third material shows held/needed, 2 of 2, with a colour tag after the held
            // count.
            Assert.Contains("2[-]/2", Client.Screen("Panel_EquipForge(Clone)/Label_ItemNum3"));
            // With all materials held, the forge button is active.
            Assert.Contains("redBtn", Client.Screen("Panel_EquipForge(Clone)/Sprite_Forge"));
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Client.Click("Panel_EquipForge(Clone)/Sprite_Forge");
            // Forging gives a 1004 sword.
            Client.Until(() => Held(1004) != null, 10, "the steel sword");
            // All 2201 materials are used up.
            Assert.Equal(0, PLAYER.GetItemNum(2201));
            // Forging takes 500 gold.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold - 500, 10, "the gold paid");
        }
        finally
        {
            // The forge prompt is hidden directly, since the test may stop before it was clicked.
            UI.SetVisiblePanel<Panel_ForgeFast>(false);
            if (UI.IsPanelVisible<Panel_EquipForge>()) Client.Click("Panel_EquipForge(Clone)/Sprite_Mask");
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
            CloseMailbox();
            PLAYER.Sell(PLAYER.inven.Values.Where(c => c.type_id == 1004).ToList(), null);   // it would be offered over the Iron Sword after
            // Waits until the forged sword is gone from the bag.
            Client.Until(() => Held(1004) == null, 10, "the steel sword sold");
        }
    }

    // A new character's boots are offered for their empty slot at the world entry; the Steel Sword (Card Score 40)
    // forged from the smith's mail is offered over the worn Iron Sword (20), and again when the Iron Sword is taken off.
    [Fact]
    public void The_boots_and_a_forged_steel_sword_are_offered_over_the_empty_and_the_worn_iron_sword_slot()
    {
        const string Fast = "Panel_EquipFast(Clone)/";
        // A fresh character, so its boots are still unworn at the world entry.
        StartTests.NewCharacterAt(1, "Smith");
        try
        {
            var offered = new System.Collections.Generic.List<string>();   // a prompt left from the tester's play may come first
            Client.Until(() => UI.IsPanelVisible<Panel_EquipFast>(), 10, "the world entry's prompt");
            // Each prompt's name is recorded and the prompt closed, until none is left.
            while (UI.IsPanelVisible<Panel_EquipFast>()) { offered.Add(Client.Screen(Fast + "Label_EquipName")); Client.Click(Fast + "Sprite_Close"); }
            // One of the offers must be the boots.
            Assert.Contains(offered, name => name.Contains("\"Worn Boots\""));
            OpenMailbox();
            ReadMail("Smith's Parcel");
            Client.Click(Mail + "Sprite_FuncBtn");
            // From the forge prompt straight into forging.
            Client.Click("Panel_ForgeFast(Clone)/Sprite_Equip");
            Client.Click("Panel_EquipForge(Clone)/Sprite_Forge");
            // The forged sword raises its own prompt.
            Client.Until(() => UI.IsPanelVisible<Panel_EquipFast>(), 10, "the steel sword offered");
            Assert.Contains("\"Steel Sword\"", Client.Screen(Fast + "Label_EquipName"));
            Client.Click(Fast + "Sprite_Close");
            // The mask closes the forge screen, and then the mailbox is closed.
            Client.Click("Panel_EquipForge(Clone)/Sprite_Mask");
            CloseMailbox();
            OpenBag();
            // Taking the iron sword off leaves its slot empty.
            Client.Click(SheetCell(Held(1001)));
            Client.Click("Panel_EquipDetail(Clone)/Sprite_TakeOff");
            Client.Until(() => UI.IsPanelVisible<Panel_EquipFast>(), 10, "the prompt after the iron sword");
            // The prompt offers the steel sword again.
            Assert.Contains("\"Steel Sword\"", Client.Screen(Fast + "Label_EquipName"));
            Client.Click(Fast + "Sprite_Equip");
            // The prompt's Equip puts the steel sword on.
            Client.Until(() => Held(1004).IsEquipped, 10, "the steel sword worn");
        }
        finally
        {
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click(Fast + "Sprite_Close");
            if (UI.IsPanelVisible<Panel_EquipForge>()) Client.Click("Panel_EquipForge(Clone)/Sprite_Mask");
            CloseMailbox();
            if (UI.IsPanelVisible<Panel_PackageNew>()) Close(UI.GetPanel<Panel_PackageNew>());
            // Deleting the character takes its forged sword along.
            StartTests.DeleteAndBackToTester("Smith");
        }
    }

    // Boots from the shop (gear: a cell each, a gold a pair) fill the bag; the mailbox's Get all is
    // then refused with the bag full. The boots are sold again for the tests after.
    [Fact]
    public void A_bag_filled_with_bought_boots_refuses_the_mails_attachments()
    {
        Ready();
        // The uids held before buying, so only the boots bought here are sold afterwards.
        var held = PLAYER.inven.Keys.ToList();
        try
        {
            Client.Click("Widget_Function/Sprite_Shop");
            // room is the count of free cells, say 40 - 33 = 7.
            int room = PLAYER.PackCntMax - PLAYER.GetPackgeItemCnt();
            PickGoods("Worn Boots");
            // The count starts at one, so room - 1 presses give room pairs: 6 presses for 7.
            for (int n = 1; n < room; n++) Client.Click(Detail + "Sprite_Btn+");
            // The buy count label must show room.
            Assert.Contains("\"" + room + "\"", Client.Screen(Detail + "Label_BuyCnt"));
            Client.Click(Detail + "Sprite_Buy");
            // The bag is full once every cell is taken.
            Client.Until(() => PLAYER.GetPackgeItemCnt() == PLAYER.PackCntMax, 10, "the bag full");
            Client.Until(() => !UI.IsPanelVisible<Panel_ShopChildren>(), 10, "the detail closed");
            Client.Click(Shop + "Sprite_Close");
            OpenMailbox();
            // Tab 2 lists the mails with attachments.
            Client.Click(Mail + "TabGroup/Tab2");
            Client.Click(Mail + "Sprite_GetAllBtn");
            // Get all is refused while the bag is full.
            Assert.Contains(TEXT.MESSAGE("PackFullMap"), Client.Screen());
        }
        finally
        {
            // Back to tab 1 first, since OpenMailbox expects the four mails of that tab.
            if (UI.IsPanelVisible<Panel_Email>()) Client.Click(Mail + "TabGroup/Tab1");
            CloseMailbox();
            if (UI.IsPanelVisible<Panel_ShopChildren>()) Client.Click(Detail + "Sprite_Mask");
            if (UI.IsPanelVisible<Panel_ShopSystem>()) Client.Click(Shop + "Sprite_Close");
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
            // Sells only the boots that were not held before the test.
            PLAYER.Sell(PLAYER.inven.Values.Where(c => c.type_id == 1003 && !held.Contains(c.uid)).ToList(), null);
            // Waits until every 1003 card left is one held before the test.
            Client.Until(() => PLAYER.inven.Values.All(c => c.type_id != 1003 || held.Contains(c.uid)), 10, "the boots sold");
        }
    }

    [Fact]
    public void A_reward_mail_is_claimed_on_its_own_and_the_other_two_by_Get_all()
    {
        OpenMailbox();
        try
        {
            const string list = Mail + "ScrollView/grid";
            // Tab 2 holds the three reward mails.
            Client.Click(Mail + "TabGroup/Tab2");
            Client.Until(() => Client.WaitFor(list).transform.childCount == 3, 10, "the three reward mails listed");
            int potions = PLAYER.GetItemNum(3001), shards = PLAYER.GetItemNum(2201), gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            // Picks the reward mail whose reward is potions.
            Client.Click(Row<ListItem_Email>(list, r => r.myInfo.RewardName == Held(3001).Name) + "/Sprite_FuncBtn");
            // That mail gives three potions.
            Client.Until(() => PLAYER.GetItemNum(3001) == potions + 3, 10, "the potions claimed");
            // The claimed mail leaves the list.
            Client.Until(() => Client.WaitFor(list).transform.childCount == 2, 10, "two reward mails left");
            Client.Click(Mail + "Sprite_GetAllBtn");
            // Get all brings the other two: two 2201 materials and 500 gold.
            Client.Until(() => PLAYER.GetItemNum(2201) == shards + 2 && PLAYER.Currrencise[CurrenciesType.GOLD] == gold + 500, 10, "the rest claimed");
            // No reward mail is left on the tab.
            Client.Until(() => Client.WaitFor(list).transform.childCount == 0, 10, "no reward mail left");
        }
        finally
        {
            // Back to tab 1 before closing, for the mailbox tests after this one.
            if (UI.IsPanelVisible<Panel_Email>()) Client.Click(Mail + "TabGroup/Tab1");
            CloseMailbox();
        }
    }

    [Fact]
    public void Two_mails_are_read_and_the_welcome_gift_is_picked_up_once_only()
    {
        OpenMailbox();
        try
        {
            // The mail's text shows in its detail.
            ReadMail("Maintenance");
            Assert.Contains("Maintenance to the world.", Client.Screen(Mail));
            // The mask closes the detail before the next mail is read.
            Client.Click(Mail + "Sprite_DetailMask");
            ReadMail("Welcome");
            Assert.Contains("Welcome to the world.", Client.Screen(Mail));
            IEmail welcome = EmailManager.emailList.Find(m => m.Title == "Welcome");
            int potions = PLAYER.GetItemNum(3001);
            Client.Click(Mail + "Sprite_FuncBtn");
            // The welcome gift is two potions.
            Client.Until(() => PLAYER.GetItemNum(3001) == potions + 2, 10, "the potions in the bag");

            // Picked up, its button no longer takes a tap.
            string row = Row<ListItem_Email>(Mail + "ScrollView/grid", r => r.myInfo.Title == "Welcome" && r.myInfo.IsReceive);
            // Once picked up, its button no longer takes a click, so UICamera.Click gives false.
            Assert.False(UICamera.Click(Client.WaitFor(row + "/Sprite_FuncBtn")));
            // The count stays as after the first pick-up.
            Assert.Equal(potions + 2, PLAYER.GetItemNum(3001));
        }
        finally { CloseMailbox(); }
    }

    // The equipment list's first build with the first slot empty (the sword off) picks the armor it was opened for.
    [Fact]
    public void Armor_strengthened_from_the_bag_with_the_sword_off_is_the_picked_row_of_the_equipment_list()
    {
        // A fresh character wears the sword and armor; the finally deletes it.
        StartTests.NewCharacterAt(1, "Strong");
        try
        {
            Ready();
            // The sword is taken off, which leaves the first equip slot empty.
            TakeOff(Held(1001));
            OpenBag();
            // Opens the armor's detail from the character sheet.
            Client.Click(SheetCell(Held(1002)));
            // Strengthen opens the equipment screen for the armor.
            Client.Click("Panel_EquipDetail(Clone)/Sprite_Strengthen");
            string list = Client.Screen(Equip + "ScrollView/Grid");   // the armor its only row
            // The armor's row is the one toggled on.
            Assert.Contains("ListItem_ItemDetail(Clone): toggle on", list);
            Assert.Contains("\"Leather Armor\"", list);
            // Closes the equipment screen before the character is deleted.
            Client.Click(Equip + "Sprite_Close");
        }
        finally { StartTests.DeleteAndBackToTester("Strong"); }
    }
}
