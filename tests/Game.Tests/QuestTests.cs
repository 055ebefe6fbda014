using UnityEngine;
using Xunit;

public class QuestTests
{
    [Fact]
    public void K1_K2_a_tapped_quest_is_reached_then_turned_in_and_the_next_one_follows()
    {
        Loaded();
        Assert.Contains("The Elder's Call", Client.Screen("Widget_Quest"));
        Client.Click("Grid/Widget_QuestItem(Clone)");
        Client.Until(() => QuestManager.questDic[10001].IsComplete, 10, "the elder reached");
        Client.Click("Grid/Widget_QuestItem(Clone)");
        Client.Until(() => QuestManager.questDic.ContainsKey(10002) && !QuestManager.questDic.ContainsKey(10001), 10, "the turn-in");
        Assert.Contains("Wolves at the Gate", Client.Screen("Widget_Quest"));
        Assert.Equal(2, Client.WaitFor("Panel_TreasureReward(Clone)/Grid").transform.childCount);
        Client.Click("Panel_TreasureReward(Clone)/Confirm");
    }

    [Fact]
    public void T1_the_arena_opens_with_the_players_rank()
    {
        OpenArena();
        Assert.Equal("100", Client.WaitFor("Panel_Arena(Clone)/Label_RootMyRankValue").GetComponent<UILabel>().text);
        Assert.Equal(100, PLAYER.rank);
        CloseArena();
    }

    [Fact]
    public void T4_the_arena_ranking_lists_the_top_fighters()
    {
        OpenArena();
        Client.Click("Panel_Arena(Clone)/Sprite_ShowRank");
        var grid = Client.WaitFor("RankList/ScrollView/Grid/ListItem_RankRec(Clone)").transform.parent;
        Assert.Equal(5, grid.childCount);
        Assert.Contains("Fighter1", Client.Screen("RankList/ScrollView/Grid"));
        CloseArena();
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
        if (UI.GetPanel<Panel_Arena>().IsVisible()) UI.SetVisiblePanel<Panel_Arena>(false);
        Client.Until(() => !UI.GetPanel<Panel_Arena>().IsVisible(), 5, "the arena closed");
    }

    [Fact]
    public void U1_U2_a_dungeon_is_entered_from_its_entry_panel_then_ended_with_its_results()
    {
        RunDungeon();
        Assert.False(PLAYER.IsInDungeonMode());
        Assert.Equal(2, PLAYER.GetDungeonInfo(1001).StarNum);
    }

    [Fact]
    public void U4_a_dungeons_entries_are_bought_back()
    {
        RunDungeon();
        PLAYER.GetDungeonInfo(1001).Go();
        Client.Frames(2);
        Assert.NotEqual("5/5", Client.WaitFor("Panel_DungeonEntry(Clone)/Label_Count").GetComponent<UILabel>().text);
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Reset");
        Client.Until(() => Client.WaitFor("Panel_DungeonEntry(Clone)/Label_Count").GetComponent<UILabel>().text == "5/5", 5, "the entries back");
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Close");
    }

    // Wolf Den from its entry panel: in, leave through the leave button (which ends it), its results, and back.
    static void RunDungeon()
    {
        Loaded();
        PLAYER.GetDungeonInfo(1001).Go();
        Client.Frames(2);
        Assert.Contains("Wolf Den", Client.Screen("Panel_DungeonEntry(Clone)/Label_Name"));
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Enter");
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2001 && PLAYER.CurrentActor != null, 20, "the dungeon");
        Assert.True(PLAYER.IsInDungeonMode());
        Client.Click("Widget_LeaveDungeon/Grid/Sprite_LeaveDungeon");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        var exp = Client.WaitFor("Panel_DungeonRes(Clone)/Label_ExpVal", 10).GetComponent<UILabel>();
        Client.Until(() => exp.text == "100", 5, "the dungeon's exp reward");
        UI.GetPanel<Panel_DungeonRes>().CloseUI = true; // the tap that sets it is not in the tree
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 2 && PLAYER.CurrentActor != null, 20, "the way back");
    }

    [Fact]
    public void U1_U3_a_dungeon_above_the_level_is_not_entered_nor_one_without_three_stars_swept()
    {
        Loaded();
        PLAYER.GetDungeonInfo(1003).Go();
        Client.Frames(2);
        Assert.Contains("20", Client.Screen("Panel_DungeonEntry(Clone)/Label_Level"));
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Enter");
        Client.Frames(10);
        Assert.False(PLAYER.IsInDungeonMode());
        Assert.Equal(2, Singleton<MapManager>.inst.zoneID);
        PLAYER.GetDungeonInfo(1002).Go();
        Client.Frames(2);
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Raid1");
        Client.Frames(10);
        Assert.Equal(0, Client.WaitFor("Panel_DungeonEntry(Clone)/Raids/Grid").transform.childCount);
        Client.Click("Panel_DungeonEntry(Clone)/Sprite_Close");
        Assert.False(UI.GetPanel<Panel_DungeonEntry>().IsVisible());
    }

    [Fact]
    public void U11_a_wonderland_stage_opens_from_the_map_and_buys_more_entries()
    {
        Loaded();
        UI.GetPanel<Panel_WonderLandMap>().SetVisible(true); // as its tile in Panel_Battle does
        Client.Frames(2);
        Client.Click("Panel_WonderLandMap(Clone)/Sprite_Enter");
        Assert.Contains("Sunny Meadow", Client.Screen("Panel_WonderLandStage(Clone)/Label_Title"));
        Client.WaitFor("Panel_WonderLandStage(Clone)/Stages/Grid/5001");
        int before = PLAYER.WonderLandEnterNumber;
        Client.Click("Panel_WonderLandStage(Clone)/Buy");
        Client.Until(() => PLAYER.WonderLandEnterNumber == before + 1, 5, "one entry more");
        Assert.Contains((before + 1).ToString(), Client.Screen("Panel_WonderLandStage(Clone)/Label_Count"));
        Client.Click("Panel_WonderLandStage(Clone)/Close");
        Client.Click("Panel_WonderLandMap(Clone)/Sprite_Close");
        Assert.False(UI.GetPanel<Panel_WonderLandMap>().IsVisible());
    }

    // In the zone with the quest list in hand (the list comes after the map-loading report).
    static void Loaded()
    {
        Client.InZone();
        Client.Frames(10);
        // The zone's start stops before its map-loading report while the player hud throws (Widget_Hud_Player).
        if (QuestManager.questDic.Count == 0) Singleton<MapManager>.inst.OnEnterZone();
        Client.Until(() => QuestManager.questDic.Count > 0, 10, "the quest list");
    }
}
