using System.Linq;
using Message.Server.Barrack.Protocol.Client;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void A_new_user_goes_from_the_first_scene_through_login_and_creation_into_the_zone()
    {
        Client.InZone();

        var account = Client.Server.Accounts["tester"];
        Assert.Equal("Tester", account.Characters.First().charName);
        Assert.Equal("Zone", Application.loadedLevelName);
        Assert.Contains(account.Characters, c => c.uid == PLAYER.current_character_uid);
    }

    [Fact]
    public void Back_at_the_barrack_the_player_selects_another_character_and_enters_the_world_with_it()
    {
        Client.InZone();
        var second = CreateCharacter("Second");
        var first = Characters().First(c => c.charName == "Tester");

        BackToBarrack();
        Assert.Contains("Char_Second", Client.Screen("Panel_Barracks(Clone)/Grid"));
        Client.Click("Panel_Barracks(Clone)/Grid/Char_Tester/Sprite_UnSelect");
        Assert.Contains("label \"Tester\"", Client.Screen("Panel_Barracks(Clone)/Label_Name"));
        EnterSelected();

        Assert.Equal(first.uid, PLAYER.current_character_uid);
        Assert.Equal("Tester", PLAYER.CurrentActorInfo.name);
        Assert.NotEqual(second.uid, PLAYER.current_character_uid);
    }

    [Fact]
    public void A_taken_name_is_refused_and_a_character_is_deleted_after_yes()
    {
        Client.InZone();
        BackToBarrack();
        Client.Click("Panel_Barracks(Clone)/Grid/Char_Add/Sprite_Add");
        Client.Type("Barracks/inputName", "Tester");
        Client.Click("Barracks/BtnCreate");
        Assert.Contains("That name is taken.", Client.Screen("Panel_MessageBox(Clone)"));
        Assert.Single(Characters(), c => c.charName == "Tester");
        Client.WaitFor("Panel_MessageBox(Clone)/Button_Close").transform.parent.GetComponent<Panel_MessageBox>().SetVisible(false);
        Client.Frames(10);

        Client.Type("Barracks/inputName", "Spare");
        Client.Click("Barracks/BtnCreate");
        InZone();
        int spare = Characters().Single(c => c.charName == "Spare").uid;
        Assert.Equal(spare, PLAYER.current_character_uid);

        BackToBarrack();
        Client.Click("Panel_Barracks(Clone)/Button_Delete");
        Assert.Contains("Delete this character?", Client.Screen("Panel_MessageBox(Clone)"));
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => !Client.Screen("Panel_Barracks(Clone)/Grid").Contains("Char_Spare"), 30, "the deleted slot gone");
        Assert.DoesNotContain(Characters(), c => c.uid == spare);
        Assert.Equal(0, CFG.last_play_character_uid);
        EnterSelected();
    }

    [Fact]
    public void Sound_and_effect_settings_changed_on_the_options_screen_take_effect_and_show_on_reopening()
    {
        Client.InZone();
        var panel = OpenOptions();
        // The prefab's toggles call the screen's handlers on change.
        Toggle("_Group_Sound/CheckBox_Sound").onChange.Add(new EventDelegate(panel, "OnToggle_Sound_EnableSound"));
        Toggle("_Group_Graphic/CheckBox_MaskEff").onChange.Add(new EventDelegate(panel, "OnToggle_MackEff"));

        Client.Click("Panel_Option(Clone)/_Group_Sound/CheckBox_Sound");
        Client.Click("Panel_Option(Clone)/_Group_Graphic/CheckBox_MaskEff");
        Assert.False(CFG.isEnableSound);
        Assert.True(CFG.isEnableMaskEff);
        Assert.True(PLAYER.eff_mask);

        panel.OnClose();
        OpenOptions();
        string screen = Client.Screen("Panel_Option(Clone)");
        Assert.Contains("CheckBox_Sound: toggle off", screen);
        Assert.Contains("CheckBox_MaskEff: toggle on", screen);

        Client.Click("Panel_Option(Clone)/_Group_Sound/CheckBox_Sound");
        Client.Click("Panel_Option(Clone)/_Group_Graphic/CheckBox_MaskEff");
        Assert.True(CFG.isEnableSound);
        Assert.False(PLAYER.eff_mask);
        panel.OnClose();
        Client.Frames(10);
    }

    [Fact]
    public void The_notice_board_opened_from_the_options_shows_the_shown_announcements_of_the_table()
    {
        Client.InZone();
        OpenOptions().OnBulletin();
        string board = Client.Screen("Panel_Announcement(Clone)");
        Assert.Contains("Welcome to the game.", board);
        Assert.Contains("Maintenance", board);
        Assert.DoesNotContain("Hidden", board);
        Client.Click("Panel_Announcement(Clone)/Sprite_Ok");
        Client.Frames(10);
        Assert.Null(Player.ScreenText.Find("Panel_Announcement(Clone)"));
        UI.GetPanel<Panel_Option>().OnClose();
        Client.Frames(10);
    }

    [Fact]
    public void The_tutorial_guide_shows_each_step_and_ends_when_the_player_has_done_them()
    {
        Client.InZone();
        var guide = Client.WaitFor("GuideManager").GetComponent<GuideManager>();
        Client.Frames(45);
        // A guide starts on entering the zone; when none is left from then, as a function unlocks.
        // Tests before may have ended every guide with the taps that end its steps (the auto-hunt toggle, the sheet's tabs): they start again.
        if (guide.CurGuideInfo == null) { PLAYER.GuideId = 0; guide.CheckGuideTrigger(true); }
        GuideInfo info = Client.Until(() => guide.CurGuideInfo, 10, "a guide");
        foreach (GuideStep step in info.Steps)
        {
            Assert.Contains(step.Text, Client.Screen("Panel_Guide(Clone)/Label_Text"));
            // What a tap on the step's target calls.
            var done = (GuideCallBackWrapper)typeof(GuideManager).Assembly.GetType(step.Target).GetField("GuideDoneList").GetValue(null);
            done.Done();
            Client.Frames(3);
        }
        Assert.Null(guide.CurGuideInfo);
        Assert.Equal(info.ID, PLAYER.GuideId / 10);
        Assert.Equal(1, PLAYER.GuideId % 2);
        Assert.Null(Player.ScreenText.Find("Panel_Guide(Clone)"));
    }

    [Fact]
    public void A_dropped_zone_connection_comes_back_by_itself_to_the_same_characters_state_without_an_offline_reward()
    {
        Client.InZone();
        Client.Until(() => PLAYER.inven.Count > 0, 30, "the bag");
        int uid = PLAYER.current_character_uid;
        var bag = UI.GetPanel<Panel_PackageNew>();
        bag.SetVisible(true);
        Client.Frames(3);
        var sword = PLAYER.inven.Values.First(c => c.type_id == 1001);
        bag.PlayEquipAnim(sword);
        Client.Until(() => sword.IsEquipped, 10, "the sword worn");
        try
        {
            // An offer left from a test's re-entry before is put away first.
            UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
            // The zone connection drops (NET.Reconnect closes the socket, as a lost network does); the client logs in again.
            NET.Reconnect();
            var protocol = (Protocol)typeof(NET).GetField("m_protocol", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Client.Until(() => protocol.OnReconnect != null, 10, "the reconnect begun");
            Assert.True(Object.FindObjectsOfType(typeof(Panel_Wait)).Cast<Panel_Wait>().Any(p => p.IsVisible()));
            Client.Until(() => protocol.OnReconnect == null, 30, "the offline login answered");
            Client.Frames(10);
            Assert.False(Object.FindObjectsOfType(typeof(Panel_Wait)).Cast<Panel_Wait>().Any(p => p.IsVisible()));
            Assert.Equal(uid, PLAYER.CurrentActorInfo.uid);
            Assert.False(UI.IsPanelVisible<Panel_OfflineExp>());
            // The server still knows the sword is worn: taking it off is agreed.
            sword.Unequip();
            Client.Until(() => !sword.IsEquipped, 10, "the sword taken off");
        }
        finally
        {
            Client.Frames(3);
            while (UI.IsPanelVisible<Panel_EquipFast>()) Client.Click("Panel_EquipFast(Clone)/Sprite_Close");
            bag.OnButtonClose();
            Client.Frames(3);
        }
    }

    [Fact]
    public void The_character_entering_the_world_from_another_device_sends_this_client_back_to_the_login()
    {
        Client.InZone();
        int uid = PLAYER.current_character_uid, token;
        lock (Client.Server) Client.Server.Tokens[token = Client.Server.NextToken++] = Client.Server.Accounts["tester"];
        using (var other = new System.Net.Sockets.TcpClient("127.0.0.1", Client.Server.ZonePort))
        {
            byte[] f = GameServer.Wire.Frame(new Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_WORLD { character_uid = uid, CAPTCHA = token });
            other.GetStream().Write(f, 0, f.Length);
            Assert.Contains("from another device", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        }
        // The blank box's close button is not wired; it would call OnButtonClose.
        Client.WaitFor("Panel_MessageBox(Clone)/Button_Close").transform.parent.GetComponent<Panel_MessageBox>().OnButtonClose();
        Client.Until(() => Application.loadedLevelName == "Login", 60, "the login");
        Client.Type("Input_Id", "tester");
        Client.Type("Input_Password", "secret1");
        Client.Click("Button_Login");
        Client.Click("Panel_Barracks(Clone)/Button_Enter");
        try
        {
            InZone();
            Assert.Equal(uid, PLAYER.CurrentActorInfo.uid);
            // Away since the other device came in: the offline reward is offered.
            Client.Until(() => UI.IsPanelVisible<Panel_OfflineExp>(), 30, "the offline reward");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
            Client.Frames(10);
        }
    }

    // The welfare packs go with the character left at the barrack: the next one entered has those of its own
    // world entry, not a card that the first bought (the permanent card, VIP panel, paid by the test).
    [Fact]
    public void The_character_entered_after_the_barrack_has_its_own_welfare_packs_not_the_last_ones()
    {
        Client.InZone();
        CreateCharacter("Second");
        string me = PLAYER.CurrentActorInfo.name, other = me == "Second" ? "Tester" : "Second";
        try
        {
            if (Permanent().stateList[2] == 0)
            {
                int orders = PlatformSDK.PlatformSdk.Orders.Count;
                Client.Click("Widget_Function/Sprite_VIP");
                var card = Client.WaitFor("Panel_VIP(Clone)/Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>().First(i => i.Info.Type == 5010);
                Assert.True(UICamera.Click(card.transform.Find("bg").gameObject));
                Client.Until(() => PlatformSDK.PlatformSdk.Orders.Count > orders, 10, "the order");
                PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
                Client.Until(() => Permanent().stateList[2] == 1, 10, "the card held");
                Client.Click("Panel_VIP(Clone)/Sprite_Close");
            }
            BackToBarrack();
            Client.Click("Panel_Barracks(Clone)/Grid/Char_" + other + "/Sprite_UnSelect");
            EnterSelected();
            Client.Until(() => GiftPackManager.IsInited, 10, "the packs");
            Assert.Equal(0, Permanent().stateList[2]);
        }
        finally
        {
            BackToBarrack();
            Client.Click("Panel_Barracks(Clone)/Grid/Char_" + me + "/Sprite_UnSelect");
            EnterSelected();
        }
    }

    static GiftPack7 Permanent() { return (GiftPack7)GiftPackManager.GetGiftByName("Permanent"); }

    // The menu's option button (Widget_Menu "Sprite_Option").
    static Panel_Option OpenOptions()
    {
        var panel = UI.SetVisiblePanel<Panel_Option>(true, false);
        Client.Frames(10);
        return panel;
    }

    static UIToggle Toggle(string path) { return Client.WaitFor("Panel_Option(Clone)/" + path).GetComponent<UIToggle>(); }

    static System.Collections.Generic.List<PKS_BC_CHARACTER_INFO> Characters() { return Client.Server.Accounts["tester"].Characters; }

    // The character sheet's "change character": Panel_QuitToBarrack's quit button.
    static void BackToBarrack()
    {
        UI.SetVisiblePanel<Panel_QuitToBarrack>(true);
        Client.Frames(2);
        UI.GetPanel<Panel_QuitToBarrack>().OnButton_Quit();
        Client.Until(() => Application.loadedLevelName == "SelectCharacter", 90, "the barrack");
        Client.WaitFor("Panel_Barracks(Clone)/Button_Enter");
    }

    static void EnterSelected()
    {
        Client.Click("Panel_Barracks(Clone)/Button_Enter");
        InZone();
    }

    static void InZone()
    {
        Client.Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null && PLAYER.CurrentActorInfo.uid == PLAYER.current_character_uid, 120, "the zone");
        Client.Frames(10);
    }

    static PKS_BC_CHARACTER_INFO CreateCharacter(string name)
    {
        var have = Characters().Find(c => c.charName == name);
        if (have != null) return have;
        BackToBarrack();
        Client.Click("Panel_Barracks(Clone)/Grid/Char_Add/Sprite_Add");
        Client.Type("Barracks/inputName", name);
        Client.Click("Barracks/BtnCreate");
        InZone();
        return Characters().Single(c => c.charName == name);
    }
}
