/*
 * Checks the data tables and the client jobs built on them, mostly by driving the running game
 * through Client and reading what appears on screen or in the chat lists. The table tests show the
 * fallbacks: -7 for a missing number, empty text for missing text, and null for a missing row or
 * table. GuideInfo splits bar-separated columns into steps. Tests that change shared state (the
 * table dictionary, debug mode, sound setting or a test character) put it back in finally blocks
 * so later tests start as the program left them. The last test scans the source tree for literal
 * text keys and checks each against the Label and Message XML rows.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DataProperty;
using GameServer;
using UnityEngine;
using Xunit;

// The table rules that the jobs rest on, the loading path, and the jobs of the options, notices and badges.
public class DataTests
{
    [Fact]
    public void A_missing_column_gives_minus_seven_or_empty_text_and_a_guide_without_texts_keeps_its_steps()
    {
        Client.InZone();
        // Row 101 is looked up by its numeric ID. Later calls pass a string and match the Name
        // attribute instead.
        Data row = DataListManager.inst.GetData("Guide", 101);
        Assert.Null(row.Get("NoSuchColumn"));
        // A missing column gives -7 as a number, null from Get and empty text from GetString.
        // Callers can therefore test against -7 and need no null check.
        Assert.Equal(-7, row.GetInt("NoSuchColumn"));
        Assert.Equal(-7f, row.GetFloat("NoSuchColumn"));
        Assert.Equal(string.Empty, row.GetString("NoSuchColumn"));
        // Row 101 is also expected to give -7 for Target, as a missing column does.
        Assert.Equal(-7, row.GetInt("Target"));

        // A table is named by its idspace, whatever key it is parsed under (as the welfare activities reload theirs).
        DataListManager.inst.Parse(null, "<idspace id=\"DataTestsGuide\"><row ID=\"7\" Name=\"NoText\" Target=\"Widget_Quest|Panel_Pet\" /></idspace>");
        // The row carries only ID, Name and Target. Text and Path are absent from this table.
        var info = new GuideInfo(DataListManager.inst.GetData("DataTestsGuide", "NoText"));
        // The Target value "Widget_Quest|Panel_Pet" is split on the bar, giving two steps in
        // order.
        Assert.Equal(new[] { "Widget_Quest", "Panel_Pet" }, info.Steps.Select(s => s.Target));
        Assert.All(info.Steps, s => Assert.Equal(string.Empty, s.Text + s.Path));
        // With no start column the trigger keeps the -7 fallback rather than a real start type.
        Assert.Equal(-7, info.Trigger.StartType);
    }

    [Fact]
    public void A_bar_list_column_gives_one_guide_step_an_entry_and_an_empty_entry_stays_empty()
    {
        Client.InZone();
        var info = new GuideInfo(DataListManager.inst.GetData("Guide", 102));
        // Each bar list gives one entry per step, so Target, Path and Text line up by index.
        Assert.Equal(new[] { "Widget_Action_new", "Panel_RoleInfo" }, info.Steps.Select(s => s.Target));
        Assert.Equal(new[] { "Sprite_Char", "tabGroup/Tab2" }, info.Steps.Select(s => s.Path));
        Assert.Equal("Open the second tab to see your skills.", info.Steps[1].Text);

        var pet = new GuideInfo(DataListManager.inst.GetData("Guide", "Pet"));
        // The Pet row's path list ends in an empty entry. That step keeps "" and does not drop
        // out, so the paths still pair with the targets.
        Assert.Equal(new[] { "Sprite_Pet", "" }, pet.Steps.Select(s => s.Path));
        Assert.Equal(44, pet.Trigger.LimitReq);
    }

    [Fact]
    public void A_missing_row_or_table_gives_null_and_its_readers_fall_back()
    {
        Client.InZone();
        // A missing row gives null whether it is looked up by ID or by Name.
        Assert.Null(DataListManager.inst.GetData("Guide", 999));
        Assert.Null(DataListManager.inst.GetData("Guide", "NoSuchRow"));
        // An unknown table gives null from GetDataList, and GetData on it also gives null instead
        // of throwing.
        Assert.Null(DataListManager.inst.GetDataList("NoSuchTable"));
        Assert.Null(DataListManager.inst.GetData("NoSuchTable", 1));
        Assert.Equal(string.Empty, TEXT.MESSAGE("NoSuchMessage"));
        // An unknown update word comes back as the key itself, while a missing updater address
        // gives null.
        Assert.Equal("NoSuchWord", Config.GetUdpateLangage("NoSuchWord"));
        Assert.Null(Config.GetUpdaterAddress("NoSuchAddress"));
    }

    [Fact]
    public void In_debug_mode_the_tables_are_read_from_the_resources_folders()
    {
        Client.InZone();
        DataList guide = DataListManager.inst.GetDataList("Guide"), announcement = DataListManager.inst.GetDataList("Announcement"), preload = DataListManager.inst.GetDataList("PreLoadRes");
        var tables = DataListManager.inst.DataLists;
        // The entries are copied out before the reload. The reload swaps in new table objects
        // under the same keys, and this copy is what lets finally restore the originals.
        var loaded = tables.ToList();
        bool was = CFG.DebugMode;
        CFG.DebugMode = true;
        // Launcher.Init's debug branch; the program's own ResManager has loaded its tables already, so a fresh one.
        var go = new GameObject("ResManager (debug)");
        try
        {
            // The fresh component's load runs with DebugMode set, which is the path under test.
            go.AddComponent<ResManager>().InitResData();
            // PreLoadRes is asserted on after this call, so the Title preload runs first.
            PreloadManager.Inst.StartPreload("Title");
            // NotSame proves each table was reloaded into a new object, not left as the startup
            // copy.
            Assert.NotSame(guide, DataListManager.inst.GetDataList("Guide"));
            Assert.NotSame(announcement, DataListManager.inst.GetDataList("Announcement"));
            Assert.NotSame(preload, DataListManager.inst.GetDataList("PreLoadRes"));
            Assert.Equal("Tap your quest to go on with it.", DataListManager.inst.GetData("Guide", 101).GetString("Text"));
            Assert.Equal("Title", DataListManager.inst.GetData("PreLoadRes", "UI/Panel/Panel_Login").GetString("scene"));
            // The debug read of Announcement yields the same row count as the startup load.
            Assert.Equal(announcement.Count, DataListManager.inst.GetDataList("Announcement").Count);
        }
        finally
        {
            // DebugMode, the extra GameObject and the table dictionary are restored even when an
            // assertion above fails.
            CFG.DebugMode = was;
            Object.Destroy(go);
            // The tables stay as the program's start loaded them.
            lock (tables) { tables.Clear(); foreach (var t in loaded) tables.Add(t.Key, t.Value); }
        }
    }

    [Fact]
    public void A_server_announcement_and_broadcast_show_below_the_screen_and_in_the_system_chat()
    {
        Client.InZone();
        // One announcement is expected in two places, the chat widget and the below-screen notice
        // label.
        NoticeArea.Announce(1001, "The arena opens in five minutes.");
        Client.Until(() => Client.Screen("Widget_Chat").Contains("The arena opens in five minutes."), 10, "the announcement in the chat");
        // The label is a FrontCustomLabel, which the blank's screen text does not show.
        var below = Client.WaitFor("Panel_NoticeBelow(Clone)/Widget/Label_Content").GetComponent<FrontCustomLabel>();
        Client.Until(() => below.text == "The arena opens in five minutes.", 10, "the announcement below");

        NoticeArea.Broadcast(NoticeArea.Line(1001, "Double gold today."), NoticeArea.Line(25, "Tester", "Hero", "Dawn"));
        // Both broadcast lines land in the System chat list as text messages. The later line is
        // awaited first, then the earlier one is asserted.
        Client.Until(() => ChatManager.Inst.Dic[DEF_CHAT.Type.System].MsgList.OfType<YunvaIM.TextMsgData>().Any(m => m.text == "Tester Hero founded the family Dawn!"), 10, "the broadcast");
        Assert.Contains(ChatManager.Inst.Dic[DEF_CHAT.Type.System].MsgList.OfType<YunvaIM.TextMsgData>(), m => m.text == "Double gold today.");
        Client.Until(() => Client.Screen("Panel_NoticeAbove(Clone)/Widget/Label_Message").Contains("Tester Hero founded the family Dawn!"), 10, "the marquee");
        // Both notice panels must close on their own within 40 seconds once their messages have
        // run.
        Client.Until(() => Player.ScreenText.Find("Panel_NoticeBelow(Clone)") == null && Player.ScreenText.Find("Panel_NoticeAbove(Clone)") == null, 40, "the notices gone");
    }

    [Fact]
    public void Another_players_speaker_line_goes_to_the_notice_chat_but_the_echo_of_ones_own_does_not()
    {
        Client.InZone();
        // A speaker line's values: camp, uid, name, level, head icon, text.
        NoticeArea.Announce(0, "%M01", PLAYER.CurrentActorInfo.uid.ToString(), "Tester", "1", "hud_face_1", "my own shout");
        NoticeArea.Announce(0, "%M02", "999999", "Loud", "30", "hud_face_2", "hear me all");
        var notice = ChatManager.Inst.Dic[DEF_CHAT.Type.Notice].MsgList;
        var line = Client.Until(() => notice.OfType<YunvaIM.TextMsgData>().FirstOrDefault(m => m.text == "hear me all"), 10, "the other's line");
        Assert.Equal("Loud", line.playerInfo.NickName);
        // The camp value "%M02" shows up on the sender's info as "camp2".
        Assert.Equal("camp2", line.playerInfo.Camp);
        // The line carrying the player's own uid is kept out of the Notice chat list.
        Assert.DoesNotContain(notice.OfType<YunvaIM.TextMsgData>(), m => m.text == "my own shout");
        var below = Client.WaitFor("Panel_NoticeBelow(Clone)/Widget/Label_Content").GetComponent<FrontCustomLabel>();
        // The own line is still shown as a banner, in the form of a bracketed blank, then the
        // name, a colon and the text.
        Client.Until(() => below.text == "[       ] Tester: my own shout", 10, "the own banner");
        Client.Until(() => Player.ScreenText.Find("Panel_NoticeBelow(Clone)") == null, 20, "the banners gone");
    }

    [Fact]
    public void The_seven_day_badge_shows_while_a_gift_waits_and_goes_once_all_are_claimed()
    {
        StartTests.NewCharacterAt(1, "Badger");   // a character of its own: the gifts pay diamonds
        const string Welfare = "Panel_Welfare(Clone)";
        try
        {
            // The claim loop below needs the seven-day list filled before it can read any state.
            Client.Until(() => PLAYER.reward7DaysList.Count > 0, 30, "the welfare snapshot");
            Client.Click("Widget_Function/Sprite_welfare");
            Client.Click(Welfare + "/Tabs/Sprite_Tab1");
            var badge = Client.WaitFor(Welfare + "/Tabs/Sprite_Tab1").transform.Find("event").GetComponent<UISprite>();
            // The expected badge state is worked out before any claim: a gift is waiting only
            // while the feature is on and some day has State 1.
            bool waiting = PLAYER.SevenDayIsEnable && PLAYER.reward7DaysList.Any(d => d.State == 1);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Welfare7Day].Changed = true; // as a welfare update marks it: a panel made anew shows its blank's badge till then
            Client.Until(() => (badge.enabled && badge.gameObject.activeInHierarchy) == waiting, 10, "the badge " + waiting);
            // Each pass claims the day at ReceiveDaySeven by its grid row, then waits for that
            // counter to rise by one. The loop ends when no day is left at State 1.
            while (PLAYER.reward7DaysList.Any(d => d.State == 1))
            {
                int day = PLAYER.ReceiveDaySeven;
                Assert.True(UICamera.Click(Client.WaitFor(Welfare + "/ScrollView/Grid").transform.GetChild(day).Find("Sprite_GetBtn").gameObject));
                Client.Until(() => PLAYER.ReceiveDaySeven == day + 1, 10, "day " + day + " claimed");
            }
            Client.Until(() => !badge.enabled || !badge.gameObject.activeInHierarchy, 10, "the badge gone");
        }
        finally
        {
            // The panel is closed and the test character deleted even on failure, so the next test
            // starts back on the usual character.
            Client.Click(Welfare + "/Sprite_Close");
            Client.Frames(10);
            StartTests.DeleteAndBackToTester("Badger");
        }
    }

    [Fact]
    public void A_setting_is_saved_on_entering_the_world_and_read_back_at_the_next_start()
    {
        Client.InZone();
        Client.Click("Widget_Action/Sprite_System");
        Client.Frames(10);
        var sound = Client.WaitFor("Panel_Option(Clone)/_Group_Sound/CheckBox_Sound").GetComponent<UIToggle>();
        // The starting value is kept so the read-back can be checked against its opposite.
        bool before = CFG.isEnableSound;
        try
        {
            Client.Click("Panel_Option(Clone)/_Group_Sound/CheckBox_Sound");
            Assert.Equal(!before, CFG.isEnableSound);

            // The options' "change character", then enter again.
            Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_ReplaceChar");
            Client.Click("Panel_QuitToBarrack(Clone)/Button_Quit");
            Client.Until(() => Application.loadedLevelName == "SelectCharacter", 90, "the barrack");
            Client.Click("Panel_Barracks(Clone)/Button_Enter");
            Client.Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null && PLAYER.CurrentActorInfo.uid == PLAYER.current_character_uid, 120, "the zone");
            Client.Frames(10);
            // The preference is expected as 0 or 1 for the flipped value. For example, sound on
            // before gives 0 after the toggle, and an absent key would read as 1.
            Assert.Equal(before ? 0 : 1, PlayerPrefs.GetInt("isEnableSound", 1));

            // Memory is reset to the old value first, so the flipped value seen after LoadConfig
            // can only have come from the saved preferences.
            CFG.isEnableSound = before;
            CFG_SAVE.LoadConfig();
            Assert.Equal(!before, CFG.isEnableSound);
        }
        finally
        {
            // Sound is left on and saved, whatever the test started with.
            CFG.isEnableSound = true;
            CFG_SAVE.SaveConfig();
            UI.GetPanel<Panel_Option>().OnClose();
            Client.Frames(10);
        }
    }

    // Every text key that src/ passes as a literal (to TEXT.LABEL/MESSAGE, or to the boxes that look it up) has its row.
    [Fact]
    public void Every_literal_text_key_of_the_code_has_its_row()
    {
        // From the build output folder it climbs parent folders until the one holding Game.slnx,
        // taken as the repository root.
        string repo = System.AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "Game.slnx"))) repo = Path.GetDirectoryName(repo);
        // Each table becomes a set of both Name and ID attributes, so a key may be given either
        // way.
        var rows = new[] { "Label", "Message" }.ToDictionary(t => t, t => XElement.Load(Path.Combine(repo, "Resources/XML/Client", t + ".xml"))
            .Elements("row").SelectMany(r => new[] { (string)r.Attribute("Name"), (string)r.Attribute("ID") }).ToHashSet());
        // Group 1 is the call name. The key k may be a quoted string or digits, optionally after a
        // condition ending in "?". After a ":" a second quoted key is also taken, so
        // TEXT.MESSAGE(ok ? "Won" : "Lost") gives both Won and Lost.
        var call = new Regex(@"(TEXT\.LABEL|TEXT\.MESSAGE|UI\.(?:Wait|MessageBox\w*|MessageLine\w*)(?:<\w+>)?)\((?:[^;"",]*\?)?\s*(?:""(?<k>[^""]+)""|(?<k>\d+))\s*(?:[),]|:\s*(?:""(?<k>[^""]+)""\s*\))?)");
        // TEXT.LABEL keys are looked up in Label. Every other matched call is looked up in
        // Message.
        var missing = from file in Directory.GetFiles(Path.Combine(repo, "src"), "*.cs", SearchOption.AllDirectories)
                      from Match m in call.Matches(File.ReadAllText(file))
                      from Capture k in m.Groups["k"].Captures
                      where !rows[m.Groups[1].Value == "TEXT.LABEL" ? "Label" : "Message"].Contains(k.Value)
                      select m.Groups[1].Value + " " + k.Value + " in " + Path.GetFileName(file);
        // On failure each missing key is listed with its call name and file name.
        Assert.Empty(missing);
    }

    // A marquee holds at its start before it scrolls; the next one does the same, not scrolled off by the first's steps.
    [Fact]
    public void A_second_marquee_holds_at_its_start_as_the_first_did()
    {
        Client.InZone();
        // Two line-25 broadcasts in one call queue two marquees.
        NoticeArea.Broadcast(NoticeArea.Line(25, "Marquee", "One", "Elm"), NoticeArea.Line(25, "Marquee", "Two", "Oak"));
        Client.Until(() => Client.Screen("Panel_NoticeAbove(Clone)/Widget/Label_Message").Contains("Marquee Two founded the family Oak!"), 60, "the second marquee");
        var above = UI.GetPanel<Panel_NoticeAbove>();
        // 150 frames pass while the second marquee must stay in place, without taking on the
        // first's scroll position.
        Client.Frames(150);
        Assert.Contains("Marquee Two founded the family Oak!", Client.Screen("Panel_NoticeAbove(Clone)/Widget/Label_Message"));
        // The Widget's x must still equal the panel's start position, showing it has not begun to
        // scroll.
        Assert.Equal(above.WidgetStartPos.x, above.transform.Find("Widget").localPosition.x);
        // The panel closes within 60 seconds once both marquees have finished.
        Client.Until(() => Player.ScreenText.Find("Panel_NoticeAbove(Clone)") == null, 60, "the marquees gone");
    }
}
