/*
 * UI-driven tests for pets, mounts, monster cards, the pet tree and the hunter tavern. They run
 * against a live client and against server objects reached through Client.Server. Helpers open
 * panels by clicking named widgets or by calling UICamera.Click on found objects. Server answers
 * arrive over later frames, so tests wait with Client.Until or Client.Frames rather than asserting
 * at once. Every fact starts with InZone, because the pet, mount and card lists only arrive with
 * the zone's first load. Tests put back what they change (gold, levels, open time, quests,
 * throwaway characters) and close their panels in finally blocks, so the next fact finds the bare
 * HUD.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The facts share one logged-in client and its player. Each must leave no panel open and restore
/// what it altered. Several read fixed pet uids (2, 3, 5, 6), mount ids and card ids of the
/// tester's character.
/// </summary>
public class PetTests
{
    // The zone's first load sends MAP_LOADING_DONE (MapManager.OnEnterZone), which brings the pets, mounts and cards.
    static void InZone()
    {
        // Client.InZone runs first so the zone exists before any pet data is asked for.
        Client.InZone();
        // The null check keeps repeated calls from resending OnEnterZone. Only the first call
        // sends it, then blocks until the answer fills PetList.
        if (PLAYER.PetList == null) { Singleton<MapManager>.inst.OnEnterZone(); Client.Until(() => PLAYER.PetList != null); }
        // A few frames let panels that listen for the new lists update before the test starts
        // clicking.
        Client.Frames(5);
    }

    static void Menu(string button)
    {
        // The button is addressed by its path under Widget_Action. Five frames give the opened
        // panel time to show.
        Client.Click("Widget_Action/" + button);
        Client.Frames(5);
    }

    // A click on the page's tab (index from 0).
    static void Page(Component panel, int index)
    {
        // The two panels name their tab group with different casing, and tab children are numbered
        // from 1. So index 1 on Panel_Pet clicks "Panel_Pet(Clone)/TabGroup/2", and index 2 on the
        // detail clicks ".../tabGroup/3".
        Client.Click(panel.name + (panel is Panel_Pet ? "/TabGroup/" : "/tabGroup/") + (index + 1));
    }

    // The pet panel's handbook button opens the pet tree (Panel_Mount); a node's click, its pets and books.
    static Panel_PetTreeChildren Tree(int node)
    {
        // Panel_Pet is opened first because the handbook button lives on it. The "#" suffix on the
        // node name picks one of several same-named clones.
        PetPanel();
        Client.Click("Panel_Pet(Clone)/Sprite_Handbook");
        Client.Click("ListItem_PetTreeNode(Clone)#" + node);
        // The panel is returned whether or not it is shown. The locked-node test relies on this
        // and checks IsVisible itself.
        return UI.GetPanel<Panel_PetTreeChildren>();
    }

    // The close buttons of those still shown.
    static void Close(params string[] buttons)
    {
        // A button is only clicked if it is found on screen. So Close can be called for panels
        // already closed or never opened, and finally blocks can call it blindly.
        foreach (string close in buttons)
            if (Player.ScreenText.Find(close) != null) Client.Click(close);
    }

    static void CloseTree()
    {
        // The order runs from the innermost panel outward: book, tree children, the tree
        // (Panel_Mount), then Panel_Pet.
        Close("Panel_PetBookChildren(Clone)/Sprite_Close", "Panel_PetTreeChildren(Clone)/Sprite_Close", "Panel_Mount(Clone)/Panel_Main/Sprite_Close", "Panel_Pet(Clone)/Sprite_Close");
    }

    static GameObject Under(Component root, string name)
    {
        // The true argument makes the search include inactive objects, so hidden buttons can be
        // found and their activeInHierarchy checked. If no descendant, or the root itself, has the
        // name, First throws, failing the test.
        return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    static void Press(Component root, string name, int frames = 10)
    {
        // Clicking by object reference reaches buttons whose screen path is not unique. A false
        // return from UICamera.Click fails with the button's name. The default ten frames let a
        // server answer land; callers pass 20 where a message or panel must follow.
        Assert.True(UICamera.Click(Under(root, name)), "click " + name);
        Client.Frames(frames);
    }

    // The pet menu button opens Panel_Pet (on its treasure page).
    static Panel_Pet PetPanel()
    {
        // Goes through the HUD menu, so it also works when Panel_Pet is already open.
        Menu("Sprite_Pet");
        return UI.GetPanel<Panel_Pet>();
    }

    // The pet list's page, and a click on the pet's row opens its detail.
    static Panel_PetDetail Detail(PetInfoNew pet)
    {
        // The detail panel is fetched before the click, and that same instance is checked for
        // being active afterwards.
        var detail = UI.GetPanel<Panel_PetDetail>();
        // Tab index 1 is the pet list page.
        Page(PetPanel(), 1);
        // The row is matched by reference, so pet must be an object taken from PLAYER's own lists.
        var item = UI.GetPanel<Panel_Pet>().GetComponentsInChildren<ListItem_Pet>().First(i => i.petInfo == pet);
        Assert.True(UICamera.Click(item.gameObject));
        Client.Frames(5);
        // A dead pet would fail here; the revive test clicks its row directly instead.
        Assert.True(detail.gameObject.activeInHierarchy);
        return detail;
    }

    [Fact]
    public void Pet_list_detail_and_deploy_or_rest()
    {
        InZone();
        var list = PetPanel();
        Assert.True(list.gameObject.activeInHierarchy);
        Page(list, 1);
        // Every pet in m_pet_list must have exactly one row.
        Assert.Equal(PLAYER.m_pet_list.Count, list.GetComponentsInChildren<ListItem_Pet>().Length);
        // This takes a pet that is neither deployed nor dead, so the equip button deploys it.
        // First throws if every pet is deployed or dead.
        var item = list.GetComponentsInChildren<ListItem_Pet>().First(i => !i.petInfo.IsEquip && i.petInfo.IsAlive);
        Assert.True(UICamera.Click(item.gameObject));
        Client.Frames(5);
        var detail = UI.GetPanel<Panel_PetDetail>();
        Assert.True(detail.gameObject.activeInHierarchy);
        PetInfoNew pet = item.petInfo;
        // The same button toggles: the first press deploys the pet, the second rests it.
        Press(detail, "Sprite_Equip");
        // Until waits for the server's answer to flip IsEquip on the shared PetInfoNew.
        Client.Until(() => pet.IsEquip);
        // EquipPetList must hold the very same object, not a copy with equal fields.
        Assert.Contains(pet, PLAYER.EquipPetList);
        Press(detail, "Sprite_Equip");
        Client.Until(() => !pet.IsEquip);
        // The detail is closed by reference first, then Panel_Pet by path.
        Press(detail, "Sprite_Close");
        Close("Panel_Pet(Clone)/Sprite_Close");
    }

    [Fact]
    public void Monster_cards_equip_all_and_unequip()
    {
        InZone();
        Menu("Sprite_MonsterList");
        var cards = UI.GetPanel<Panel_MonsterCardMain>();
        // The card panel must build one row per entry in monsterCardDic.
        Assert.Equal(MonsterCardControl.monsterCardDic.Count, cards.OgreList.Count);
        Client.Click("Panel_MonsterCardMain(Clone)/Sprite_OneEquip");
        // equipedList keeps null for empty slots, so only non-null entries are counted. Equip-all
        // is expected to fill exactly two slots.
        Client.Until(() => MonsterCardControl.equipedList.Count(c => c != null) == 2);
        // A click on a slot's card opens its detail, whose shown take-off button (Btn1, at six stars Btn3) takes it off.
        var worn = cards.GetComponentsInChildren<ListItem_OgreCard>().First(r => r.transform.parent.name.StartsWith("Sprite_Equip") && r.mOgreCard.NeedUpgrade);
        // Searching from worn itself finds its own object, because GetComponentsInChildren
        // includes the root. Two frames are enough for the detail to open.
        Press(worn, worn.name, 2);
        var detail = UI.GetPanel<Panel_OgreDetail>();
        // Only one of the two take-off buttons is active, and it is picked by activeInHierarchy.
        // First throws if neither is shown.
        Press(detail, new[] { "Sprite_Btn1", "Sprite_Btn3" }.First(b => Under(detail, b).activeInHierarchy));
        // Taking one card off leaves one filled slot.
        Client.Until(() => MonsterCardControl.equipedList.Count(c => c != null) == 1);
        Client.Click("Panel_MonsterCardMain(Clone)/Sprite_BackBtn");
    }

    // A server opened today (its open day is the server list's): the ten-crystal draw shows its discount for PetTreasureDay days, an older one the full price.
    [Fact]
    public void The_ten_crystal_draw_is_discounted_on_a_new_server_only()
    {
        InZone();
        // CurServer is shared state. Its original OpenTime is kept so the finally block can
        // restore it even when an assertion fails.
        ServerItem server = ServerManager.Instance.CurServer;
        string opened = server.OpenTime;
        try
        {
            // Now, written in the same "yyyy-MM-dd HH:mm:ss" form the open time uses.
            server.OpenTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The ten-draw button's price label, as the panel maps it.
            string Ten() => ((System.Collections.Generic.Dictionary<string, UILabel>)typeof(Panel_Pet).GetField("mLabels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UI.GetPanel<Panel_Pet>()))["2Buy10"].text;
            // The int cast truncates 90% of CrystalCostTen. For example, a cost of 1999 gives
            // 1799.1, shown as "1799".
            string price = ((int)(PLAYER.CrystalCostTen * 0.9f)).ToString();
            // Tab 0 is the treasure page that holds the draw buttons.
            Page(PetPanel(), 0);
            Assert.Equal(price, Ten());
            // The discount text must appear somewhere in Panel_Pet's screen dump.
            Assert.Contains("\"90% of the price\"", Client.Screen("Panel_Pet(Clone)"));
            Close("Panel_Pet(Clone)/Sprite_Close");
            // The open time is restored before reopening, so the panel reads the original date
            // when it builds its labels.
            server.OpenTime = opened;
            PetPanel();
            // With the original date the label must no longer show the discounted figure.
            Assert.NotEqual(price, Ten());
        }
        finally { server.OpenTime = opened; Close("Panel_Pet(Clone)/Sprite_Close"); }
    }

    // The server's gold set to n (its balance goes to the client): setup for a price check.
    static void Gold(int n)
    {
        // The character's server zone is looked up by its character uid, and its private items
        // field is read by reflection.
        var items = (GameServer.ItemsArea)typeof(GameServer.Zone).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Client.Server.Zones[PLAYER.current_character_uid]);
        // Earn receives the difference, so a negative amount lowers the balance. For example,
        // holding 500 and asking for 200 earns -300. Item 3 is the gold, as the star test's label
        // check also shows.
        lock (Client.Server) items.Earn(3, n - PLAYER.Currrencise[CurrenciesType.GOLD]);
        // The client's balance only changes when the server's update arrives, hence the wait. The
        // message names this step on a timeout.
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == n, 10, "the gold set");
    }

    [Fact]
    public void The_ten_fruit_draw_is_refused_one_gold_short_and_goes_through_with_exactly_its_price()
    {
        InZone();
        // Gold and pet count are saved; the finally block restores the gold through the same
        // server path.
        int gold = PLAYER.Currrencise[CurrenciesType.GOLD], pets = PLAYER.m_pet_list.Count;
        try
        {
            // The draw buttons sit on tab 0.
            Page(PetPanel(), 0);
            // One gold below FruitCostTen must be refused.
            Gold(PLAYER.FruitCostTen - 1);
            Client.Click("Panel_Pet(Clone)/Sprite_1Buy10");
            // (?s) lets .* span line breaks, so the message, "Yes" and "No" must appear in that
            // order but may sit on separate lines of the dump.
            Assert.Matches("(?s)\"Not enough gold. Buy more\\?\".*\"Yes\".*\"No\"", Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_No");
            // Exactly the price must go through.
            Gold(PLAYER.FruitCostTen);
            Client.Click("Panel_Pet(Clone)/Sprite_1Buy10");
            // Ten pets are added and the gold ends at exactly zero, so the full price was taken
            // and nothing more.
            Client.Until(() => PLAYER.m_pet_list.Count == pets + 10 && PLAYER.Currrencise[CurrenciesType.GOLD] == 0, 10, "ten foxes for all the gold");
        }
        finally { Gold(gold); Close("Panel_PetBoxRes(Clone)/Sprite_OK", "Panel_Pet(Clone)/Sprite_Close"); }
    }

    [Fact]
    public void The_free_fruit_and_crystal_draws_give_a_pet_each_and_a_fourth_pet_is_not_deployed()
    {
        InZone();
        var list = PetPanel();
        // fruitFreeNum is the count of free fruit draws left, read before the draw.
        int pets = PLAYER.m_pet_list.Count, free = PLAYER.fruitFreeNum;
        Page(list, 0);
        Client.Click("Panel_Pet(Clone)/Sprite_1Buy1");
        // The free draw lowers fruitFreeNum instead of the gold, and adds one pet.
        Client.Until(() => PLAYER.m_pet_list.Count == pets + 1 && PLAYER.fruitFreeNum == free - 1);
        Client.Until(() => Client.Screen("Panel_PetBoxRes(Clone)/Label_Msg").Contains("\"You got:\""), 5, "one drawn, a common fox");
        // The fruit draw leaves the crystal's free draw of the day; once drawn, its button asks a price.
        Client.Click("Panel_PetBoxRes(Clone)/Sprite_OK");
        Client.Click("Panel_Pet(Clone)/Sprite_2Buy1");
        // CrystalRedDot clears once the day's free crystal draw has been used.
        Client.Until(() => PLAYER.m_pet_list.Count == pets + 2 && !PLAYER.CrystalRedDot);
        // After that draw, the button's sprite must be "yelBtn".
        Assert.Equal("yelBtn", Under(list, "Sprite_2Buy1").GetComponent<UISprite>().spriteName);
        Client.Until(() => Client.Screen("Panel_PetBoxRes(Clone)/Label_Msg").Contains("\"You got a rare pet!\""), 5, "the dragon");
        Client.Click("Panel_PetBoxRes(Clone)/Sprite_OK");
        Close("Panel_Pet(Clone)/Sprite_Close");

        // ToList copies the candidates first, because deploying changes IsEquip while the loop
        // runs. Each pet reopens its own detail through Detail.
        foreach (PetInfoNew pet in PLAYER.m_pet_list.Where(p => !p.IsEquip && p.IsAlive).ToList())
        {
            // Presses past the third deployed pet must leave the pet resting.
            Press(Detail(pet), "Sprite_Equip");
            Client.Frames(10);
        }
        // No more than three pets end up deployed, however many presses were made.
        Assert.Equal(3, PLAYER.EquipPetList.Count);
        // Every other pet stays undeployed. For example, eight pets leave five with IsEquip false.
        Assert.Equal(PLAYER.m_pet_list.Count - 3, PLAYER.m_pet_list.Count(p => !p.IsEquip));
        Close("Panel_PetDetail(Clone)/Sprite_Close");
    }

    [Fact]
    public void A_star_stone_raises_a_star_the_next_waits_for_two_and_a_full_star_pet_is_reborn_but_not_one_below()
    {
        InZone();
        // Uid 3 still has stars to gain. Uid 6 is used below as the pet at full stars.
        PetInfoNew pet = PLAYER.GetPetByUid(3), full = PLAYER.GetPetByUid(6);
        // Stars and gold are read before the first press, so the change can be checked exactly.
        int stars = pet.Stars, gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        var detail = Detail(pet);
        try
        {
            // Tab index 2 is the page holding the star button.
            Page(detail, 2);
            Assert.Equal("Gold", Under(detail, "Label_LSMName1").GetComponent<UILabel>().text);   // the star's gold (item 3), not the Diamond
            // The price is read from the label rather than fixed, so the check follows the table.
            int price = int.Parse(Under(detail, "Label_LSCount1").GetComponent<UILabel>().text);
            Press(detail, "Sprite_LevelStar");
            // The wait needs both a single star gained and the gold lowered by exactly that
            // label's price.
            Client.Until(() => pet.Stars == stars + 1 && PLAYER.Currrencise[CurrenciesType.GOLD] == gold - price, 10, "a star for gold " + price + " and a stone");
            // The next star takes two stones: the click leads to where they drop instead.
            Press(detail, "Sprite_LevelStar", 20);
            // The material panel opens instead of a request being sent.
            Assert.True(UI.GetPanel<Panel_GetMaterialNew>().IsVisible());
            // The star count has not moved.
            Assert.Equal(stars + 1, pet.Stars);
            Client.Click("Panel_GetMaterialNew(Clone)/Sprite_Mask");
            // Rebirth needs the last star first.
            Page(detail, 3);
            // Twenty frames give a refused rebirth time to show, if any.
            Press(detail, "Sprite_Hatch", 20);
            // The id is unchanged, so no rebirth happened below full stars.
            Assert.Equal(40012101, pet.Id);
            Close("Panel_PetDetail(Clone)/Sprite_Close");

            // All five stars: reborn as the next form, for a rebirth stone and a pet of its kind.
            int pets = PLAYER.m_pet_list.Count;
            // Reassigning detail moves the later steps to the full-star pet's detail.
            detail = Detail(full);
            Page(detail, 3);
            // Gold is re-read because the star purchase above changed it.
            gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Press(detail, "Sprite_Hatch");
            Client.Until(() => full.Id == 40012102 && PLAYER.Currrencise[CurrenciesType.GOLD] == gold - 1000);   // its HatchGold
            // The list is one pet shorter, because the consumed pet is removed.
            Assert.Equal(pets - 1, PLAYER.m_pet_list.Count);
        }
        finally { Close("Panel_PetDetail(Clone)/Sprite_Close"); Close("Panel_Pet(Clone)/Sprite_Close"); }
    }

    // The pet tree's book shelf (from the first node), and a click on its row N opens that book.
    static Panel_PetBookChildren Book(int row)
    {
        // The shelf is only opened when not already on screen. So the second call, for row 2,
        // reuses the shelf left open by row 1's loop.
        if (Player.ScreenText.Find("Panel_PetBookShelf") == null)
        {
            Tree(1);
            Client.Click("Panel_PetTreeChildren(Clone)/Sprite_BookShelf");
        }
        // Row N is chosen through the "#" suffix among the shelf's row clones.
        Client.Click("ListItem_PetBookShelfItem(Clone)#" + row);
        return UI.GetPanel<Panel_PetBookChildren>();
    }

    [Fact]
    public void The_two_books_held_are_on_the_shelf_and_each_opens_a_closed_row()
    {
        InZone();
        try
        {
            foreach (int row in new[] { 1, 2 })
            {
                var panel = Book(row);
                // WaitFor returns the row once it is shown. Its myBook is cast to AbiltyBook to
                // reach the slots.
                var book = (AbiltyBook)Client.WaitFor("ListItem_PetBookShelfItem(Clone)#" + row).GetComponent<ListItem_PetBookShelfItem>().myBook;
                // Row N must hold the book whose ID is N.
                Assert.Equal(row, book.ID);
                // Slot 2 starts closed on each book.
                Assert.Equal(Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityType.RESULT.IS_CLOSED, book.A2.Type);
                Client.Click("Panel_PetBookChildren(Clone)/Sprite_Slot2");
                // Opening is confirmed by the slot's type changing on the book object.
                Client.Until(() => book.A2.Type != Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityType.RESULT.IS_CLOSED);
                // The label must end with "+count" followed by "[-]", NGUI's colour-close markup.
                Assert.EndsWith("+" + book.A2.Count + "[-]", Under(panel, "Label_A2").GetComponent<UILabel>().text);
                // Opening slot 2 must leave slot 3 closed, so one click opens one slot.
                Assert.Equal(Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityType.RESULT.IS_CLOSED, book.A3.Type);
                Client.Click("Panel_PetBookChildren(Clone)/Sprite_Close");
            }
        }
        finally { CloseTree(); }
    }

    [Fact]
    public void Ten_recasts_cost_ten_times_and_the_result_chosen_becomes_the_book_until_intelligence_runs_short()
    {
        InZone();
        var panel = Book(1);
        // This is the same book as shelf row 1, read from the tree's table so its costs can be
        // compared.
        var book = (AbiltyBook)PetTree.AbilityBooks[1];
        try
        {
            // The pet area's wisdom comes with each zone entry's messages, which may still be on their way.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.WisdomValue] >= book.CostLock0X10, 10, "the wisdom");
            // The balance is taken after the wait, so the later check measures only this recast.
            int wisdom = PLAYER.Currrencise[CurrenciesType.WisdomValue];
            // The ten-roll cost label must show CostLock0X10 from the book.
            Assert.Equal(book.CostLock0X10.ToString(), Under(panel, "Label_Cost10").GetComponent<UILabel>().text);
            Press(panel, "Sprite_Recast10", 20);
            // Exactly CostLock0X10 is taken, not ten times some other cost.
            Assert.Equal(wisdom - book.CostLock0X10, PLAYER.Currrencise[CurrenciesType.WisdomValue]);
            var rows = panel.transform.Find("Grid10").GetComponentsInChildren<ListItem_XiLian10Times>();
            // Ten results are listed, one per roll.
            Assert.Equal(10, rows.Length);
            // A result whose first row differs from the book's, by the number its label shows.
            int Count(ListItem_XiLian10Times row) => int.Parse(System.Text.RegularExpressions.Regex.Match(Under(row, "Label_Attr1").GetComponent<UILabel>().text, @"\+(\d+)").Groups[1].Value);
            // A differing row is needed so that the choice visibly changes the book. First throws
            // if all ten rows match.
            var pick = rows.First(r => Count(r) != book.A1.Count);
            Press(pick, pick.name, 2);
            // Choosing writes the picked roll's first attribute into the book.
            Press(panel, "Sprite_Choose", 20);
            // The book's A1.Count must now equal the number parsed from the picked row's label.
            Assert.Equal(Count(pick), book.A1.Count);
            // The result grid is hidden once a result is chosen.
            Assert.False(panel.transform.Find("Grid10").gameObject.activeSelf);

            // What is left is less than a second ten-roll: refused, nothing taken.
            wisdom = PLAYER.Currrencise[CurrenciesType.WisdomValue];
            // The rest of the test only holds if the wisdom left is below a second ten-roll's
            // cost.
            Assert.True(wisdom < book.CostLock0X10);
            Press(panel, "Sprite_Recast10", 20);
            // The refusal text is the localised RecastNOT_ENOUGH_INTELLIGENCE message.
            Assert.Contains(TEXT.MESSAGE("RecastNOT_ENOUGH_INTELLIGENCE"), Client.Screen());
            // No wisdom is taken by the refused roll.
            Assert.Equal(wisdom, PLAYER.Currrencise[CurrenciesType.WisdomValue]);
            // The result grid must not open again.
            Assert.False(panel.transform.Find("Grid10").gameObject.activeSelf);
        }
        finally { CloseTree(); }
    }

    // The next day is made by putting the day of the claim flag that RefreshTimer keeps back a day; the
    // game server stand-in, whose day has not turned, answers the second claim with no resources.
    [Fact]
    public void Pet_tree_daily_resources_are_claimed_once_a_day_and_again_the_next_day()
    {
        InZone();
        // Both panels are fetched once and checked through the same instances on both days.
        var panel = UI.GetPanel<Panel_GetMaterial>();
        var rewards = UI.GetPanel<Panel_PetRewards>();
        try
        {
            // Day 0 claims once and checks that a second claim is refused. Day 1 does the same
            // after the flag is moved back.
            for (int day = 0; day < 2; day++)
            {
                // The get sheet of a pet not held (the wolf's), its virtue button.
                Tree(2);
                // The first form row of node 2 opens its get sheet.
                Client.Click("ListItem_PetHuanHua(Clone)#1");
                Client.Click("Panel_PetTreeChildren(Clone)/Panel_PetGet/Sprite_AddVirtue");
                // On day 0 the claim is only taken if it has not been taken today already, since
                // an earlier run may have done so. On day 1 it must be offered again.
                if (day == 1 || !PetTree.IsGetEveryday)
                {
                    Press(panel, "Sprite_Way1");
                    // IsGetEveryday turns true once the claim's answer arrives.
                    Client.Until(() => PetTree.IsGetEveryday);
                    Assert.True(rewards.IsVisible());
                    Close("Panel_PetRewards(Clone)/Sprite_Close");
                }
                // Once claimed, the button no longer accepts the click: UICamera.Click returns
                // false and no rewards panel opens.
                Assert.False(UICamera.Click(Under(panel, "Sprite_Way1")));
                Client.Frames(20);
                Assert.False(rewards.IsVisible());
                Close("Panel_GetMaterial(Clone)/Sprite_Back");
                if (day == 0)
                    PlayerPrefs.SetString("PetGetRefreshDay" + PLAYER.account_id, System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
            }
        }
        finally
        {
            // Cleanup runs whichever day failed, with the rewards panel closed first, then the
            // sheet, then the tree.
            Close("Panel_PetRewards(Clone)/Sprite_Close");
            Close("Panel_GetMaterial(Clone)/Sprite_Back");
            CloseTree();
        }
    }

    static Panel_MountNew Mounts()
    {
        Menu("Sprite_Mount");
        var panel = UI.GetPanel<Panel_MountNew>();
        // The mount panel must actually be shown before a row is selected.
        Assert.True(panel.gameObject.activeInHierarchy);
        return panel;
    }

    static Share.PetInfo Select(Panel_MountNew panel, int id)
    {
        // Rows are matched by mount ID, and First throws if the mount has no row.
        var row = panel.grid.GetComponentsInChildren<ListItem_MountNew>().First(r => r.petInfo.ID == id);
        Assert.True(UICamera.Click(row.gameObject));
        Client.Frames(2);
        // curMount must become the clicked row, which proves the click selected it.
        Assert.Same(row, panel.curMount);
        // The row's own PetInfo is returned, so its IsEquip reflects later server answers.
        return row.petInfo;
    }

    [Fact]
    public void Two_mounts_are_picked_back_and_forth_and_each_ridden_then_dismounted()
    {
        InZone();
        var panel = Mounts();
        try
        {
            var horse = Select(panel, 50027099);
            var colt = Select(panel, 50027500);
            // Selecting the horse again returns the same object, so switching selection does not
            // rebuild the rows.
            Assert.Same(horse, Select(panel, 50027099));
            // Rides the horse, then the colt. Riding one must set the other's IsEquip back to 0.
            foreach (var (mount, other) in new[] { (horse, colt), (colt, horse) })
            {
                Select(panel, mount.ID);
                Press(panel, "Sprite_GreenBtn");
                Client.Until(() => mount.IsEquip == 1 && other.IsEquip == 0, 10, mount.Name + " ridden");
            }
            // After the loop the colt is both selected and ridden, so the same green button
            // dismounts it.
            Press(panel, "Sprite_GreenBtn");
            Client.Until(() => colt.IsEquip == 0, 10, "dismounted");
        }
        finally { Close("Panel_MountNew(Clone)/Sprite_Exit"); }
    }

    [Fact]
    public void Pet_biscuits_level_a_pet_up_but_not_past_the_character()
    {
        InZone();
        PetInfoNew pet = PLAYER.GetPetByUid(2);
        // me is the server's record of the character, whose level is changed alongside the
        // client's below.
        Client.Server.FindByCharacter(PLAYER.current_character_uid, out var me);
        // Client level, server level and pet level are saved; the finally block restores the first
        // two.
        int level = PLAYER.CurrentActorInfo.level, serverLevel = me.level, petLevel = pet.Level;
        Press(Detail(pet), "Sprite_LevelUp");
        var panel = UI.GetPanel<Panel_PetLevel>();
        try
        {
            Assert.True(panel.gameObject.activeInHierarchy);
            // Single asserts exactly one material row: the biscuit.
            var biscuit = panel.GetComponentsInChildren<ListItem_PetLevelMaterial>().Single();
            // Card 3101 is read as the biscuit count shown on that row.
            int held = PLAYER.GetCardByID(3101).CurrentCount;
            // A pet as high as its master takes nothing.
            PLAYER.CurrentActorInfo.level = me.level = petLevel;
            // Twenty frames give any request time to return. None may consume a biscuit.
            Press(biscuit, biscuit.name, 20);
            Assert.Equal(held, PLAYER.GetCardByID(3101).CurrentCount);
            // One level more, as a level-up would give on both sides: two biscuits (50 exp each) make a level.
            PLAYER.CurrentActorInfo.level = me.level = petLevel + 1;
            Press(biscuit, biscuit.name);
            // The wait ends on the first count drop. The extra frames then catch a second,
            // unwanted drop.
            Client.Until(() => PLAYER.GetCardByID(3101).CurrentCount < held);
            Client.Frames(5);
            Assert.Equal(held - 1, PLAYER.GetCardByID(3101).CurrentCount);   // one click, one biscuit
            Press(biscuit, biscuit.name);
            // The second biscuit completes the level.
            Client.Until(() => pet.Level == petLevel + 1);
            Client.Frames(2);
            // The level label is rebuilt to the new level.
            Assert.Contains("Lv." + (petLevel + 1), Under(panel, "Label_Level").GetComponent<UILabel>().text);
            // The material row is fetched again, and its count label shows two biscuits fewer.
            Assert.Equal((held - 2).ToString(), Under(panel.GetComponentsInChildren<ListItem_PetLevelMaterial>().Single(), "Label_Count").GetComponent<UILabel>().text);
        }
        finally
        {
            // Both sides are restored even if an assertion failed while they were raised.
            PLAYER.CurrentActorInfo.level = level; me.level = serverLevel;
            Close("Panel_PetLevel(Clone)/Sprite_Close");
            Close("Panel_PetDetail(Clone)/Sprite_Close");
            Close("Panel_Pet(Clone)/Sprite_Close");
        }
    }

    [Fact]
    public void The_pet_level_panel_opened_again_for_another_pet_levels_it_with_biscuits_too()
    {
        // A fresh character at level 5 named "Feeder" is made, so the pets' levels and biscuits
        // start from a known state. It is deleted in finally.
        StartTests.NewCharacterAt(5, "Feeder");
        try
        {
            InZone();
            // The loop reopens the level panel for uid 2, then uid 3.
            foreach (ulong uid in new ulong[] { 2, 3 })
            {
                PetInfoNew pet = PLAYER.GetPetByUid(uid);
                Press(Detail(pet), "Sprite_LevelUp");
                Client.Click("ListItem_PetLevelMaterial(Clone)");
                Client.Click("ListItem_PetLevelMaterial(Clone)");   // two biscuits (50 exp each) make a level
                Client.Until(() => pet.Level == 2, 10, "the pet's level");
                // All three panels are closed, so the next pet's detail opens from the HUD again.
                Close("Panel_PetLevel(Clone)/Sprite_Close", "Panel_PetDetail(Clone)/Sprite_Close", "Panel_Pet(Clone)/Sprite_Close");
            }
        }
        finally { StartTests.DeleteAndBackToTester("Feeder"); }
    }

    [Fact]
    public void Refining_feeds_a_pet_of_the_same_quality_and_makes_the_next_form_but_not_with_none_fed()
    {
        InZone();
        PetInfoNew fox = PLAYER.GetPetByUid(2);
        // This guard makes sure the fox is in its starting form before refining.
        Assert.Equal(40021108, fox.Id);
        Press(Detail(fox), "Sprite_Quality");
        var panel = UI.GetPanel<Panel_PetQuality>();
        try
        {
            Assert.True(panel.gameObject.activeInHierarchy);
            // With no pet fed, the refine press must leave the id unchanged.
            Press(panel, "Sprite_Refine", 20);
            Assert.Equal(40021108, fox.Id);

            // The first candidate listed is fed; its PetInfoNew is kept to check its removal.
            var food = panel.GetComponentsInChildren<ListItem_PetItem>().First();
            PetInfoNew eaten = food.petInfo;
            Assert.True(UICamera.Click(food.gameObject));
            Client.Frames(2);
            // "1/" in the count label shows one pet fed.
            Assert.Contains("1/", Under(panel, "Label_Count").GetComponent<UILabel>().text);
            Press(panel, "Sprite_Refine");
            Client.Until(() => fox.Id == 40012101);
            // The fed pet is gone from the player's pets.
            Assert.Null(PLAYER.GetPetByUid(eaten.Uid));
            // The result panel opens after the refine.
            Assert.True(UI.GetPanel<Panel_PetQualityRes>().gameObject.activeInHierarchy);
        }
        finally
        {
            Close("Panel_PetQualityRes(Clone)/Sprite_Close");
            Close("Panel_PetQuality(Clone)/Sprite_Close");
            Close("Panel_PetDetail(Clone)/Sprite_Close");
            Close("Panel_Pet(Clone)/Sprite_Close");
        }
    }

    [Fact]
    public void Saddles_strengthen_the_ridden_mounts_level_until_none_is_left()
    {
        InZone();
        var panel = Mounts();
        // The level panel is fetched up front and checked through this instance.
        var level = UI.GetPanel<Panel_MountLevel>();
        // The horse is selected first so the green button rides it.
        var horse = Select(panel, 50027099);
        try
        {
            // The Upgrade button shows beside the ridden mount, once the ride's character info names it.
            Client.Click("Panel_MountNew(Clone)/Sprite_GreenBtn");
            // The ride shows in the character info's mountId, which the Upgrade button waits for.
            Client.Until(() => PLAYER.CurrentActorInfo.mountId == 50027099);
            Client.Click("Panel_MountNew(Clone)/Sprite_Upgrade");
            Assert.True(level.gameObject.activeInHierarchy);
            // Exp is totalled as current exp plus 100 per level, so a level-up does not hide the
            // gain. For example, level 2 with 30 exp gives 230.
            int saddles = PLAYER.GetCardByID(3104).CurrentCount, exp = Share.PetInfo.exp + 100 * Share.PetInfo.propLevel;
            // One click per saddle held, with eight frames between, so each request is answered
            // before the next.
            for (int i = 0; i < saddles; i++) { Client.Click("Panel_MountLevel(Clone)/Sprite_Level"); Client.Frames(8); }
            // The saddle card may disappear at zero, hence the null check.
            Client.Until(() => PLAYER.GetCardByID(3104) == null || PLAYER.GetCardByID(3104).CurrentCount == 0);
            // Each saddle adds 10 to the total. For example, four saddles raise 230 to 270.
            Client.Until(() => Share.PetInfo.exp + 100 * Share.PetInfo.propLevel == exp + 10 * saddles);
            // With no saddle left the click is refused before any request.
            Client.Click("Panel_MountLevel(Clone)/Sprite_Level");
            Client.Frames(20);
            // The total must not move after the extra click.
            Assert.Equal(exp + 10 * saddles, Share.PetInfo.exp + 100 * Share.PetInfo.propLevel);
            // The exp label shows the mount's current exp.
            Assert.Contains("Label_Exp: label \"" + Share.PetInfo.exp + "\"", Client.Screen("Panel_MountLevel(Clone)"));
        }
        finally
        {
            Close("Panel_MountLevel(Clone)/Sprite_Close");
            // The horse is only dismounted if still ridden, waiting for both its flag and mountId
            // to clear.
            if (horse.IsEquip == 1) { Client.Click("Panel_MountNew(Clone)/Sprite_GreenBtn"); Client.Until(() => horse.IsEquip == 0 && PLAYER.CurrentActorInfo.mountId == 0); }
            Close("Panel_MountNew(Clone)/Sprite_Exit");
        }
    }

    [Fact]
    public void The_pet_trees_use_button_summons_the_mount_beside_the_player_and_recalls_it()
    {
        InZone();
        PetPanel();
        Client.Click("Panel_Pet(Clone)/Sprite_Handbook");
        try
        {
            // Sprite_UseBtn on the pet tree summons the mount.
            Client.Click("Panel_Mount(Clone)/Panel_Main/Sprite_UseBtn");
            // Until returns the first uid in fightMountIDList once it is non-zero.
            ulong uid = Client.Until(() => PLAYER.CurrentActorInfo.fightMountIDList.FirstOrDefault());
            // The summoned mount's actor is looked up by an id derived from that uid, waiting
            // until it exists.
            var mount = Client.Until(() => CharacterManager.inst.GetActor(800000 + (int)uid));
            Assert.True((mount.Pos - PLAYER.CurrentActor.Pos).magnitude < 1);   // beside him, also before a first walk in the map
            // A second press of the same button recalls the mount.
            Client.Click("Panel_Mount(Clone)/Panel_Main/Sprite_UseBtn");
            // Both the list entry and the actor must be gone.
            Client.Until(() => PLAYER.CurrentActorInfo.fightMountIDList.Count == 0 && CharacterManager.inst.GetActor(800000 + (int)uid) == null);
        }
        finally { CloseTree(); }
    }

    [Fact]
    public void The_legendary_gift_mount_is_claimed_from_the_function_bar_once()
    {
        InZone();
        // The function bar under the simple player HUD holds the gift button.
        Widget_Function bar = UI.GetPanel<Panel_PlayerInfoSimple>().function;
        // This is the tree entry of the gift mount, whose IsHave is checked before and after the
        // claim.
        var gift = PetTree.Pets[50027100];
        // A character made before today finds the gift unlocked (the zone's frames check it).
        Assert.Equal(PLAYER.GiftMountMode.Unlock, PLAYER.GiftMountGot);
        Assert.False(gift.IsHave);
        // One press of the bar's button claims the mount.
        Press(bar, "Sprite_Mount");
        Client.Until(() => gift.IsHave);
        // After the claim the mode moves from Unlock to Got.
        Assert.Equal(PLAYER.GiftMountMode.Got, PLAYER.GiftMountGot);
        // Next comes the pet gift, tomorrow: the button shows the gift box, still locked.
        Assert.Equal(PLAYER.GiftMountMode.Lock, PLAYER.GiftPetGot);
        // The bar's button now shows "main_btn_box1".
        Assert.Equal("main_btn_box1", Under(bar, "Sprite_Mount").GetComponent<UISprite>().spriteName);
        // Its click shows the pet to come.
        Client.Click("Widget_Function/Sprite_Mount");
        var detail = UI.GetPanel<Panel_ItemDetail>();
        // The detail names the coming pet "Little Dragon".
        Assert.Equal("Little Dragon", Under(detail, "Label_Name").GetComponent<UILabel>().text);
        Close("Panel_ItemDetail(Clone)/Sprite_Mask");
    }

    [Fact]
    public void A_dead_pet_opens_no_detail_but_is_revived_from_the_pet_list()
    {
        InZone();
        // Uid 5 must already be dead for this test.
        PetInfoNew dead = PLAYER.GetPetByUid(5);
        Assert.False(dead.IsAlive);
        var list = PetPanel();
        try
        {
            // Tab 1 is the pet list.
            Page(list, 1);
            var row = list.GetComponentsInChildren<ListItem_Pet>().First(i => i.petInfo == dead);
            Assert.True(UICamera.Click(row.gameObject));
            Client.Frames(5);
            // A dead pet's row opens no detail, only a revive question.
            Assert.False(UI.GetPanel<Panel_PetDetail>().IsVisible());
            Assert.Null(Player.ScreenText.Find("Panel_MessageBox(Clone)#2"));   // one click, one box
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            // "Yes" revives it: the wait is on the same object's IsAlive.
            Client.Until(() => dead.IsAlive);
        }
        finally { Close("Panel_Pet(Clone)/Sprite_Close"); }
    }

    // The quest list's tip row goes (as a function's unlock takes it) and comes again for the level.
    static void Tip(Panel_PlayerInfoSimple hud)
    {
        // DestroyGuide removes the tip. The frames let it be destroyed before Invalidate_Quest
        // rebuilds the quest list, which may bring it back.
        hud.DestroyGuide();
        Client.Frames(10);
        hud.Invalidate_Quest();
        Client.Frames(2);
    }

    [Fact]
    public void The_quest_list_s_pet_tip_previews_the_pet()
    {
        // Levels 21-30 bring the pet's tip (QuestLevelTip): a character that starts at level 21.
        StartTests.NewCharacterAt(21, "Tamer");
        InZone();
        var hud = UI.GetPanel<Panel_PlayerInfoSimple>();
        var preview = UI.GetPanel<Panel_PetPreviewNew>();
        // The entries are copied before any removal, so the finally block can put back exactly the
        // same keys and values.
        var quests = QuestManager.questDic.ToList();
        try
        {
            // The tip has room beside fewer than three quests (Widget_Quest.InitItems): all but the main quest are set aside, as turn-ins would.
            foreach (var q in quests.Where(q => q.Value != QuestManager.curMainQuest)) QuestManager.questDic.Remove(q.Key);
            // The tip is rebuilt against the shortened list.
            Tip(hud);
            // The guide icon must be the pet activity button.
            Assert.Equal("activity_btn_pet", hud.GetGuideIcon());
            // The click lands on the quest list's item row, which here is the tip's row, opening
            // the preview.
            Client.Click("Widget_Quest/menuGroup/questGroup/ScrollView/Widget_QuestItem(Clone)");
            Assert.True(preview.IsVisible());
            Assert.Equal("Little Dragon", Under(preview, "Label_Name").GetComponent<UILabel>().text);
        }
        finally
        {
            Close("Panel_PetPreviewNew(Clone)/Sprite_Close");
            // The dictionary is cleared and refilled so the removed quests come back under their
            // old keys.
            QuestManager.questDic.Clear();
            foreach (var q in quests) QuestManager.questDic.Add(q.Key, q.Value);
            // The tip is rebuilt for the restored quests before the character is deleted.
            Tip(hud);
            StartTests.DeleteAndBackToTester("Tamer");
        }
    }

    // The HUD's card button opens the cards, whose handbook button opens the handbook.
    static Panel_HandBook HandBook()
    {
        Menu("Sprite_MonsterList");
        Client.Click("Panel_MonsterCardMain(Clone)/Sprite_HandBook");
        return UI.GetPanel<Panel_HandBook>();
    }

    [Fact]
    public void The_card_handbook_shows_its_page_of_cards_and_a_card_s_detail()
    {
        InZone();
        var book = HandBook();
        try
        {
            // All cards fit on one page: "1/1".
            Assert.Equal("1/1", Under(book, "Label_Page").GetComponent<UILabel>().text);
            var cards = book.GetComponentsInChildren<ListItem_OgreCard>();
            // One card row per handbook entry.
            Assert.Equal(MonsterCardControl.handBookDic.Count, cards.Length);
            var detail = UI.GetPanel<Panel_OgreDetail>();
            Assert.True(UICamera.Click(cards[0].gameObject));
            Client.Frames(2);
            Assert.True(detail.IsVisible());
            // The detail's name label matches the clicked card's Name.
            Assert.Equal(cards[0].mOgreCard.Name, Under(detail, "Label_CardName").GetComponent<UILabel>().text);
            Close("Panel_OgreDetail(Clone)/Sprite_BackBtn");
        }
        finally { Close("Panel_HandBook(Clone)/Sprite_BackBtn"); }
    }

    [Fact]
    public void The_hunter_tavern_deals_cards_into_the_card_list_only_once_a_hunter_is_invited_and_its_box_gives_its_cards_into_the_bag_until_it_is_empty()
    {
        InZone();
        var book = HandBook();
        // The card uids held before are copied, so the cards added later can be told apart.
        var had = MonsterCardControl.monsterCardDic.Keys.ToList();
        var dealt = new System.Collections.Generic.List<int>();
        // Twenty frames let the tavern open and hide the handbook.
        Press(book, "Sprite_HunterBtn", 20);
        var tavern = UI.GetPanel<Panel_Hunter>();
        var hunters = Singleton<HunterManager>.inst;
        try
        {
            Assert.True(tavern.IsVisible());
            // The tavern replaces the handbook on screen.
            Assert.False(book.IsVisible());
            // The box's cards show as items, with their table's icons.
            string box = Client.Screen("Panel_Hunter(Clone)/Box/Grid");
            Assert.NotEmpty(hunters.BoxCards);
            // Each box card must appear in the dump as "sprite item" followed by its id.
            foreach (int card in hunters.BoxCards) Assert.Contains("sprite item" + card, box);
            int deals = hunters.DealNum;
            // With no hunter invited, a deal press must change nothing. The hunter is then
            // invited.
            if (hunters.HunterId <= 0)
            {
                Press(tavern, "Deal", 20);
                Assert.Equal(deals, hunters.DealNum);
                Press(tavern, "Invite");
                Client.Until(() => hunters.HunterId > 0);
            }
            // Deals are bought until two are held; deals tracks the count.
            for (; deals < 2; deals++)
            {
                Press(tavern, "BuyDeal");
                // Each purchase raises DealNum by one, checked against the loop's own count.
                Client.Until(() => hunters.DealNum == deals + 1);
            }
            // Two deals, each a card of the hunter's.
            for (int i = 1; i <= 2; i++)
            {
                // Each deal uses one from DealNum, and the hunter's CardId is recorded after each.
                Press(tavern, "Deal");
                Client.Until(() => hunters.DealNum == deals - i);
                dealt.Add(hunters.CardId);
            }
            // The label shows the deals left. For example, two held before dealing leave "0".
            Assert.Equal((deals - 2).ToString(), Under(tavern, "Label_DealNum").GetComponent<UILabel>().text);
            // Each box card bought leaves the box for the bag; the emptied box refuses the next until a refresh fills it.
            Press(tavern, "Refresh");
            // A refresh fills the box with three cards.
            Client.Until(() => hunters.BoxCards.Count == 3);
            while (hunters.BoxCards.Count > 0)
            {
                // The first card's id, the box size and the pieces of that card in the bag are
                // read before each purchase.
                int card = hunters.BoxCards[0], left = hunters.BoxCards.Count, held = Pieces(card);
                Press(tavern, "BuyBox");
                // The box shrinks by one and the bag gains exactly one piece of that card.
                Client.Until(() => hunters.BoxCards.Count == left - 1 && Pieces(card) == held + 1);
                // The bought card's icon is gone from the box grid.
                Assert.DoesNotContain("sprite item" + card, Client.Screen("Panel_Hunter(Clone)/Box/Grid"));
            }
            Press(tavern, "BuyBox");
            // Buying from the empty box shows the localised Hunter_FAIL_NO_TIMES message.
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("Hunter_FAIL_NO_TIMES")));
            Assert.Empty(hunters.BoxCards);
            Press(tavern, "Refresh");
            // A second refresh fills the box again.
            Client.Until(() => hunters.BoxCards.Count == 3);
            Assert.DoesNotContain(Object.FindObjectsOfType(typeof(Panel_Wait)).Cast<Panel_Wait>(), p => p.IsVisible());   // the refreshed box answers at once
        }
        finally
        {
            // The finally block closes the tavern, and the HUD's function bar must be back.
            Press(tavern, "Close");
            Assert.True(UI.GetPanel<Panel_PlayerInfoSimple>().function.gameObject.activeInHierarchy);
        }
        // The dealt cards are in the card list.
        Menu("Sprite_MonsterList");
        // New rows are those whose uid was not held before; their card IDs are compared.
        var added = UI.GetPanel<Panel_MonsterCardMain>().OgreList.Where(r => !had.Contains(r.mOgreCard.Uid)).Select(r => r.mOgreCard.ID);
        // Both lists are sorted, so the order of dealing does not matter, while a card dealt twice
        // must appear twice.
        Assert.Equal(dealt.OrderBy(c => c), added.OrderBy(c => c));
        Assert.All(UI.GetPanel<Panel_MonsterCardMain>().OgreList.Where(r => !had.Contains(r.mOgreCard.Uid)), r => Assert.InRange(r.mOgreCard.Star, 1, 6));   // the client's stages end at 6 stars
        Client.Click("Panel_MonsterCardMain(Clone)/Sprite_BackBtn");
    }

    /// <summary>
    /// Sums pileNum over every bag stack of that type. A card with no stack gives 0.
    /// </summary>
    static int Pieces(int card) { return PLAYER.inven.Values.Where(c => c.type_id == card).Sum(c => c.pileNum); }

    static IMonsterCard_ItemInfo Card(int uid)
    {
        // The slots are searched too, since an equipped card may sit only in equipedList. Empty
        // null slots are skipped, and First throws if no card has the uid.
        return MonsterCardControl.monsterCardDic.Values.Concat(MonsterCardControl.equipedList).First(c => c != null && c.Uid == uid);
    }

    // A click on the card's row (of the list or a slot) of the open cards opens its detail.
    static Panel_OgreDetail CardDetail(int uid)
    {
        var detail = UI.GetPanel<Panel_OgreDetail>();
        // Rows of both the list and the slots are searched by uid.
        var row = UI.GetPanel<Panel_MonsterCardMain>().GetComponentsInChildren<ListItem_OgreCard>().First(r => r.mOgreCard.Uid == uid);
        // The click targets the row's own object, since Under includes the root. Two frames let
        // the detail show.
        Press(row, row.name, 2);
        Assert.True(detail.IsVisible());
        return detail;
    }

    // The HUD's card button, the card's detail and its upgrade button.
    static Panel_MonsterCardUpgrade Upgrade(int uid)
    {
        Menu("Sprite_MonsterList");
        var detail = CardDetail(uid);
        // Sprite_Btn2 on the card detail is the upgrade button. The detail hides as the upgrade
        // panel opens.
        Press(detail, "Sprite_Btn2", 5);
        Assert.False(detail.IsVisible());
        return UI.GetPanel<Panel_MonsterCardUpgrade>();
    }

    [Fact]
    public void A_card_with_full_exp_grows_into_its_next_stage_and_the_handbook_stage_goes_no_further()
    {
        InZone();
        // Card uid 3 is expected to hold full exp, as the next check asserts.
        var upgrade = Upgrade(3);
        try
        {
            Assert.True(upgrade.IsVisible());
            // "100/100" shows the exp is full.
            Assert.Equal("100/100", Under(upgrade, "Label_Exp").GetComponent<UILabel>().text);
            Press(upgrade, "Sprite_UpgradeBtn");
            // Card is looked up again by uid on each check, rather than held.
            Client.Until(() => Card(3).ID == 1001);
            // The upgrade panel closes itself after the growth.
            Client.Until(() => !upgrade.IsVisible());

            var detail = CardDetail(3);
            // At the handbook stage the upgrade button is hidden.
            Assert.False(Under(detail, "Sprite_Btn2").activeInHierarchy);
            Close("Panel_OgreDetail(Clone)/Sprite_BackBtn");
        }
        finally
        {
            // The masks close whichever of the two panels is still showing.
            Close("Panel_MonsterCardUpgrade(Clone)/Sprite_Mask", "Panel_LevelAfter(Clone)/Sprite_Mask");
            Close("Panel_MonsterCardMain(Clone)/Sprite_BackBtn");
        }
    }

    // The pet tree's nodes open in turn: each is shaded until the node before it holds its pet. The
    // pony's node waits for the VIP wolf; the pony, free from the mount panel, opens the
    // griffin's, got for gold; the griffin opens the sea colt's, whose next form comes by illusion.
    [Fact]
    public void A_free_mount_opens_the_next_node_whose_pet_is_got_for_gold_and_opens_the_next_for_an_illusion()
    {
        InZone();
        // These tree entries are read by id; their IsHave flags track the holdings.
        IPetInfo pony = PetTree.Pets[50027300], griffin = PetTree.Pets[50027400], steed = PetTree.Pets[50027501];
        // The griffin must not be held yet, or the gold check below would not apply.
        Assert.False(griffin.IsHave);
        try
        {
            foreach (int shaded in new[] { 3, 4 })
            {
                // A shaded node's children panel does not show.
                Assert.False(Tree(shaded).IsVisible());
                // Instead the localised PetTreeLocked message appears.
                Assert.Contains(TEXT.MESSAGE("PetTreeLocked"), Client.Screen());
                CloseTree();
            }
            var mounts = Mounts();
            // The pony is not held before the claim.
            Assert.False(Select(mounts, 50027300).IsHave);
            // The red button claims the free pony.
            Client.Click("Panel_MountNew(Clone)/Sprite_RedBtn");
            Client.Until(() => pony.IsHave);
            Client.Click("Panel_MountNew(Clone)/Sprite_Exit");

            Tree(4);
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Client.Click("ListItem_PetHuanHua(Clone)#1");
            Client.Click("Panel_PetTreeChildren(Clone)/Panel_PetGet/Sprite_GetPet");
            Client.Until(() => griffin.IsHave);
            // Exactly griffin.CoinNum gold is taken.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold - griffin.CoinNum, 10, "the gold paid");
            // Held now: its click previews it.
            Client.Click("ListItem_PetHuanHua(Clone)#1");
            // The preview is closed, then the children panel, leaving the tree open for node 5.
            Client.Click("Panel_PetPreviewNew(Clone)/Sprite_Close");
            Client.Click("Panel_PetTreeChildren(Clone)/Sprite_Close");

            // Node 5 opens only now that the griffin is held.
            Client.Click("ListItem_PetTreeNode(Clone)#5");
            Client.Click("ListItem_PetHuanHua(Clone)#2");
            // WaitFor returns the hatch sheet once it is on screen.
            var hatch = Client.WaitFor("Panel_PetTreeChildren(Clone)/Panel_PetHatch");
            // The material's icon (a Mirror Shard) comes from its table's atlas.
            UISprite mat = Under(hatch.transform, "Sprite_Mat").GetComponent<UISprite>();
            Assert.Equal("ItemAtlas", mat.atlas.name);
            Assert.Equal("item3106", mat.spriteName);
            Client.Click("Panel_PetTreeChildren(Clone)/Panel_PetHatch/Sprite_Hatch");
            Client.Until(() => steed.IsHave);
            // After the effect the new form's preview opens.
            Client.WaitFor("Panel_PetPreviewNew(Clone)");
            // The hatch sheet hides once the new form's preview opens.
            Assert.False(hatch.activeSelf);
            // The hatch used up all of material 3106.
            Assert.Equal(0, PLAYER.GetMaterial(3106).CurrentCount);
            Client.Click("Panel_PetPreviewNew(Clone)/Sprite_Close");
        }
        finally { CloseTree(); }
    }

    [Fact]
    public void Item_icons_in_the_bag_show_their_table_s_sprite_from_its_atlas()
    {
        InZone();
        // The bag list only fills once the inventory has arrived.
        Client.Until(() => PLAYER.inven.Count > 0);
        Menu("Sprite_Inventory");
        var bag = UI.GetPanel<Panel_PackageNew>();
        try
        {
            // The first item row is checked.
            var item = bag.GetComponentsInChildren<ListItem_ItemNew>().First();
            UISprite icon = Under(item, "Sprite_Icon").GetComponent<UISprite>();
            Assert.Equal("ItemAtlas", icon.atlas.name);
            // The expected sprite is the icon field of the Card table row for the item's type id.
            Assert.Equal(DataProperty.DataListManager.inst.GetData("Card", item.mCardInfo.type_id).GetString("icon"), icon.spriteName);
        }
        finally { Close("Panel_PackageNew(Clone)/Sprite_Close"); }
    }

    // 100 diamonds gathered by use (a random camp join's 50, the level-20 reward's 50): after the day's free crystal draw, a bought one takes them for a dragon, the next is refused.
    [Fact]
    public void A_bought_crystal_draw_takes_its_diamonds_for_a_pet_and_the_next_is_refused_without_them()
    {
        // A new level-20 character named "CrystalBuyer" starts with no diamonds. It is deleted in
        // finally.
        StartTests.NewCharacterAt(20, "CrystalBuyer");
        try
        {
            Menu("Sprite_Guild");
            // A random camp is joined and confirmed with "Yes", which gives the first 50 diamonds.
            Client.Click("Panel_CampSelect(Clone)/Sprite_Random");
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            Client.Click("Panel_Camp(Clone)/Close");
            Client.Click("Widget_Function/Sprite_welfare");
            Client.Click("Panel_Welfare(Clone)/Tabs/Sprite_Tab3");
            // The first two rows of the welfare's third tab are claimed, with eight frames between
            // the clicks.
            for (int i = 1; i <= 2; i++) { Client.Click("Panel_Welfare(Clone)/ScrollView/Grid/ListItem_Welfare(Clone)#" + i + "/Sprite_GetBtn"); Client.Frames(8); }
            // The total must equal CrystalCostOne, so exactly one paid draw is affordable.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == PLAYER.CrystalCostOne, 10, "100 diamonds");
            Client.Click("Panel_Welfare(Clone)/Sprite_Close");
            Page(PetPanel(), 0);
            int pets = PLAYER.m_pet_list.Count;
            // The first click is the free draw and the second spends the diamonds. Each must add
            // one pet and show the rare pet message.
            for (int i = 1; i <= 2; i++)
            {
                Client.Click("Panel_Pet(Clone)/Sprite_2Buy1");
                Client.Until(() => PLAYER.m_pet_list.Count == pets + i && Client.Screen("Panel_PetBoxRes(Clone)/Label_Msg").Contains("\"You got a rare pet!\""), 10, "a dragon drawn");
                Client.Click("Panel_PetBoxRes(Clone)/Sprite_OK");
            }
            // The paid draw took every diamond.
            Assert.Equal(0, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Client.Click("Panel_Pet(Clone)/Sprite_2Buy1");
            // The third draw is refused with a message box.
            Assert.Contains("\"Not enough diamonds.\"", Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_No");
            // Thirty frames give any stray draw time to land. The count must stay two pets up.
            Client.Frames(30);
            Assert.Equal(pets + 2, PLAYER.m_pet_list.Count);
        }
        finally
        {
            Close("Panel_PetBoxRes(Clone)/Sprite_OK", "Panel_Pet(Clone)/Sprite_Close");
            StartTests.DeleteAndBackToTester("CrystalBuyer");
        }
    }

    [Fact]
    public void A_summoned_mount_is_recalled_by_the_use_button_when_the_pet_tree_is_opened_again()
    {
        InZone();
        PetPanel();
        Client.Click("Panel_Pet(Clone)/Sprite_Handbook");
        try
        {
            Client.Click("Panel_Mount(Clone)/Panel_Main/Sprite_UseBtn");
            ulong uid = Client.Until(() => PLAYER.CurrentActorInfo.fightMountIDList.FirstOrDefault());
            // The wait ensures the mount actor exists before the tree is closed.
            Client.Until(() => CharacterManager.inst.GetActor(800000 + (int)uid));
            // The whole tree is closed, leaving the mount summoned.
            CloseTree();
            PetPanel();
            Client.Click("Panel_Pet(Clone)/Sprite_Handbook");
            // On the reopened tree, the use button must recall the mount summoned earlier.
            Client.Click("Panel_Mount(Clone)/Panel_Main/Sprite_UseBtn");
            // Sixty frames give the recall time, since no condition is waited on.
            Client.Frames(60);
            Assert.Empty(PLAYER.CurrentActorInfo.fightMountIDList);
            // The actor found by the saved uid must be gone.
            Assert.Null(CharacterManager.inst.GetActor(800000 + (int)uid));
        }
        finally { CloseTree(); }
    }
}
