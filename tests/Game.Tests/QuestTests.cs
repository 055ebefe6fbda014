using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;
using Xunit;

public class QuestTests
{
    [Fact]
    public void A_tapped_quest_is_reached_then_turned_in_and_the_next_one_a_wolf_hunt_leads_to_the_wolf()
    {
        Loaded();
        Assert.Contains("The Elder's Call", Client.Screen("Widget_Quest"));
        Client.Click("Grid/Widget_QuestItem(Clone)");
        Client.Until(() => QuestManager.questDic[10001].IsComplete, 10, "the elder reached");
        int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        Client.Click("Grid/Widget_QuestItem(Clone)");
        Client.Until(() => QuestManager.questDic.ContainsKey(10002) && !QuestManager.questDic.ContainsKey(10001), 10, "the turn-in");
        Assert.Contains("Wolves at the Gate", Client.Screen("Widget_Quest"));
        Assert.Contains("\"50\"", Client.Screen("Panel_TreasureReward(Clone)/Grid")); // its row's 100 exp and 50 gold, paid
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold + 50, 5, "the quest's gold");
        Client.Click("Panel_TreasureReward(Clone)/Confirm");
        // The wolves' quest, pressed once in town, leads to the field (ZoneMonster) and on up to the wolf, where auto-hunt starts; its kill counts and moves the exp bar.
        float bar = Client.WaitFor("Panel_PlayerInfoSimple(Clone)/Widget_ExpBar").GetComponent<UISlider>().value;
        try
        {
            Client.Click("Grid/Widget_QuestItem(Clone)");
            WorldTests.Loaded(4);
            Client.Until(() => PLAYER.auto_hunt, 30, "the walk's end");
            Assert.True(PLAYER.CurrentActor.Pos.IsInSquareRange(PLAYER.autoDestination, 2d, 2d));
            Client.Until(() => Client.Screen("Widget_Quest").Contains("(1/3)"), 30, "the wolf's kill counted");
            Client.Until(() => Client.WaitFor("Panel_PlayerInfoSimple(Clone)/Widget_ExpBar").GetComponent<UISlider>().value > bar, 5, "the kill's exp"); // the reward follows the quest's count
        }
        finally
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);
            WorldTests.ToZone(2);
        }
    }

    [Fact]
    public void A_recharge_quest_is_done_by_opening_the_top_up_page_then_turned_in()
    {
        Loaded();
        try
        {
            Client.Click("Widget_Function/Sprite_Recharge");
            Client.Until(() => QuestManager.questDic[20002].IsComplete, 5, "the quest done");
        }
        finally { Client.Click("Panel_WelfareActivity(Clone)/Sprite_Close"); }
        var item = Client.Until(() => System.Array.Find(Client.WaitFor("Widget_Quest").GetComponentsInChildren<Widget_QuestItem>(), i => i.quest?.ID == 20002), 5, "its row");
        UICamera.Click(item.gameObject);
        Client.Until(() => !QuestManager.questDic.ContainsKey(20002), 10, "the turn-in");
        Assert.Equal(2, Client.WaitFor("Panel_TreasureReward(Clone)/Grid").transform.childCount);
        Client.Click("Panel_TreasureReward(Clone)/Confirm");
        Assert.False(UI.IsPanelVisible<Panel_WelfareActivity>() || UI.IsPanelVisible<Panel_TreasureReward>());
    }

    [Fact]
    public void The_quest_log_lists_the_quests_and_shows_the_chosen_ones_details()
    {
        OpenQuestLog();
        try
        {
            Client.Click("Panel_QuestDetail(Clone)/TabGroup/Child_1");
            Client.Click("Panel_QuestDetail(Clone)/TabGroup/Child_0");
            Client.Frames(2);
            Assert.Contains("Herbs for the Healer", Client.Screen("Panel_QuestDetail(Clone)/quest1/ScrollView/Grid"));
            var first = Client.WaitFor("Panel_QuestDetail(Clone)/quest1/ScrollView/Grid").transform.GetChild(0).GetComponent<ListItem_QuestNew>();
            Assert.Equal(first.quest.Detail, Client.WaitFor("Panel_QuestDetail(Clone)/Label_Detail").GetComponent<UILabel>().text);
        }
        finally { Client.Click("Panel_QuestDetail(Clone)/Sprite_Close"); }
        Assert.False(UI.IsPanelVisible<Panel_QuestDetail>());
    }

    [Fact]
    public void A_camp_daily_quests_stars_are_drawn_again()
    {
        OpenQuestLog();
        try
        {
            Client.Click("Panel_QuestDetail(Clone)/TabGroup/Child_1");
            Client.Frames(2);
            Assert.Contains("Camp Patrol", Client.Screen("Panel_QuestDetail(Clone)/quest2/ScrollView/Grid"));
            int stars = QuestManager.campDailyDic[30001].Daily.Stars;
            Client.Click("Panel_QuestDetail(Clone)/quest2/ScrollView/Grid/ListItem_Quest2(Clone)/Sprite_Refresh");
            Client.Until(() => QuestManager.campDailyDic[30001].Daily.Stars == stars % 5 + 1, 5, "new stars");
            Assert.Equal((stars % 5 + 1).ToString(), Client.WaitFor("Panel_QuestDetail(Clone)/quest2/ScrollView/Grid/ListItem_Quest2(Clone)/Label_Stars").GetComponent<UILabel>().text);
        }
        finally { Client.Click("Panel_QuestDetail(Clone)/Sprite_Close"); }
    }

    [Fact]
    public void The_treasure_hunt_joined_from_the_calendar_walks_to_the_spot_digs_and_shows_the_find()
    {
        OpenCalendarDaily();
        try
        {
            Assert.Contains("Treasure hunt", Client.Screen("Panel_ActivityEntry(Clone)/ScrollView/grid"));
            Client.Click("Panel_ActivityEntry(Clone)/ScrollView/grid/ListItem_ActivityEntry(Clone)#1/Sprite_Join");
            Assert.True(PLAYER.AutoCommitQuest);
            Client.Until(() => UI.IsPanelVisible<Panel_TreasureReward>(), 20, "the dig at the spot");
            Assert.True(PLAYER.CurrentActor.Pos.IsInSquareRange(new Util.Vec2(3, 3), 10d, 10d));
            Assert.Equal("Treasure found!", Client.WaitFor("Panel_TreasureReward(Clone)/Title").GetComponent<UILabel>().text);
            Assert.Equal(1, Client.WaitFor("Panel_TreasureReward(Clone)/Grid").transform.childCount);
            Client.Until(() => !QuestManager.questDic.ContainsKey(50001), 5, "the treasure quest turned in");
            Client.Click("Panel_TreasureReward(Clone)/Confirm");
        }
        finally
        {
            if (UI.IsPanelVisible<Panel_ActivityEntry>()) Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close");
            PLAYER.AutoCommitQuest = false; // the hunt's auto-continue: the other tests tap their quests themselves
        }
        Assert.False(UI.IsPanelVisible<Panel_TreasureReward>());
    }

    [Fact]
    public void The_world_boss_list_from_the_calendar_takes_the_player_to_the_bosss_map_where_a_tap_on_it_opens_its_entry()
    {
        try
        {
            ToWorldBoss();
            Assert.Equal(22001, PLAYER.curTBDInfo.DungeonID);
            var boss = Client.Until(() => CharacterManager.inst.GetActor(7001), 5, "the boss");
            Assert.True(boss.Info.IsWorldBoss && boss.Info.IsTrigger);
            Assert.False(PLAYER.isEnterByTrigger); // each map entry clears it (CharacterManager.FaceToCamera)
            WorldTests.Tap(boss);
            Assert.Same(boss, PLAYER.CurrentActor.TargetActor);
            Assert.True(PLAYER.isEnterByTrigger); // set by Request_Trigger (FrameWork_Zone.ProcessInput), whose reply opens the boss's entry
            Client.Until(() => UI.IsPanelVisible<Panel_WorldBossEntry>(), 5, "the boss's entry");
        }
        finally { BackToTown(); }
    }

    [Fact]
    public void At_the_world_boss_the_captain_of_a_team_for_it_takes_the_team_into_its_dungeon_where_the_boss_is_fought_down_to_its_result_for_each_and_the_days_entry_is_spent()
    {
        StartTests.NewCharacterAt(1, "Slayer"); // the day's world boss entry is its own
        using var other = new ChatTests.Other();
        try
        {
            ToWorldBoss();
            if (!PLAYER.IsAlreadyJoin) // the boss lets in no team without a camp: one joined from the HUD's guild button
            {
                Client.Click("Widget_Action/Sprite_Guild");
                Client.Click("Panel_CampSelect(Clone)/Sprite_selectL");
                Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
                Client.Until(() => PLAYER.IsAlreadyJoin && CampManager.CurCamp != null, 10, "the camp");
                Client.Click("Panel_Camp(Clone)/Close");
            }
            WorldTests.Tap(Client.Until(() => CharacterManager.inst.GetActor(7001), 5, "the boss")); // its entry's checks refuse a player with no team
            Client.Until(() => UI.IsPanelVisible<Panel_WorldBossEntry>(), 5, "the boss's entry");
            Assert.Contains("Orc Warlord", Client.Screen("Panel_WorldBossEntry(Clone)"));
            Client.Click("Panel_WorldBossEntry(Clone)/Sprite_Entry");
            Assert.Contains(TEXT.MESSAGE("Team_FAIL_NO_TEAM"), Client.Screen());
            Client.Click("Panel_WorldBossEntry(Clone)/Sprite_Close");
            // The boss's team, from its grade's tile among the battle menu's team dungeons; its row's entry is the boss's.
            BattleMenu("Team");
            Client.Click("Panel_TeamDungeon(Clone)/12");
            Assert.Contains("Orc Warlord", Client.Screen("Panel_TeamDungeonItem(Clone)/ScrollView/Grid"));
            Client.Click("Panel_TeamDungeonItem(Clone)/ScrollView/Grid/ListItem_TeamDungeonItem(Clone)");
            Client.Until(() => UI.IsPanelVisible<Panel_TeamNormalDungeon>(), 5, "the team list");
            Client.Click("Panel_TeamNormalDungeon(Clone)/Create");
            Client.Until(() => TeamManager.IsCaptain, 5, "the own team");
            ChatTests.Joins(other);
            var before = PLAYER.CurrentActor;
            Client.Click("Panel_TeamNormalDungeon(Clone)/ScrollView/Grid/ListItem_DungeonTeam(Clone)/Sprite_Entry");
            // The boss's dungeon is on its map: the entry's zone entry makes the player anew there, in the dungeon mode its reply set. The member comes in with him.
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 3 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null && PLAYER.CurrentActor != before, 20, "the boss's dungeon");
            Assert.Equal(PLAYER.DungeonMode.TeamBoss, PLAYER.DungeonModeInfo);
            Assert.Equal(0, other.Get<PKS_ZC_ENTER_TEAM_BOSS_DUNGEON>().result);
            Assert.Equal(3, other.Get<PKS_ZC_ENTER_ZONE>().zoneID);
            // The boss fought down with the attack button: the boss-over panel, its exit, and the boss's result back in town.
            var orc = Client.Until(() => CharacterManager.inst.GetActor(90001), 10, "the boss");
            Assert.Equal("Orc Warlord", orc.Info.name);
            Client.Until(() => { Client.Click("Panel_Attack(Clone)/Button_Attack"); Client.Frames(10); return orc.IsDead; }, 30, "the boss's death");
            Client.Click("Panel_WorldBossOver(Clone)");
            Client.Until(() => UI.IsPanelVisible<Panel_WorldBossRes>() && Singleton<MapManager>.inst.zoneID == 2, 20, "the boss's result in town");
            Assert.Contains("Orc Warlord was killed by " + PLAYER.CurrentActorInfo.name, Client.Screen("Panel_WorldBossRes(Clone)"));
            Assert.Equal(PLAYER.CurrentActorInfo.name, other.Get<PKS_ZC_DUNGEON_REWARD>().teamBossReward.heroName); // hers too
            Client.Click("Panel_WorldBossRes(Clone)/Sprite_Close");
            // The day's one entry spent: the next is refused, and the team stays in town.
            Assert.Equal(0, PLAYER.Currrencise[CurrenciesType.TeamBossDungeonCount]);
            BattleMenu("Team");
            Client.Click("Panel_TeamDungeon(Clone)/12");
            Client.Click("Panel_TeamDungeonItem(Clone)/ScrollView/Grid/ListItem_TeamDungeonItem(Clone)");
            Client.Click("Panel_TeamNormalDungeon(Clone)/ScrollView/Grid/ListItem_DungeonTeam(Clone)/Sprite_Entry");
            Client.Until(() => Client.Screen().Contains(string.Format(TEXT.MESSAGE("TeamBossAlreadyRecord"), PLAYER.CurrentActorInfo.name)), 5, "the refusal");
            Client.Frames(10);
            Assert.Equal(2, Singleton<MapManager>.inst.zoneID);
        }
        finally
        {
            UI.SetVisiblePanel<Panel_TeamDungeonItem>(false);
            UI.SetVisiblePanel<Panel_TeamNormalDungeon>(false);
            UI.SetVisiblePanel<Panel_TeamDungeon>(false);
            UI.SetVisiblePanel<Panel_WorldBossRes>(false);
            if (TeamManager.InTeam) TeamManager.QuitTeam();
            Client.Until(() => !TeamManager.InTeam, 5, "the team left");
            BackToTown();
            StartTests.DeleteAndBackToTester("Slayer");
        }
    }

    // The world boss list from the calendar, its boss chosen and the way to its map.
    static void ToWorldBoss()
    {
        OpenCalendarDaily();
        Assert.Contains("World boss", Client.Screen("Panel_ActivityEntry(Clone)/ScrollView/grid"));
        Client.Click("Panel_ActivityEntry(Clone)/ScrollView/grid/ListItem_ActivityEntry(Clone)#2/Sprite_Join");
        Client.Until(() => UI.IsPanelVisible<Panel_WorldBoss>(), 5, "the world boss list");
        Client.Frames(2);
        Assert.Contains("Orc Warlord", Client.Screen("Panel_WorldBoss(Clone)/ScrollView/Grid"));
        Client.Click("Panel_WorldBoss(Clone)/ScrollView/Grid/ListItem_WorldBoss(Clone)/Sprite_Go");
        Assert.False(UI.IsPanelVisible<Panel_WorldBoss>());
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 3 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 20, "the boss's map");
    }

    static void BackToTown()
    {
        UI.SetVisiblePanel<Panel_WorldBoss>(false);
        UI.SetVisiblePanel<Panel_WorldBossEntry>(false);
        if (UI.IsPanelVisible<Panel_ActivityEntry>()) Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close");
        if (Singleton<MapManager>.inst.zoneID != 2) NET.GAME_REQ.MoveZone(2, 0);
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 20, "the town");
    }

    // The activity calendar, on its first tab ("Daily").
    static void OpenCalendarDaily()
    {
        Loaded();
        Client.Click("Widget_Function/Sprite_Activity");
        Assert.True(Client.WaitFor("Panel_ActivityEntry(Clone)/TabGroup/1").GetComponent<UIToggle>().value);
    }

    // The quest log from the quest list's button.
    static void OpenQuestLog()
    {
        Loaded();
        const string Open = "Widget_Quest/menuGroup/btnGroup/openQuest";
        Client.Until(() => UICamera.Click(Client.WaitFor(Open)), 10, "the quest button"); // its collider is off while the list slides
        Client.Frames(2);
        // With the team list or a hidden list showing, the first click brings the quest list back.
        if (!UI.IsPanelVisible<Panel_QuestDetail>()) Client.Until(() => UICamera.Click(Client.WaitFor(Open)), 10, "the quest button");
        Client.Frames(2);
        Assert.True(UI.IsPanelVisible<Panel_QuestDetail>());
    }

    [Fact]
    public void The_arena_opens_with_the_players_rank()
    {
        OpenArena();
        Assert.InRange(PLAYER.rank, 90, 100);
        Assert.Equal(PLAYER.rank.ToString(), Client.WaitFor("Panel_Arena(Clone)/Label_RootMyRankValue").GetComponent<UILabel>().text);
        CloseArena();
    }

    [Fact]
    public void The_days_challenges_are_fought_each_replayed_to_its_result_then_one_more_is_priced_and_refused_without_the_diamonds()
    {
        OpenArena();
        Assert.True(PLAYER.challengeCnt > 0);
        while (PLAYER.challengeCnt > 0) Fight();
        // None left: the fight button buys one, at its price, and the stand-in's player holds no diamonds.
        Client.Click("Panel_Arena(Clone)/ModelRoot/bottom/3");
        Assert.Equal("10", Client.WaitFor("Panel_Arena(Clone)/Label_Count").GetComponent<UILabel>().text);
        Client.Click("Panel_Arena(Clone)/Sprite_Fight");
        Client.Until(() => Client.Screen().Contains("Not enough diamonds."), 5, "the refusal");
        Assert.Equal(0, PLAYER.challengeCnt);
        Client.Click("Panel_Arena(Clone)/Sprite_InfoBack");
        CloseArena();
    }

    [Fact]
    public void The_opponents_are_changed_for_others()
    {
        OpenArena();
        int rank = PLAYER.rank;
        Assert.Contains("\"" + (rank - 1) + "\"", Client.Screen("Panel_Arena(Clone)/ModelRoot/bottom"));
        Client.Click("Panel_Arena(Clone)/Sprite_ChangeList");
        Client.Until(() => Client.Screen("Panel_Arena(Clone)/ModelRoot/bottom").Contains("\"" + (rank - 4) + "\""), 5, "the new opponents");
        Assert.DoesNotContain("\"" + (rank - 1) + "\"", Client.Screen("Panel_Arena(Clone)/ModelRoot/bottom"));
        CloseArena();
    }

    [Fact]
    public void The_arena_ranking_lists_the_top_fighters()
    {
        OpenArena();
        Client.Click("Panel_Arena(Clone)/Sprite_ShowRank");
        var grid = Client.WaitFor("RankList/ScrollView/Grid/ListItem_RankRec(Clone)").transform.parent;
        Assert.Equal(5, grid.childCount);
        Assert.Contains("Fighter1", Client.Screen("RankList/ScrollView/Grid"));
        for (int i = 1; i <= 3; i++) Assert.Contains("Label_Rank: label \"" + i + "\"", Client.Screen("RankList/ScrollView/Grid/ListItem_RankRec(Clone)#" + i));
        Client.Click("Panel_Arena(Clone)/Sprite_RuleDetail"); // the rules, with the reward of the player's rank (51 to 100)
        Assert.Contains("\"1000\"", Client.Screen("Panel_Arena(Clone)/RulePanel/RuleList/ScrollView/CurRewardGrid"));
        Client.Click("Panel_Arena(Clone)/Sprite_RuleMask");
        CloseArena();
    }

    [Fact]
    public void The_fight_records_list_the_players_fights_and_one_is_replayed_to_its_result()
    {
        OpenArena();
        if (PLAYER.challengeCnt > 0) Fight(); // else the day's fights were fought already
        int rank = PLAYER.rank;
        Client.Click("Panel_Arena(Clone)/Sprite_FightRec");
        const string Rec = "Panel_Arena(Clone)/RecordPanel/FightRecList/ScrollView/Grid/ListItem_ArenaRec(Clone)";
        Assert.Contains("\"Fighter" + (rank - 1) + "\"", Client.Screen(Rec + "#1")); // the latest fight's opponent: two ranks up before it, one since
        Client.Click(Rec + "#1/Replay");
        Client.Until(() => UI.IsPanelVisible<Panel_ArenaResult>(), 20, "the replay's result");
        Client.Click("Panel_ArenaResult(Clone)/Confirm");
        Client.Until(() => UI.GetPanel<Panel_Arena>().IsVisible(), 20, "the arena again");
        Assert.Equal(rank, PLAYER.rank);
        CloseArena();
    }

    [Fact]
    public void The_arena_shop_sells_its_goods_for_challenge_coins_and_refuses_without_them()
    {
        OpenArena();
        int had = PLAYER.GetItemNum(3001);
        Client.Click("Panel_Arena(Clone)/AllWidgets/Texture_Shop");
        Client.Until(() => Client.Screen("Panel_ShopSystem(Clone)/ScrollView/Grid").Contains("Refine Stone"), 10, "the arena shop's goods");
        Client.Click("Panel_ShopSystem(Clone)/ScrollView/Grid/ListItem_Shop(Clone)#1/Sprite_Bg");
        Client.Click("Panel_ShopChildren(Clone)/Panel_ShopDetail/Sprite_Buy");
        Client.Frames(10);
        Assert.Equal(had, PLAYER.GetItemNum(3001));
        Client.Click("Panel_ShopSystem(Clone)/Sprite_Close"); // back to the arena
        Client.Until(() => UI.GetPanel<Panel_Arena>().IsVisible(), 10, "the arena again");
        CloseArena();
    }

    [Fact]
    public void The_battle_entry_asks_for_the_rank_and_opens_the_arena()
    {
        Loaded();
        BattleMenu("Arena");
        try
        {
            var label = Client.WaitFor("Panel_BattleEntry(Clone)/Label_Rank").GetComponent<UILabel>();
            Client.Until(() => int.TryParse(label.text, out int r) && r > 0 && r <= 100, 5, "the rank");
            Client.Click("Panel_BattleEntry(Clone)/Arena");
            Client.Until(() => UI.GetPanel<Panel_Arena>().IsVisible(), 10, "the arena");
            Assert.Equal(label.text, Client.WaitFor("Panel_Arena(Clone)/Label_RootMyRankValue").GetComponent<UILabel>().text);
            CloseArena();
        }
        finally { Client.Click("Panel_BattleEntry(Clone)/Close"); }
        Assert.False(UI.IsPanelVisible<Panel_BattleEntry>());
    }

    [Fact]
    public void A_ticket_bought_in_the_shop_takes_the_player_into_the_exp_field_which_shows_its_exp()
    {
        Loaded();
        try
        {
            Client.Click("Widget_Function/Sprite_Shop");
            var goods = Client.Until(() => System.Array.Find(Client.WaitFor("Panel_ShopSystem(Clone)/ScrollView/Grid").GetComponentsInChildren<ListItem_Shop>(),
                r => r.transform.Find("Label_Name").GetComponent<UILabel>().text == "Field Ticket"), 10, "the ticket for sale");
            UICamera.Click(goods.transform.Find("Sprite_Bg").gameObject);
            Client.Click("Panel_ShopChildren(Clone)/Panel_ShopDetail/Sprite_Buy");
            Client.Until(() => PLAYER.GetItemNum(54001) == 1, 10, "the ticket bought");
            Client.Click("Panel_ShopSystem(Clone)/Sprite_Close");
            OpenCalendarDaily();
            Client.Click("Panel_ActivityEntry(Clone)/TabGroup/2");
            var row = Client.Until(() => System.Array.Find(Client.WaitFor("Panel_ActivityEntry(Clone)/ScrollView/grid").GetComponentsInChildren<ListItem_ActivityEntry>(),
                r => r.transform.Find("Label_Name").GetComponent<UILabel>().text == "Exp field"), 5, "the exp field's row");
            UICamera.Click(row.transform.Find("Sprite_Join").gameObject);
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 503 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 20, "the exp field");
            Client.Until(() => PLAYER.GetItemNum(54001) == 0, 5, "the ticket used up");
            Assert.True(UI.IsPanelVisible<Panel_PVPExp>());
            Assert.Contains("\"" + PLAYER.Currrencise[CurrenciesType.PVPExp] + "/1000\"", Client.Screen("Panel_PVPExp(Clone)"));
            Client.Click("Widget_LeaveDungeon/Grid/Sprite_LeaveDungeon");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 1 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 20, "the town");
            Assert.False(UI.IsPanelVisible<Panel_PVPExp>());
        }
        finally
        {
            if (UI.IsPanelVisible<Panel_ShopSystem>()) Client.Click("Panel_ShopSystem(Clone)/Sprite_Close");
            BackToTown();
        }
    }

    // The opponent two ranks up challenged, the fight replayed to its result, and back in the arena one rank up.
    static void Fight()
    {
        int rank = PLAYER.rank, left = PLAYER.challengeCnt;
        Client.Click("Panel_Arena(Clone)/ModelRoot/bottom/4");
        Assert.Equal("Fighter" + (rank - 2), Client.WaitFor("Panel_Arena(Clone)/Label_InfoNameValue").GetComponent<UILabel>().text);
        Client.Click("Panel_Arena(Clone)/Sprite_Fight");
        Client.Until(() => UI.IsPanelVisible<Panel_ArenaResult>(), 20, "the fight's result");
        Assert.Equal(left - 1, PLAYER.challengeCnt);
        Assert.Equal("Victory", Client.WaitFor("Panel_ArenaResult(Clone)/Label_Result").GetComponent<UILabel>().text);
        Client.Click("Panel_ArenaResult(Clone)/Confirm");
        Client.Until(() => UI.GetPanel<Panel_Arena>().IsVisible() && PLAYER.rank == rank - 1, 20, "the arena again, one rank up");
        Assert.False(Singleton<JJCManager>.inst.isJJC);
        Assert.Equal(left - 1, PLAYER.challengeCnt); // the arena opened again counts the challenges fought
    }

    [Fact]
    public void Without_a_ticket_the_exp_field_is_refused_from_the_calendar()
    {
        try
        {
            OpenCalendarDaily();
            Assert.Equal(0, PLAYER.GetItemNum(54001)); // bought and used up only within the other exp field test, the one with a ticket
            Client.Click("Panel_ActivityEntry(Clone)/TabGroup/2");
            var row = Client.Until(() => System.Array.Find(Client.WaitFor("Panel_ActivityEntry(Clone)/ScrollView/grid").GetComponentsInChildren<ListItem_ActivityEntry>(),
                r => r.transform.Find("Label_Name").GetComponent<UILabel>().text == "Exp field"), 5, "the exp field's row");
            UICamera.Click(row.transform.Find("Sprite_Join").gameObject);
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("PVPExpTicketNotEnough")), 5, "the refusal");
            Client.Frames(10);
            Assert.Equal(2, Singleton<MapManager>.inst.zoneID);
        }
        finally { if (UI.IsPanelVisible<Panel_ActivityEntry>()) Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close"); }
    }

    static void OpenArena()
    {
        Loaded();
        Client.Click("Widget_Function/Sprite_Arena");
        Client.WaitFor("Panel_Arena(Clone)", 10);
    }

    static void CloseArena()
    {
        Client.Click("Panel_Arena(Clone)/Sprite_Close");
        Client.Until(() => !UI.GetPanel<Panel_Arena>().IsVisible(), 5, "the arena closed");
    }

    [Fact]
    public void A_dungeon_left_before_its_monster_dies_ends_without_stars_or_rewards_and_one_fought_down_ends_with_its_stars()
    {
        RunDungeon(leave: true);
        int exp = PLAYER.Currrencise[CurrenciesType.Exp];
        RunDungeon();
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.Exp] >= exp + 100, 10, "the result's exp"); // the kill's and the result's, toward the level
        Assert.False(PLAYER.IsInDungeonMode());
        Assert.Equal(3, PLAYER.GetDungeonInfo(1001).StarNum); // in time and above half hp
        RunDungeon(1002, "Bandit Camp", 2002, leave: true); // the next dungeon, opened by the win
    }

    [Fact]
    public void Stamina_runs_out_on_sweeps_refusing_the_entry_and_is_bought_with_a_paid_cards_diamonds_at_the_entry_and_the_bonus_dungeons()
    {
        StartTests.NewCharacterAt(1, "Sweeper");   // the month card's diamonds of the day are its own
        try
        {
            const string Entry = "Panel_DungeonEntry(Clone)/";
            RunDungeon(); // three stars, which the sweeps need
            int stamina = Stamina, diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            // Without diamonds none is sold: the bonus dungeons' + prices the day's first 60 and asks for a top-up, the entry's button is refused.
            BonusStamina(() =>
            {
                Assert.Contains("\"50\"", Client.Screen("Panel_MessageBoxInfo(Clone)"));
                Client.Click("Panel_MessageBoxInfo(Clone)/Button_Yes");
                Assert.Contains(TEXT.LABEL("BuyDiamond"), Client.Screen("Panel_MessageBox(Clone)"));
                Client.Click("Panel_MessageBox(Clone)/Button_No");
            });
            OpenEntry(1);
            try
            {
                Client.Click(Entry + "Sprite_Stamina");
                Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("BuyStamina_FAIL_NO_DIAMOND")), 5, "the refusal");
                Assert.Equal(stamina, Stamina);
                while (Stamina >= 6) // each run of a sweep spends 6 and an entry, the day's entries bought back as the sweeps use them
                {
                    Sweep();
                    Client.Click(Entry + "Sprite_Reset");
                    Client.Until(() => Client.WaitFor(Entry + "Label_Count").GetComponent<UILabel>().text == "5/5", 5, "the entries back");
                }
                Client.Click(Entry + "Sprite_Raid1");
                Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("DungeonRaids_FAIL_NO_STAMINA")), 5, "the sweep refused");
                Client.Click(Entry + "Sprite_Enter");
                Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("EnterDungeon_FAIL_NO_STAMINA")), 5, "the entry refused");
                Assert.Equal(2, Singleton<MapManager>.inst.zoneID);
                Client.Click(Entry + "Sprite_Close");
                Client.Click("Panel_DungeonStage(Clone)/Sprite_Close");
                MonthCardDiamonds();   // they buy 60 stamina at each place
                OpenEntry(1);
                stamina = Stamina;
                Client.Click(Entry + "Sprite_Stamina");
                Client.Until(() => Stamina == stamina + 60, 5, "the stamina bought");
                Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("BuyStaminaSuccess")), 5, "the answer after the stamina");
            }
            finally
            {
                if (UI.IsPanelVisible<Panel_VIP>()) Client.Click("Panel_VIP(Clone)/Sprite_Close");
                if (UI.GetPanel<Panel_DungeonEntry>().IsVisible()) Client.Click(Entry + "Sprite_Close");
                if (UI.GetPanel<Panel_DungeonStage>().IsVisible()) Client.Click("Panel_DungeonStage(Clone)/Sprite_Close");
            }
            BonusStamina(() => Client.Click("Panel_MessageBoxInfo(Clone)/Button_Yes"));
            Assert.Equal(diamonds + 300, PLAYER.Currrencise[CurrenciesType.Diamond]);   // the card's own 300 left
            Assert.Equal(stamina + 120, Stamina);
            RunDungeon(leave: true); // entered again for its stamina
        }
        finally { StartTests.DeleteAndBackToTester("Sweeper"); }
    }

    // A month card, paid by the test's own call, gives its 300 diamonds (VipRecharge Diamond) and its day's 100, once a day a
    // character: the tests that take them do it on a character of their own.
    internal static void MonthCardDiamonds()
    {
        const string Month = "Panel_VIP(Clone)/Content/ScrollView/Grid/Child_1/bg";
        System.Func<GiftPack7> card = () => (GiftPack7)GiftPackManager.GetGiftByName("Permanent");
        Client.InZone();
        Client.Until(() => GiftPackManager.IsInited, 10, "the packs");
        int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
        Client.Click("Widget_Function/Sprite_VIP");
        int orders = PlatformSDK.PlatformSdk.Orders.Count;
        Client.Click(Month);
        Client.Until(() => PlatformSDK.PlatformSdk.Orders.Count > orders, 10, "the order");
        PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
        Client.Until(() => card().stateList[1] == 1 && PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 300, 10, "the card held with its diamonds");
        Client.Frames(10);
        Client.Click(Month);
        Client.Click("Panel_VIP(Clone)/MsgPanel/Sprite_OK");
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == diamonds + 400, 10, "the day's diamonds");
        Client.Click("Panel_VIP(Clone)/Sprite_Close");
    }

    // Sweeps at the open entry panel one at a time, each spending an entry and 6 stamina, while both last.
    static void Sweep()
    {
        var count = Client.WaitFor("Panel_DungeonEntry(Clone)/Label_Count").GetComponent<UILabel>();
        while (!count.text.StartsWith("0/") && Stamina >= 6)
        {
            string had = count.text;
            Client.Click("Panel_DungeonEntry(Clone)/Sprite_Raid1");
            Client.Until(() => count.text != had, 5, "the sweep");
        }
    }

    // The bonus dungeons' stamina + (on the gold mode's list, which shows the stamina held), what asked does, and back.
    static void BonusStamina(System.Action asked)
    {
        BattleMenu("Benefit");
        Client.Click("Panel_BenefitDungeon(Clone)/Gold");
        try
        {
            Client.Click("Panel_BenefitDungeonItem(Clone)/Sprite_EnergyAdd");
            asked();
            Client.Until(() => Client.Screen("Panel_BenefitDungeonItem(Clone)/Label_Energy").Contains(":" + Stamina + "\""), 5, "the stamina shown");
        }
        finally
        {
            Client.Click("Panel_BenefitDungeonItem(Clone)/Sprite_Close");
            Client.Click("Panel_BenefitDungeon(Clone)/Close");
            Client.Click("Panel_Battle(Clone)/Close");
        }
    }

    static int Stamina => PLAYER.Currrencise[CurrenciesType.Physical];

    [Fact]
    public void A_bonus_dungeons_extra_entry_is_priced_then_refused_without_the_diamonds()
    {
        Loaded();
        BattleMenu("Benefit");
        Client.Click("Panel_BenefitDungeon(Clone)/Gold");
        try
        {
            Assert.Contains("Gold Vault", Client.Screen("Panel_BenefitDungeonItem(Clone)/ScrollView/Grid"));
            Assert.Equal(0, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Client.Click("Panel_BenefitDungeonItem(Clone)/Sprite_Add");
            Assert.Contains("for 20 diamonds", Client.Screen("Panel_MessageBoxInfo1(Clone)"));
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            Assert.Contains("Not enough diamonds", Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_No");
        }
        finally
        {
            Client.Click("Panel_BenefitDungeonItem(Clone)/Sprite_Close");
            Client.Click("Panel_BenefitDungeon(Clone)/Close");
            Client.Click("Panel_Battle(Clone)/Close");
        }
        Assert.False(UI.IsPanelVisible<Panel_BenefitDungeonItem>() || UI.IsPanelVisible<Panel_BenefitDungeon>() || UI.IsPanelVisible<Panel_Battle>());
    }

    [Fact]
    public void A_bonus_dungeon_is_fought_to_its_result_and_a_vip2_clears_one_at_once_once_its_boss_was_beaten()
    {
        ItemsTests.NewPayer();
        Loaded();
        if (VIPManager.Inst.VIPLevel < 2)
        {
            Client.Click("Widget_Function/Sprite_VIP");
            while (VIPManager.Inst.VIPLevel < 2) // top-ups of the 60 diamonds, each paid by the test's own call: each counts its 60
            {
                int orders = PlatformSDK.PlatformSdk.Orders.Count, had = VIPManager.Inst.VIPExp;
                Client.Click("Panel_VIP(Clone)/Content/ScrollView/Grid/Child_3/bg");
                Client.Until(() => PlatformSDK.PlatformSdk.Orders.Count > orders, 10, "the order");
                PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
                Client.Until(() => VIPManager.Inst.VIPExp > had, 10, "the recharge credited");
            }
            Client.Click("Panel_VIP(Clone)/Sprite_Close");
        }
        const string Pass = "Widget_PassNow/Sprite_Pass";
        EnterDungeon("Exp", 2102); // its boss not beaten yet
        Client.Click(Pass);
        Assert.Contains("Beat this dungeon's boss once", Client.Screen());
        AttackToResult(); // fought instead: its monster's death wins it
        Result();
        EnterDungeon("Gold", 2101);
        Client.Click(Pass);
        Result();
        ItemsTests.DropTopUps();
    }

    [Fact]
    public void At_level_20_the_proving_grounds_and_the_gilded_hall_are_entered_and_won()
    {
        StartTests.NewCharacterAt(20, "Delver");
        try
        {
            Client.Until(() => UI.IsPanelVisible<Panel_GiftPack>(), 10, "the level's pack");
            Client.Click("Panel_GiftPack(Clone)/Sprite_Close");
            EnterDungeon("Exp", 2102); // the Training Grounds won opens the Proving Grounds, and the Gold Vault's boss beaten before the Gilded Hall
            AttackToResult();
            Result();
            foreach (var (mode, zone, id) in new[] { ("Exp", 2102, 7002), ("Gold", 2101, 6002) })
            {
                EnterDungeon(mode, zone, 2);
                Assert.Equal(id, PLAYER.CurDungeonInfo.ID);
                AttackToResult();
                Result();
            }
        }
        finally { StartTests.DeleteAndBackToTester("Delver"); }
    }

    [Fact]
    public void A_team_dungeon_is_entered_by_the_captain_of_its_team_with_its_member_and_fought_to_its_result_each_win_spending_an_entry_of_each_until_the_fourth_asks_to_buy_one_which_the_lists_plus_sells_for_diamonds()
    {
        StartTests.NewCharacterAt(1, "Raider"); // its own day's entries, which the team dungeon tests after it find unspent
        try
        {
            // Each win spends one of the day's three entries: with none left the fourth entry asks to buy one, and after its No the entry is refused.
            // The same member each time: each win pays her once.
            using var member = new ChatTests.Other();
            foreach (string left in new[] { "3", "2", "1" })
                TeamDungeon(9, "Goblin Fort", 2201, () => Assert.Equal(9001, PLAYER.CurDungeonInfo.ID), () => Result(), left, null, member);
            TeamDungeon(9, "Goblin Fort", 0, null, null, "0", "TeamCntNotEnough", member, "EnterDungeon_FAIL_NO_NUMBER");
            Assert.False(PLAYER.IsInDungeonMode());
            // Out of the team, the quest tracker drops its team tab and shows the quests again.
            Assert.Null(Player.ScreenText.Find("Widget_Quest/menuGroup/btnGroup/openTeam"));
            Assert.Equal(0, PLAYER.hideQuestPanel);
            // An entry bought at the list's +: without diamonds the top-up is offered; after a paid one it costs DungeonCost's 20, and
            // VIP0's one a day is then used up.
            BattleMenu("Team");
            Client.Click("Panel_TeamDungeon(Clone)/9");
            Client.Click("Panel_TeamDungeonItem(Clone)/Sprite_Add");
            Assert.Contains(string.Format(TEXT.MESSAGE("TeamNormalDungeonBuy"), 20), Client.Screen("Panel_MessageBoxInfo1(Clone)"));
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            Assert.Contains(TEXT.LABEL("BuyDiamond"), Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_No");
            ItemsTests.PaidTopUp();
            int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            Client.Click("Panel_TeamDungeonItem(Clone)/Sprite_Add");
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            Client.Until(() => Client.Screen("Panel_TeamDungeonItem(Clone)/Label_Rest").Trim().EndsWith("1\""), 5, "the entry bought");
            Assert.Equal(diamonds - 20, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Client.Click("Panel_TeamDungeonItem(Clone)/Sprite_Add");
            Assert.Contains(TEXT.LABEL("WonderLandTimeNotEnough"), Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_No");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_TeamDungeonItem>(false);
            UI.SetVisiblePanel<Panel_TeamDungeon>(false);
            StartTests.DeleteAndBackToTester("Raider");
        }
    }

    [Fact]
    public void The_tower_shows_its_wave_score_and_countdown_its_last_wave_fought_ends_it_and_once_its_entry_is_used_up_asks_before_entering()
    {
        int gold = 0;
        TeamDungeon(23, "Tower of Trials", 2301, () =>
        {
            gold = Gold();
            Client.Until(() => UI.IsPanelVisible<Panel_Tower>(), 5, "the tower's hud");
            Assert.Equal("1/5", Client.WaitFor("Panel_Tower(Clone)/Label_Wave").GetComponent<UILabel>().text);
            Assert.Equal("100/100", Client.WaitFor("Panel_Tower(Clone)/Label_Score").GetComponent<UILabel>().text);
            Assert.NotEqual(string.Empty, Client.WaitFor("Panel_Tower(Clone)/Label_Time").GetComponent<UILabel>().text);
        }, () =>
        {
            // Each wave's monster killed brings the next; the last one's death shows the waves held and the score kept.
            Assert.Contains("\"5/5\"", Client.Screen("Panel_TowerResult(Clone)/Label_Wave"));
            Assert.Contains("\"100/100\"", Client.Screen("Panel_TowerResult(Clone)/Label_Score"));
            Client.Click("Panel_TowerResult(Clone)/Leave");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null, 20, "the way back");
        }, "1");
        Assert.False(UI.IsPanelVisible<Panel_Tower>());
        Assert.Equal(gold + 50, Gold()); // the win's gold
        // The day's one entry spent: the captain is asked first, told that a win pays no reward, and a No keeps the team in town.
        TeamDungeon(23, "Tower of Trials", 0, null, null, "0", "TowerTeamCntIsZero");
        Assert.Contains("no reward", TEXT.MESSAGE("TowerTeamCntIsZero"));
        // Its Yes enters all the same, and the win pays the captain nothing (the member with her entry left wins hers).
        TeamDungeon(23, "Tower of Trials", 2301, () => gold = Gold(), () =>
        {
            Client.Click("Panel_TowerResult(Clone)/Leave");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null, 20, "the way back");
        }, "0", "TowerTeamCntIsZero");
        Assert.Equal(gold, Gold());

        static int Gold() => Client.Until(() => PLAYER.Currrencise.ContainKey((int)CurrenciesType.GOLD), 10, "the currencies that follow the entry") ? PLAYER.Currrencise[CurrenciesType.GOLD] : 0;
    }

    // A team dungeon of a grade from the battle menu: its dungeon's team list, a team created that a second player joins, its
    // captain's entry, which brings the member in too, and its fight to the result, from which atResult leaves: the member wins with
    // him and her day's entry is spent. With entries left no box asks, neither on creating, nor on entering, nor in the dungeon; back
    // in town both members are in the team. Zone 0: the entry is not made, and the team stays in town (with the refusal shown).
    static void TeamDungeon(int grade, string name, int zone, System.Action inside, System.Action atResult, string entriesLeft = null, string asked = null, ChatTests.Other member = null, string refused = null)
    {
        Loaded();
        using var own = member == null ? new ChatTests.Other() : null;
        var other = member ?? own;
        try
        {
            BattleMenu("Team");
            Client.Click("Panel_TeamDungeon(Clone)/" + grade);
            Assert.Contains(name, Client.Screen("Panel_TeamDungeonItem(Clone)/ScrollView/Grid"));
            if (entriesLeft != null) Assert.EndsWith(entriesLeft + "\"", Client.Screen("Panel_TeamDungeonItem(Clone)/Label_Rest").Trim());
            Client.Click("Panel_TeamDungeonItem(Clone)/ScrollView/Grid/ListItem_TeamDungeonItem(Clone)");
            Client.Until(() => UI.IsPanelVisible<Panel_TeamNormalDungeon>(), 5, "the team list");
            Client.Click("Panel_TeamNormalDungeon(Clone)/Create");
            Client.Until(() => TeamManager.IsCaptain, 5, "the own team");
            Assert.NotNull(Player.ScreenText.Find("Widget_Quest/menuGroup/btnGroup/openTeam"));
            Asked();
            ChatTests.Joins(other);
            Client.Click("Panel_TeamNormalDungeon(Clone)/ScrollView/Grid/ListItem_DungeonTeam(Clone)/Sprite_Entry");
            Asked(true);
            if (refused != null) Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE(refused)), 5, "the refusal");
            if (zone == 0) { Client.Frames(10); Assert.Equal(2, Singleton<MapManager>.inst.zoneID); return; }
            Client.Until(() => Singleton<MapManager>.inst.zoneID == zone && PLAYER.CurrentActor != null, 20, "the dungeon");
            Assert.Equal(PLAYER.CurDungeonInfo.ID, other.Get<PKS_ZC_ENTER_DUNGEON>().DungeonId);
            Assert.Equal(zone, other.Get<PKS_ZC_ENTER_ZONE>().zoneID);
            inside();
            Client.Until(() => Client.Screen("Widget_Team").Contains("\"" + other.Name + "\""), 5, "the team in the dungeon");
            Asked();
            AttackToResult();
            Assert.Equal(3, other.Get<PKS_ZC_DUNGEON_REWARD>().StarCount);
            if (member != null) // her own monster fought down after the captain's win: no second result, no second pay
            {
                other.Send(new PKS_CZ_MAP_LOADING_DONE { mapId = zone });
                other.Send(new PKS_CZ_REFRESH_MONSTER());
                int monster = other.Get<PKS_ZC_MONSTER_INFOList>().monster_list[0].monsterInfo.instance_id;
                Answered();
                other.Took<PKS_ZC_Currencies>();
                for (int i = 0; i < 10; i++) other.Send(new PKS_CZ_CHARACTER_ATTACK { target_instance_id = monster });
                other.Get<PKS_ZC_REWARD>(); // the kill's exp
                Answered();
                Assert.Empty(other.Took<PKS_ZC_DUNGEON_REWARD>());
                Assert.DoesNotContain(other.Took<PKS_ZC_Currencies>(), c => c.Currencies.Exists(g => g.CoinNum == (int)CurrenciesType.GOLD));
            }
            atResult();
            Client.Until(() => Player.ScreenText.Find("Widget_Quest/menuGroup/btnGroup/openTeam") != null, 5, "the team tab");
            ChatTests.SeesBoth(other);
            other.Send(new PKS_CZ_MAP_LOADING_DONE { mapId = 2 });
            Assert.Equal(2, other.Get<PKS_ZC_CREATE_TEAM>().memberList.Count);
            var (coin, left) = grade == 9 ? (57, member == null ? 2 : System.Math.Max(0, int.Parse(entriesLeft) - 1)) : (37, 0); // her day's 3 normal team entries or 1 tower entry, less the wins'
            Assert.Equal(left, Client.Until(() => other.Get<PKS_ZC_Currencies>().Currencies.Find(c => c.CoinNum == coin), 10, "her entries").Count);
        }
        finally
        {
            UI.SetVisiblePanel<Panel_TeamDungeonItem>(false);
            UI.SetVisiblePanel<Panel_TeamNormalDungeon>(false);
            UI.SetVisiblePanel<Panel_TeamDungeon>(false);
            if (TeamManager.InTeam) TeamManager.QuitTeam();
            Client.Until(() => !TeamManager.InTeam, 5, "the team left");
            other.Send(new PKS_CZ_QUIT_TEAM());
        }

        // A request's answer after all sent before it.
        void Answered()
        {
            other.Send(new PKS_CZ_FRIEND_LIST());
            other.Get<PKS_ZC_FRIEND_LIST>();
        }

        // With the day's entries used up the question asked comes on entering, and on creating and in the dungeon too unless the client's
        // last join was a help call's (TeamManager's helpFlag stays set): its No keeps the team in town (the tower, zone 0) or, at a
        // normal team dungeon, sends the entry, which is refused. At the tower with a zone the entry's is answered Yes, which enters.
        void Asked(bool entering = false)
        {
            bool box = Player.ScreenText.Find("Panel_MessageBox(Clone)") != null;
            Assert.True(asked == null ? !box : box || !entering);
            if (!box) return;
            Assert.Contains(TEXT.MESSAGE(asked), Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/" + (entering && zone != 0 ? "Button_Yes" : "Button_No"));
        }
    }

    [Fact]
    public void In_a_normal_dungeon_the_on_hook_button_calls_the_stage_boss()
    {
        RunDungeon(inside: () =>
        {
            Client.Click("Widget_LeaveDungeon/Sprite_OnHook");
            Client.Until(() => Client.Screen().Contains("Baphomet has appeared!"), 5, "the boss's call");
            Assert.False(Client.WaitFor("Widget_LeaveDungeon").transform.Find("Sprite_OnHook").gameObject.activeSelf);
        }, leave: true);
    }

    [Fact]
    public void The_jackpot_after_a_dungeon_turns_a_card_into_its_prize()
    {
        Loaded();
        if (!PLAYER.GetDungeonInfo(1002).CanEnter) RunDungeon(); // the Bandit Camp opens once the Wolf Den is cleared
        RunDungeon(1002, "Bandit Camp", 2002, atResults: () =>
        {
            try
            {
                Client.Until(() => UI.IsPanelVisible<Panel_DungeonResCard>(), 5, "the jackpot");
                Assert.Equal(3, Client.WaitFor("Panel_DungeonResCard(Clone)/Grid").transform.childCount);
                Client.Click("Panel_DungeonResCard(Clone)/Grid/Card0");
                Client.Until(() => Client.WaitFor("Panel_DungeonResCard(Clone)/Grid/Card0/Sprite_ResIcon").GetComponent<UISprite>().spriteName == "scoin", 5, "the gold under the card");
            }
            finally { if (UI.IsPanelVisible<Panel_DungeonResCard>()) Client.Click("Panel_DungeonResCard(Clone)/Close"); }
            Assert.False(UI.IsPanelVisible<Panel_DungeonResCard>());
        });
    }

    // A bonus dungeon, the row of its mode's tile in the battle menu's bonus dungeons, with an entry of the day left.
    static void EnterDungeon(string mode, int zone, int row = 1)
    {
        BattleMenu("Benefit");
        Client.Click("Panel_BenefitDungeon(Clone)/" + mode);
        var grid = Client.WaitFor("Panel_BenefitDungeonItem(Clone)/ScrollView/Grid").transform; // its carousel centred within its edges
        Client.Until(() => grid.GetComponent<UICenterOnChild>().centeredObject == grid.GetChild(1).gameObject, 5, "the second dungeon centred");
        Client.Click("Panel_BenefitDungeonItem(Clone)/ScrollView/Grid/ListItem_BenefitDungeonItem(Clone)#" + row);
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Enter");
        Client.Until(() => Singleton<MapManager>.inst.zoneID == zone && PLAYER.CurrentActor != null, 20, "the dungeon");
    }

    // A dungeon from its entry panel: in, what inside does, fought to its result unless inside won it, its results, and back.
    // Or left through the leave button before its monster dies: that ends it unwon, its result without stars or rewards.
    internal static void RunDungeon(int id = 1001, string name = "Wolf Den", int zone = 2001, System.Action inside = null, System.Action atResults = null, bool won = false, bool leave = false)
    {
        Loaded();
        OpenEntry(id - 1000);
        Assert.Contains(name, Client.Screen("Panel_DungeonEntry(Clone)/Label_Name"));
        int stars = PLAYER.GetDungeonInfo(id).StarNum, gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Enter");
        Client.Until(() => Singleton<MapManager>.inst.zoneID == zone && PLAYER.CurrentActor != null, 20, "the dungeon");
        Assert.True(PLAYER.IsInDungeonMode());
        inside?.Invoke();
        if (!leave)
        {
            if (!won) AttackToResult();
            int drops = PLAYER.PVEGolds; // its monsters' gold, counted apart from the result's
            Result(atResults);
            Assert.Equal(gold + drops + 50, PLAYER.Currrencise[CurrenciesType.GOLD]);
            return;
        }
        Client.Click("Widget_LeaveDungeon/Grid/Sprite_LeaveDungeon");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => UI.IsPanelVisible<Panel_DungeonRes>() && UI.GetPanel<Panel_DungeonRes>().isFinish, 10, "the result played");
        Assert.Contains("\"" + TEXT.LABEL("EXP") + "0\"", Client.Screen("Panel_DungeonRes(Clone)/Label_ExpVal"));
        Assert.Contains("\"" + TEXT.LABEL("Gold") + "0\"", Client.Screen("Panel_DungeonRes(Clone)/Label_GoldVal"));
        Assert.Equal(0, Client.WaitFor("Panel_DungeonRes(Clone)/Sprite_Star1Enable").GetComponent<UISprite>().alpha);
        LeaveResult();
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null, 20, "the way back");
        Assert.Equal(stars, PLAYER.GetDungeonInfo(id).StarNum);
    }

    // The dungeon's result with its exp and gold rewards, what atResults does, the result tapped away, and back in town.
    static void Result(System.Action atResults = null)
    {
        var exp = Client.WaitFor("Panel_DungeonRes(Clone)/Label_ExpVal", 10).GetComponent<UILabel>();
        Client.Until(() => exp.text == TEXT.LABEL("EXP") + "100", 5, "the dungeon's exp reward");
        Assert.Contains("\"" + TEXT.LABEL("Gold") + "50\"", Client.Screen("Panel_DungeonRes(Clone)/Label_GoldVal"));
        atResults?.Invoke();
        LeaveResult();
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null, 20, "the way back");
        Client.Until(() => PLAYER.Currrencise.ContainKey((int)CurrenciesType.GOLD), 10, "the currencies that follow the entry");
    }

    // The attack button pressed again and again (each press a hit on the nearest monster, a new wave's too) until the result shows.
    static void AttackToResult()
    {
        Client.Until(() =>
        {
            if (UI.IsPanelVisible<Panel_DungeonRes>() || UI.IsPanelVisible<Panel_TowerResult>()) return true;
            Client.Click("Panel_Attack(Clone)/Button_Attack");
            Client.Frames(10);
            return false;
        }, 60, "the dungeon's result");
    }

    // The battle menu from the HUD's dungeon button, and one of its entries.
    static void BattleMenu(string entry)
    {
        Client.Click("Widget_Function/Sprite_Dun");
        Client.Click("Panel_Battle(Clone)/" + entry);
    }

    // A single dungeon's entry panel, from its row on the battle menu's first page of single dungeons, its day's entries bought back where none is left.
    internal static void OpenEntry(int row)
    {
        BattleMenu("Single");
        Client.Click("Panel_DungeonStage(Clone)/Dungeons/ScrollView/Table/ListItem_Dungeon(Clone)#" + row);
        var count = Client.WaitFor("Panel_DungeonEntry(Clone)/Label_Count").GetComponent<UILabel>();
        if (count.text.StartsWith("0/")) Client.Click("Panel_DungeonEntry(Clone)/Sprite_Reset");
        Client.Until(() => !count.text.StartsWith("0/"), 5, "an entry left");
    }

    // The dungeon's result, once played, is tapped away, which leaves the dungeon.
    internal static void LeaveResult()
    {
        Client.Until(() => UI.GetPanel<Panel_DungeonRes>().isFinish, 10, "the result played");
        Client.Click("Panel_DungeonRes(Clone)");
    }

    [Fact]
    public void A_stage_above_the_players_level_lists_no_dungeons_nor_is_one_without_three_stars_swept()
    {
        Loaded();
        if (!PLAYER.GetDungeonInfo(1002).CanEnter) RunDungeon(); // the Bandit Camp opens once the Wolf Den is cleared
        BattleMenu("Single");
        Client.Click("Panel_DungeonStage(Clone)/Stages/Grid/ListItem_DungeonStages(Clone)#2"); // the Burning Desert, from level 20
        Assert.Contains("20", Client.Screen("Panel_DungeonStage(Clone)/Dungeons/Label_Unlock"));
        Assert.Null(Player.ScreenText.Find("Panel_DungeonStage(Clone)/Dungeons/ScrollView/Table"));
        Client.Click("Panel_DungeonStage(Clone)/Stages/Grid/ListItem_DungeonStages(Clone)#1");
        Client.Click("Panel_DungeonStage(Clone)/Dungeons/ScrollView/Table/ListItem_Dungeon(Clone)#2");
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Raid1");
        Client.Frames(10);
        Assert.Equal(0, Client.WaitFor("Panel_DungeonEntry(Clone)/Raids/Grid").transform.childCount);
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Close");
        Client.Click("Panel_DungeonStage(Clone)/Sprite_Close");
        Assert.False(UI.GetPanel<Panel_DungeonEntry>().IsVisible() || UI.GetPanel<Panel_DungeonStage>().IsVisible());
    }

    [Fact]
    public void A_dungeon_cleared_with_three_stars_is_swept_for_its_rewards_with_an_entry_until_none_is_left_and_they_are_bought_back()
    {
        RunDungeon(); // three stars, which the sweeps need
        OpenEntry(1);
        try
        {
            var count = Client.WaitFor("Panel_DungeonEntry(Clone)/Label_Count").GetComponent<UILabel>();
            int left = int.Parse(count.text.Split('/')[0]), exp = PLAYER.Currrencise[CurrenciesType.Exp], gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Client.Click("Panel_DungeonEntry(Clone)/Sprite_Raid1");
            Client.Until(() => Client.WaitFor("Panel_DungeonEntry(Clone)/Raids/Grid").transform.childCount == 1, 5, "the sweep's rewards");
            Assert.Contains(TEXT.LABEL("rewardEXP") + ":100\"", Client.Screen("Panel_DungeonEntry(Clone)/Raids/Grid"));
            Assert.Contains(TEXT.LABEL("rewardGold") + ":50\"", Client.Screen("Panel_DungeonEntry(Clone)/Raids/Grid"));
            Assert.Equal(left - 1 + "/5", count.text);
            // Ten sweeps with fewer entries left are refused; one at a time they go on until none is left.
            Client.Click("Panel_DungeonEntry(Clone)/Sprite_Raid10");
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("DungeonRaids_FAIL_NO_NUMBER")), 5, "the refusal");
            Assert.Equal(left - 1 + "/5", count.text);
            Sweep();
            Client.Click("Panel_DungeonEntry(Clone)/Sprite_Raid1");
            Client.Frames(10);
            Assert.Equal("0/5", count.text);
            // Each sweep made raised the exp and gold by what it showed; the refused ones gave nothing.
            Assert.Equal(exp + 100 * left, PLAYER.Currrencise[CurrenciesType.Exp]);
            Assert.Equal(gold + 50 * left, PLAYER.Currrencise[CurrenciesType.GOLD]);
            Client.Click("Panel_DungeonEntry(Clone)/Sprite_Reset");
            Client.Until(() => count.text == "5/5", 5, "the entries back");
        }
        finally
        {
            Client.Click("Panel_DungeonEntry(Clone)/Sprite_Close");
            Client.Click("Panel_DungeonStage(Clone)/Sprite_Close");
        }
    }

    [Fact]
    public void A_wonderland_stage_opens_from_the_map_buys_more_entries_and_is_entered_for_one()
    {
        OpenWonderLand();
        Assert.Contains("Sunny Meadow", Client.Screen("Panel_WonderLandStage(Clone)/Label_Title"));
        Client.WaitFor("Panel_WonderLandStage(Clone)/Stages/Grid/5001");
        int before = PLAYER.WonderLandEnterNumber;
        Client.Click("Panel_WonderLandStage(Clone)/Buy");
        Client.Until(() => PLAYER.WonderLandEnterNumber == before + 1, 5, "one entry more");
        Assert.Contains((before + 1).ToString(), Client.Screen("Panel_WonderLandStage(Clone)/Label_Count"));
        // Its first stage entered for an entry, and left: back in town with the stages shown again.
        Client.Click("Panel_WonderLandStage(Clone)/Stages/Grid/5001");
        Client.Click("Panel_WonderLandStage(Clone)/Enter");
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 3001 && PLAYER.CurrentActor != null, 20, "the stage");
        Assert.Equal(PLAYER.DungeonMode.WonderLand, PLAYER.DungeonModeInfo);
        Assert.Equal(before, PLAYER.WonderLandEnterNumber);
        Client.Click("Widget_LeaveDungeon/Grid/Sprite_LeaveDungeon");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null && UI.IsPanelVisible<Panel_WonderLandStage>(), 20, "the way back");
        CloseWonderLand();
        Assert.False(UI.GetPanel<Panel_WonderLandMap>().IsVisible());
    }

    [Fact]
    public void Wonderland_stages_are_fought_to_their_results_each_opening_the_next_and_the_maps_box_opens_once_its_stars_are_won()
    {
        OpenWonderLand();
        try
        {
            Client.Click("Panel_WonderLandStage(Clone)/Box"); // the map's stars not won yet
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("DungeonBox_FAIL_NO_STAR")), 5, "the refusal");
            FightStage(5001, 3001);
            Assert.Equal(3, PLAYER.GetWLDungeonInfo(5001).StarNum);
            Assert.Equal(5002, PLAYER.ProcessingWLInfo.ID);
            OpenBox("Panel_WonderLandStage(Clone)/Box");
            FightStage(5002, 3002);
            Assert.Equal(3, PLAYER.GetWLDungeonInfo(5002).StarNum);
            Assert.Equal(5003, PLAYER.ProcessingWLInfo.ID); // on the next map
        }
        finally { CloseWonderLand(); }
    }

    [Fact]
    public void A_wonderland_prayer_is_made_for_free_raised_only_for_diamonds_dropped_and_made_again_for_its_reward()
    {
        OpenWonderLand();
        const string Pray = "Panel_WonderLandPray(Clone)/";
        try
        {
            Client.Click("Panel_WonderLandStage(Clone)/Pray");
            Client.Click(Pray + "Obtain"); // nothing prayed for yet
            Assert.Contains(TEXT.MESSAGE("Pray_FAIL_NO_PRAYER"), Client.Screen());
            var degree = Client.WaitFor(Pray + "Label_Degree").GetComponent<UILabel>();
            Client.Click(Pray + "Pray");
            Client.Until(() => degree.text == TEXT.LABEL("PrayDegree1"), 5, "the first degree");
            Client.Click(Pray + "Pray");
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("Pray_FAIL_NO_DIAMOND")), 5, "the refusal");
            Client.Click(Pray + "Redeem");
            Client.Until(() => degree.text == string.Empty, 5, "the prayer dropped");
            Client.Click(Pray + "Pray");
            Client.Until(() => degree.text == TEXT.LABEL("PrayDegree1"), 5, "the first degree again");
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Client.Click(Pray + "Obtain");
            Assert.Contains("\"100\"", Client.Screen("Panel_TreasureReward(Clone)/Grid"));
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold + 100, 5, "the prayer's gold");
            Assert.Equal(string.Empty, degree.text);
        }
        finally { CloseWonderLand(); }
    }

    [Fact]
    public void A_dungeon_areas_box_opens_once_with_its_stars_and_not_in_an_area_without_them()
    {
        RunDungeon(); // the Forest's stars won (the stand-in keeps them with the character; the client keeps an earlier one's)
        BattleMenu("Single");
        try
        {
            Client.Click("Panel_DungeonStage(Clone)/Stages/Grid/ListItem_DungeonStages(Clone)#2"); // the Burning Desert, none won
            Client.Click("Panel_DungeonStage(Clone)/Sprite_Box");
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("DungeonBox_FAIL_NO_STAR")), 5, "the refusal");
            Client.Click("Panel_DungeonStage(Clone)/Stages/Grid/ListItem_DungeonStages(Clone)#1");
            OpenBox("Panel_DungeonStage(Clone)/Sprite_Box");
        }
        finally { Client.Click("Panel_DungeonStage(Clone)/Sprite_Close"); }
    }

    // A box opened: it shows its 200 exp and 300 gold and raises them by as much.
    static void OpenBox(string box)
    {
        int exp = PLAYER.Currrencise[CurrenciesType.Exp], gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        Client.Click(box);
        Assert.Contains("\"200\"", Client.Screen("Panel_TreasureReward(Clone)/Grid"));
        Assert.Contains("\"300\"", Client.Screen("Panel_TreasureReward(Clone)/Grid"));
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.Exp] == exp + 200 && PLAYER.Currrencise[CurrenciesType.GOLD] == gold + 300, 5, "the box's exp and gold");
        Client.Click("Panel_TreasureReward(Clone)/Confirm");
    }

    // The stages of a map, from the battle menu's wonderland map.
    static void OpenWonderLand(int map = 1)
    {
        Loaded();
        BattleMenu("WonderLand");
        Client.Click("Panel_WonderLandMap(Clone)/Sprite_Stage" + map);
        Client.Click("Panel_WonderLandMap(Clone)/Sprite_Enter");
    }

    static void CloseWonderLand()
    {
        if (UI.IsPanelVisible<Panel_TreasureReward>()) Client.Click("Panel_TreasureReward(Clone)/Confirm");
        if (UI.IsPanelVisible<Panel_WonderLandPray>()) Client.Click("Panel_WonderLandPray(Clone)/Close");
        Client.Click("Panel_WonderLandStage(Clone)/Close");
        Client.Click("Panel_WonderLandMap(Clone)/Sprite_Close");
    }

    // A stage entered for an entry, its monster hit with the attack button until the stage is won, its result tapped away, and back at the stages.
    static void FightStage(int id, int zone)
    {
        Client.Click("Panel_WonderLandStage(Clone)/Stages/Grid/" + id);
        Client.Click("Panel_WonderLandStage(Clone)/Enter");
        Client.Until(() => Singleton<MapManager>.inst.zoneID == zone && PLAYER.CurrentActor != null, 20, "the stage");
        AttackToResult();
        Result();
        Client.Until(() => UI.IsPanelVisible<Panel_WonderLandStage>(), 20, "back at the stages");
    }

    // In the zone with the quest list in hand.
    static void Loaded()
    {
        Client.InZone();
        Client.Frames(10);
        Client.Until(() => QuestManager.questDic.Count > 0, 10, "the quest list");
    }

    [Fact]
    public void The_quests_held_and_the_hunter_invited_come_back_as_left_after_the_barrack_and_a_sign_out_and_a_handed_in_quest_is_not_offered_again()
    {
        StartTests.NewCharacterAt(1, "Keeper"); // quests of its own to hand in
        try
        {
            Loaded();
            Client.Click("Grid/Widget_QuestItem(Clone)");
            Client.Until(() => QuestManager.questDic[10001].IsComplete, 10, "the elder reached");
            Client.Click("Grid/Widget_QuestItem(Clone)");
            Client.Until(() => QuestManager.questDic.ContainsKey(10002) && !QuestManager.questDic.ContainsKey(10001), 10, "the turn-in");
            Client.Click("Panel_TreasureReward(Clone)/Confirm");
            Client.Click("Widget_Function/Sprite_Recharge"); // the recharge quest done, not handed in
            Client.Until(() => QuestManager.questDic[20002].IsComplete, 5, "the quest done");
            Client.Click("Panel_WelfareActivity(Clone)/Sprite_Close");
            Client.Click("Widget_Action/Sprite_MonsterList"); // the hunter invited at the card handbook's tavern
            Client.Click("Panel_MonsterCardMain(Clone)/Sprite_HandBook");
            Client.Click("Sprite_HunterBtn");
            Client.Click("Panel_Hunter(Clone)/Invite");
            Client.Until(() => Singleton<HunterManager>.inst.HunterId > 0, 5, "the hunter");
            Client.Click("Panel_Hunter(Clone)/Close");
            StartTests.BackToBarrack();
            StartTests.EnterSelected();
            Kept();
            StartTests.SignOut();
            Client.Type("Input_Id", "tester");
            Client.Type("Input_Password", "secret1");
            Client.Click("Button_Login");
            StartTests.EnterSelected();
            StartTests.CloseOfflineReward();
            Kept();
        }
        finally { StartTests.DeleteAndBackToTester("Keeper"); }

        // What the sign-in sent (before the zone that InZone waits for): the quests and the hunter as left.
        static void Kept()
        {
            Assert.True(QuestManager.questDic.ContainsKey(10002) && QuestManager.questDic[20002].IsComplete);
            Assert.Contains("Wolves at the Gate", Client.Screen("Widget_Quest"));
            Assert.DoesNotContain("The Elder's Call", Client.Screen("Widget_Quest"));
            Assert.Equal(1, Singleton<HunterManager>.inst.HunterId);
        }
    }

    // A dropped connection inside a dungeon: its monster comes back with the reconnect and is fought on to the result.
    [Fact]
    public void A_connection_dropped_in_a_dungeon_comes_back_to_its_monster_which_is_fought_to_the_result()
    {
        Client.InZone();
        RunDungeon(inside: () =>
        {
            Client.Until(() => CharacterManager.inst.GetActor(90001), 20, "the dungeon's monster");
            Client.Click("Panel_Attack(Clone)/Button_Attack");
            NET.Reconnect();
            var protocol = (Protocol)typeof(NET).GetField("m_protocol", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Client.Until(() => protocol.OnReconnect != null, 10, "the reconnect begun");
            Client.Until(() => protocol.OnReconnect == null, 30, "the offline login answered");
            Client.Until(() => CharacterManager.inst.GetActor(90001), 10, "the monster again");
        });
    }

    [Fact]
    public void Herbs_are_collected_where_the_tracker_leads_and_handed_in_to_the_healer_for_the_rows_reward()
    {
        StartTests.NewCharacterAt(1, "Herbalist");
        try
        {
            Loaded();
            void Press() => UICamera.Click(System.Array.Find(Client.WaitFor("Widget_Quest").GetComponentsInChildren<Widget_QuestItem>(), i => i.quest?.ID == 20001).gameObject);
            Press();
            Client.Until(() => PLAYER.CurrentActor.Pos.IsInSquareRange(new Util.Vec2(10, 12), 2d, 2d), 20, "the walk to the herb"); // ZoneGoods Herb
            foreach (string n in new[] { "(1/2)", "" })
            {
                Client.Tap("7401");
                Client.Until(() => n == "" ? QuestManager.questDic[20001].IsComplete : Client.Screen("Widget_Quest").Contains(n), 10, "a herb collected");
            }
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Press();
            Client.Until(() => !QuestManager.questDic.ContainsKey(20001) && PLAYER.Currrencise[CurrenciesType.GOLD] == gold + 60, 10, "the turn-in");
            Assert.Contains("\"120\"", Client.Screen("Panel_TreasureReward(Clone)/Grid"));
            Client.Click("Panel_TreasureReward(Clone)/Confirm");
        }
        finally { StartTests.DeleteAndBackToTester("Herbalist"); }
    }

    // The world boss team's member who never opened the world boss list: invited to the Orc Warlord's team, she is brought in by the captain's entry and gets the result.
    [Fact]
    public void A_member_who_never_opened_the_world_boss_list_enters_with_the_captain_and_gets_the_bosss_result()
    {
        StartTests.NewCharacterAt(1, "Follower"); // the day's world boss entry is its own
        using var captain = new ChatTests.Other();
        try
        {
            captain.Send(new PKS_CZ_CREATE_TEAM { teamType = 3 }); // the boss's team (its Stage Scene)
            captain.Send(new PKS_CZ_INVITE_JOIN_TEAM { inviteUid = PLAYER.CurrentActorInfo.uid });
            Client.Click("Panel_MessageBoxCheckBox(Clone)/Button_Yes");
            Client.Until(() => TeamManager.InTeam, 10, "the team");
            captain.Send(new PKS_CZ_ENTER_TEAM_BOSS_DUNGEON { dungeonId = 22001 });
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 3 && !PLAYER.MapTransforming && PLAYER.DungeonModeInfo == PLAYER.DungeonMode.TeamBoss, 20, "the boss's dungeon");
            captain.Send(new PKS_CZ_DUNGEON_END { DungeonId = 22001 }); // the boss beaten by the captain
            Client.Click("Panel_WorldBossOver(Clone)");
            Client.Until(() => UI.IsPanelVisible<Panel_WorldBossRes>() && Singleton<MapManager>.inst.zoneID == 2, 20, "the boss's result in town");
            Assert.Contains("Orc Warlord was killed by " + captain.Name, Client.Screen("Panel_WorldBossRes(Clone)"));
        }
        finally
        {
            UI.SetVisiblePanel<Panel_WorldBossRes>(false);
            if (TeamManager.InTeam) TeamManager.QuitTeam();
            Client.Until(() => !TeamManager.InTeam, 5, "the team left");
            BackToTown();
            StartTests.DeleteAndBackToTester("Follower");
        }
    }
}
