/*
 * End-to-end tests that drive one shared game client against a test server whose accounts, tokens,
 * looks, queue and settings the tests read and change directly through Client.Server. The client
 * is driven by clicking UI object paths, typing into inputs and stepping frames. Each test starts
 * from Client.InZone(), and the next test begins wherever this one ends. So every test must leave
 * the client in the zone, usually as Tester, which is why the cleanup sits in finally blocks. The
 * helpers chain: OpenOptions feeds SignOut and BackToBarrack, BackToBarrack ends in QuitToBarrack,
 * and EnterSelected ends in InZone, the wait where every flow rejoins.
 */
using System.Linq;
using Message.Server.Barrack.Protocol.Client;
using UnityEngine;
using UnityEngine.Internal;
using Xunit;

public class StartTests
{
    [Fact]
    public void A_new_user_goes_from_the_first_scene_through_login_and_creation_into_the_zone()
    {
        Client.InZone();
        // The update box named its buttons (a yes/no box); Yes downloaded, and the login followed.
        Assert.Matches("Button_Yes: label \"Yes\"\\s+Button_No: label \"No\"", Client.UpdateBox);

        var account = Client.Server.Accounts["tester"];
        Assert.Equal("Tester", account.Characters.First().charName);
        Assert.Equal("Zone", Application.loadedLevelName);
        // The character in play must be one the server holds for the account.
        Assert.Contains(account.Characters, c => c.uid == PLAYER.current_character_uid);
    }

    [Fact]
    public void Back_at_the_barrack_the_player_selects_another_character_and_enters_the_world_with_it()
    {
        Client.InZone();
        // CreateCharacter reuses an existing "Second", so a repeated run does not create a
        // duplicate; when it does create one, it ends in the zone playing it.
        var second = CreateCharacter("Second");
        var first = Characters().First(c => c.charName == "Tester");

        // The function bar's option button this time; the helper goes through the options screen.
        Client.Click("Widget_Function/Sprite_Option");
        QuitToBarrack();
        Assert.Contains("Char_Second", Client.Screen("Panel_Barracks(Clone)/Grid"));
        // A click on the unselected sprite of Tester's slot selects it, and the name label then
        // shows Tester.
        Client.Click("Panel_Barracks(Clone)/Grid/Char_Tester/Sprite_UnSelect");
        Assert.Contains("label \"Tester\"", Client.Screen("Panel_Barracks(Clone)/Label_Name"));
        EnterSelected();

        // Entering plays the slot just selected, not the newer Second.
        Assert.Equal(first.uid, PLAYER.current_character_uid);
        Assert.Equal("Tester", PLAYER.CurrentActorInfo.name);
        Assert.NotEqual(second.uid, PLAYER.current_character_uid);
    }

    [Fact]
    public void A_taken_name_is_refused_one_with_hair_colour_3_and_eye_2_is_made_with_them_and_deleted_after_yes()
    {
        Client.InZone();
        BackToBarrack();
        Client.Click("Panel_Barracks(Clone)/Grid/Char_Add/Sprite_Add");
        // Tester already exists, so the create is refused and the server's list still holds
        // exactly one Tester.
        Client.Type("Barracks/inputName", "Tester");
        Client.Click("Barracks/BtnCreate");
        Assert.Contains("That name is taken.", Client.Screen("Panel_MessageBox(Clone)"));
        Assert.Single(Characters(), c => c.charName == "Tester");
        Client.Click("Panel_MessageBox(Clone)/Button_Close");
        // Ten frames give the closed box time to leave the screen text.
        Client.Frames(10);
        Assert.Null(Player.ScreenText.Find("Panel_MessageBox(Clone)"));

        Client.Type("Barracks/inputName", "Spare");
        Client.Click("Barracks/selecthaircolor_3");
        Client.Click("Barracks/selecteye_2");
        Client.Click("Barracks/BtnCreate");
        // A created character enters the zone at once, so no barrack Enter click is needed here.
        InZone();
        int spare = Characters().Single(c => c.charName == "Spare").uid;
        Assert.Equal(spare, PLAYER.current_character_uid);
        // The server keeps the creation choices by uid: the clicks on selecthaircolor_3 and
        // selecteye_2 must arrive as hairColor 3 and dummyEye 2.
        Assert.Equal(3, Client.Server.Looks[spare].hairColor);
        Assert.Equal(2, Client.Server.Looks[spare].dummyEye);

        BackToBarrack();
        // Delete acts on the selected slot, which here is Spare, the character just left, as the
        // checks below confirm.
        Client.Click("Panel_Barracks(Clone)/Button_Delete");
        Assert.Matches("(?s)Delete this character\\?.*\"Yes\".*\"No\"", Client.Screen("Panel_MessageBox(Clone)"));
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => !Client.Screen("Panel_Barracks(Clone)/Grid").Contains("Char_Spare"), 30, "the deleted slot gone");
        Assert.DoesNotContain(Characters(), c => c.uid == spare);
        // Deleting the last character played resets the remembered uid to 0.
        Assert.Equal(0, CFG.last_play_character_uid);
        // Enters whatever slot the barrack selects after the deletion, so the test ends in the
        // zone.
        EnterSelected();
    }

    [Fact]
    public void The_second_server_of_the_list_is_chosen_and_logged_into()
    {
        Client.InZone();
        BackToBarrack();
        // Escape at the barrack leads back to the login screen.
        Player.Program.Run("key Escape"); // back to the login
        Client.Click("Panel_Login(Clone)/Server");
        Client.Click("Panel_ServerList(Clone)/ScrollView/Grid/ListItem_ServerGroup(Clone)#2/Sprite_Bg"); // the recent group comes first
        Client.Click("Panel_ServerList(Clone)/Detail/ScrollView/Grid/ListItem_ServerItem(Clone)#2/Sprite_Bg");
        // The login panel's server title must show the pick before the login is sent.
        Assert.Contains("title: label \"Local 2\"", Client.Screen("Panel_Login(Clone)/Server"));
        Client.Type("Input_Id", "tester");
        Client.Type("Input_Password", "secret1");
        Client.Click("Button_Login");
        EnterSelected();
        // The server id 2 confirms that the login went to the second item of the list.
        Assert.Equal(2, PLAYER.GameServerID);
    }

    [Fact]
    public void Sound_and_display_settings_changed_on_the_options_screen_take_effect_and_show_on_reopening()
    {
        Client.InZone();
        OpenOptions();
        // The paths are relative to Panel_Option, and their order matches the values in Settings()
        // index for index.
        string[] boxes = { "_Group_Sound/CheckBox_Sound", "_Group_Sound/CheckBox_BGM", "_Group_Graphic/CheckBox_MaskEff", "_Group_Graphic/CheckBox_MaskPC", "_Group_Graphic/CheckBox_DisPlayTeam" };
        // Rereads CFG on each call, so every comparison sees the live values.
        bool[] Settings() => new[] { CFG.isEnableSound, CFG.isEnableBGM, CFG.isEnableMaskEff, CFG.isEnableMaskPC, CFG.isEnableDisPlayTeam };
        var before = Settings();
        foreach (string box in boxes) Client.Click("Panel_Option(Clone)/" + box);
        // Each click flips its own setting exactly once.
        Assert.Equal(before.Select(b => !b), Settings());
        // The effect mask in play follows the MaskEff setting as soon as it changes.
        Assert.Equal(CFG.isEnableMaskEff, PLAYER.eff_mask);

        Client.Click("Panel_Option(Clone)/Button_Close");
        // Waits for the panel to hide, so the reopened panel shows its state afresh.
        Client.Until(() => !UI.IsPanelVisible<Panel_Option>(), 5, "the options closed");
        OpenOptions();
        string screen = Client.Screen("Panel_Option(Clone)");
        // For example, "_Group_Sound/CheckBox_Sound" splits to "CheckBox_Sound"; if sound was off
        // before, the reopened screen must read "CheckBox_Sound: toggle on".
        for (int i = 0; i < boxes.Length; i++) Assert.Contains(boxes[i].Split('/')[1] + ": toggle " + (before[i] ? "off" : "on"), screen);

        // A second round of clicks restores every setting, so later tests on the shared client
        // start from the same values.
        foreach (string box in boxes) Client.Click("Panel_Option(Clone)/" + box);
        Assert.Equal(before, Settings());
        Client.Click("Panel_Option(Clone)/Button_Close");
        Client.Frames(10);
        Assert.False(UI.IsPanelVisible<Panel_Option>());
    }

    [Fact]
    public void The_notice_board_opened_from_the_options_shows_the_shown_announcements_of_the_table()
    {
        Client.InZone();
        OpenOptions();
        Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_Bulletin");
        string board = Client.Screen("Panel_Announcement(Clone)");
        // Only announcements marked as shown appear, so the entry titled Hidden must not.
        Assert.Contains("Welcome to the game.", board);
        Assert.Contains("Maintenance", board);
        Assert.DoesNotContain("Hidden", board);
        Client.Click("Panel_Announcement(Clone)/Sprite_Ok");
        Client.Frames(10);
        Assert.Null(Player.ScreenText.Find("Panel_Announcement(Clone)"));
        Client.Click("Panel_Option(Clone)/Button_Close");
        Client.Frames(10);
    }

    [Fact]
    public void The_tutorial_guide_shows_each_step_and_ends_when_the_player_has_done_them()
    {
        Client.InZone();
        var guide = Client.WaitFor("GuideManager").GetComponent<GuideManager>();
        // Forty-five frames give a guide time to start after the zone entry.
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
            // Three frames let the guide move on to its next step.
            Client.Frames(3);
        }
        Assert.Null(guide.CurGuideInfo);
        // A finished guide is stored as its id times 10 plus an odd flag: guide 3 done gives 31,
        // and 31 / 10 = 3 while 31 % 2 = 1.
        Assert.Equal(info.ID, PLAYER.GuideId / 10);
        Assert.Equal(1, PLAYER.GuideId % 2);
        Assert.Null(Player.ScreenText.Find("Panel_Guide(Clone)"));

        // The next entry, as after a new start (which holds no progress of its own): the done guide is not shown again.
        BackToBarrack();
        PLAYER.GuideId = 0;
        EnterSelected();
        Client.Frames(45);
        // The progress must come back from the server. With guide 3 this passes at 31, or at any
        // value of 40 or more, which means a later guide.
        Assert.True(PLAYER.GuideId / 10 > info.ID || PLAYER.GuideId == info.ID * 10 + 1, "guide " + PLAYER.GuideId);
        Assert.NotEqual(info.ID, guide.CurGuideInfo?.ID);
    }

    [Fact]
    public void A_dropped_zone_connection_comes_back_by_itself_to_the_same_characters_state_without_an_offline_reward()
    {
        Client.InZone();
        // The bag arrives from the server after the zone entry, so the test waits for it.
        Client.Until(() => PLAYER.inven.Count > 0, 30, "the bag");
        int uid = PLAYER.current_character_uid;
        Client.Click("Widget_Action/Sprite_Inventory");
        var bag = UI.GetPanel<Panel_PackageNew>();
        // The first bag item with type_id 1001 is the one equipped and later taken off.
        var sword = PLAYER.inven.Values.First(c => c.type_id == 1001);
        // Equips the item through the bag panel; the wait below confirms the equip took effect.
        bag.PlayEquipAnim(sword);
        Client.Until(() => sword.IsEquipped, 10, "the sword worn");
        try
        {
            // An offer left from a test's re-entry before is put away first.
            UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
            // The zone connection drops (NET.Reconnect closes the socket, as a lost network does); the client logs in again.
            NET.Reconnect();
            // Reads NET's private static protocol object. Its OnReconnect is set while the
            // reconnect is under way and cleared once the offline login is answered, as the two
            // waits below rely on.
            var protocol = (Protocol)typeof(NET).GetField("m_protocol", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Client.Until(() => protocol.OnReconnect != null, 10, "the reconnect begun");
            // The wait panel must be up while the reconnect runs, and gone after it.
            Assert.True(Object.FindObjectsOfType(typeof(Panel_Wait)).Cast<Panel_Wait>().Any(p => p.IsVisible()));
            Client.Until(() => protocol.OnReconnect == null, 30, "the offline login answered");
            Client.Frames(10);
            Assert.False(Object.FindObjectsOfType(typeof(Panel_Wait)).Cast<Panel_Wait>().Any(p => p.IsVisible()));
            Assert.Equal(uid, PLAYER.CurrentActorInfo.uid);
            // A reconnect must not offer the offline reward that a fresh login after an absence
            // does.
            Assert.False(UI.IsPanelVisible<Panel_OfflineExp>());
            // The server still knows the sword is worn: taking it off (its cell on the sheet beside the bag) is agreed.
            var cell = Client.Until(() => Client.WaitFor("Panel_CharacterInfo(Clone)/Equip/Grid").GetComponentsInChildren<ListItem_ItemNew>().FirstOrDefault(c => c.CardInfo == sword), 10, "the sword's cell");
            // UICamera.Click returns true only when the click reached the cell.
            Assert.True(UICamera.Click(cell.gameObject));
            Client.Click("Panel_EquipDetail(Clone)/Sprite_TakeOff");
            Client.Until(() => !sword.IsEquipped, 10, "the sword taken off");
        }
        finally
        {
            // Closes any quick-equip popups, however many the equip changes opened, and the bag.
            // The next test then starts with the HUD free, even if this one failed.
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
        // Under the server's lock, this mints a login token for the tester account; the
        // post-increment gives token the old NextToken.
        lock (Client.Server) Client.Server.Tokens[token = Client.Server.NextToken++] = Client.Server.Accounts["tester"];
        // A second socket to the zone port plays the other device.
        using (var other = new System.Net.Sockets.TcpClient("127.0.0.1", Client.Server.ZonePort))
        {
            // Asks to enter the world with the same character, using the minted token as CAPTCHA.
            byte[] f = GameServer.Wire.Frame(new Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_WORLD { character_uid = uid, CAPTCHA = token });
            other.GetStream().Write(f, 0, f.Length);
            Assert.Contains("from another device", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
            // The other device has the recharge state once, after its world entry (its packs are made before any currency reaches them).
            var got = new System.Collections.Generic.List<string>();
            // Ten seconds per read, so a silent server cannot stall the loop forever.
            other.ReceiveTimeout = 10000;
            // Reads frames until PKS_ZC_ENTER_ZONE arrives or ReadFrame fails. An id can map to
            // several types, so the PKS_ZC_ name is preferred and the first type is the fallback.
            while (got.LastOrDefault() != "PKS_ZC_ENTER_ZONE" && GameServer.Wire.ReadFrame(other.GetStream(), out uint id, out _))
                got.Add((GameServer.Wire.Types[id].FirstOrDefault(t => t.Name.StartsWith("PKS_ZC_")) ?? GameServer.Wire.Types[id][0]).Name);
            // Exactly one recharge-state message, and it must come after the world entry.
            Assert.Single(got, "PKS_ZC_VIP_RECHARGE");
            Assert.True(got.IndexOf("PKS_ZC_ENTER_WORLD") < got.IndexOf("PKS_ZC_VIP_RECHARGE"), string.Join(" ", got));
        }
        Client.Click("Panel_MessageBox(Clone)/Button_Close");
        Client.Until(() => Application.loadedLevelName == "Login", 60, "the login");
        Client.Type("Input_Id", "tester");
        Client.Type("Input_Password", "secret1");
        Client.Click("Button_Login");
        // The barrack enters with the character selected there, which the next check shows is the
        // same uid.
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
            // Hides the offer even on failure, so it cannot cover the next test's screen.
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
        // other is whichever of Tester and Second is not in play now.
        string me = PLAYER.CurrentActorInfo.name, other = me == "Second" ? "Tester" : "Second";
        try
        {
            // Index 2 of stateList is 0 before the card is bought and 1 once it is held, as the
            // wait below expects; the purchase runs only when the card is not yet held.
            if (Permanent().stateList[2] == 0)
            {
                // The count before the click makes the new order Orders[orders].
                int orders = PlatformSDK.PlatformSdk.Orders.Count;
                Client.Click("Widget_Function/Sprite_VIP");
                var card = Client.WaitFor("Panel_VIP(Clone)/Content/ScrollView/Grid").GetComponentsInChildren<ListItem_VIPItem>().First(i => i.Info.Type == 5010);
                Assert.True(UICamera.Click(card.transform.Find("bg").gameObject));
                Client.Until(() => PlatformSDK.PlatformSdk.Orders.Count > orders, 10, "the order");
                // Marks the order as paid so that the card is granted without a real payment.
                PlatformSDK.PlatformSdk.SetPaidForTest(PlatformSDK.PlatformSdk.Orders[orders].OrderId);
                Client.Until(() => Permanent().stateList[2] == 1, 10, "the card held");
                Client.Click("Panel_VIP(Clone)/Sprite_Close");
            }
            BackToBarrack();
            Client.Click("Panel_Barracks(Clone)/Grid/Char_" + other + "/Sprite_UnSelect");
            EnterSelected();
            Client.Until(() => GiftPackManager.IsInited, 10, "the packs");
            // The other character's own packs must show the card as not held.
            Assert.Equal(0, Permanent().stateList[2]);
        }
        finally
        {
            // Returns to the character the test began with, so the card state stays with it for
            // the next test.
            BackToBarrack();
            Client.Click("Panel_Barracks(Clone)/Grid/Char_" + me + "/Sprite_UnSelect");
            EnterSelected();
        }
    }

    [Fact]
    public void With_a_platform_channel_the_login_goes_through_its_sign_in_screen_without_a_typed_password()
    {
        Client.InZone();
        int uid = PLAYER.current_character_uid;
        // The platform channel and user are read from these variables; they are cleared in finally
        // so that later logins type a password again.
        System.Environment.SetEnvironmentVariable("PLATFORM_SDK_CHANNEL", "test");
        System.Environment.SetEnvironmentVariable("PLATFORM_SDK_USER", "tester");
        try
        {
            SignOut();
            // With the channel set, the login shows no password input.
            Assert.Null(Player.ScreenText.Find("Input_Password"));
            Client.Until(() => PlatformSDK.PlatformSdk.IsLogged, 10, "the platform's sign-in");
            Client.Click("Panel_Barracks(Clone)/Button_Enter");
            InZone();
            Assert.Equal(uid, PLAYER.current_character_uid);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("PLATFORM_SDK_CHANNEL", null);
            System.Environment.SetEnvironmentVariable("PLATFORM_SDK_USER", null);
            // Signing out counts as an absence, so the reward is offered and must be closed.
            CloseOfflineReward();
        }
    }

    [Fact]
    public void A_full_zone_queues_the_character_with_its_place_which_moves_up_when_one_ahead_gives_up()
    {
        Client.InZone();
        BackToBarrack();
        // A raw client on the barrack port is the player ahead in the queue.
        var ahead = new System.Net.Sockets.TcpClient("127.0.0.1", HOST.barrack_port);
        void Send(object m) { byte[] f = GameServer.Wire.Frame(m); ahead.GetStream().Write(f, 0, f.Length); }
        // Builds the expected wait text. For n = 2 the arguments are 2 and the string "10"
        // followed by the Second label, because 2 * 5 is added to a string.
        string Place(int n) => string.Format(TEXT.MESSAGE("WaitQue"), n, n * 5 + TEXT.LABEL("Second"));
        try
        {
            // A capacity of 0 sends every zone entry to the queue.
            lock (Client.Server) Client.Server.ZoneCapacity = 0;
            Send(new PKS_CB_USER_LOGIN { account_id = "ahead", password = "secret1" });
            Send(new PKS_CB_CREATE_CHARACTER { charName = "Ahead", jobID = "" });
            // TryGetValue, because the account exists only once the server has handled the raw
            // login.
            Client.Until(() => Client.Server.Accounts.TryGetValue("ahead", out var a) && a.Characters.Count > 0, 10, "the one ahead");
            Send(new PKS_CB_TO_ZONE { character_uid = Client.Server.Accounts["ahead"].Characters[0].uid });
            Client.Until(() => Client.Server.Queue.Count == 1, 10, "the one ahead queued");

            Client.Click("Panel_Barracks(Clone)/Button_Enter");
            var label = Client.WaitFor("Panel_MessageWait(Clone)/Label_Message").GetComponent<UILabel>();
            // With one player ahead, this client is second both in the label and in the queue.
            Assert.Equal(Place(2), label.text);
            Assert.Equal(2, Client.Server.Queue.Count);
            ahead.Close();
            Client.Until(() => Client.Server.Queue.Count == 1, 10, "the one ahead gone");
            // The same label object is polled until the server's update has renumbered it.
            Client.Until(() => label.text == Place(1), 10, "the place moved up");

            // Confirm: back to the login.
            Client.Click("Panel_MessageWait(Clone)/Button_Yes");
            Client.Until(() => Application.loadedLevelName == "Login", 60, "the login");
        }
        finally
        {
            // Closed again in case the test failed before the first close; the capacity goes back
            // to unlimited for later tests.
            ahead.Close();
            lock (Client.Server) Client.Server.ZoneCapacity = int.MaxValue;
        }
        // The queue must be empty before this client logs in again, or its entry could still be
        // queued.
        Client.Until(() => Client.Server.Queue.Count == 0, 10, "the queue left");
        Client.Type("Input_Password", "secret1");
        Client.Click("Button_Login");
        EnterSelected();
        CloseOfflineReward();
    }

    [Fact]
    public void The_back_key_in_the_world_offers_to_quit_and_quitting_leaves_the_world_and_ends_the_program()
    {
        Client.InZone();
        // The key is held for one frame and then released, so the press is seen once.
        Host.Key(KeyCode.Escape, true);
        Client.Frames(1);
        Host.Key(KeyCode.Escape, false);
        Client.Click("Panel_Quit(Clone)/Button_Quit");
        // The quit is only recorded as a request, so the shared client keeps running.
        Assert.True(Host.QuitRequested);
        // The player ends here. The shared client goes on: the leave cleared the character's packs, so it enters again.
        BackToBarrack();
        EnterSelected();
    }

    [Fact]
    public void Signing_out_goes_back_to_the_login_where_a_short_password_is_refused()
    {
        Client.InZone();
        int uid = PLAYER.current_character_uid;
        SignOut();
        Client.Type("Input_Id", "tester");
        Client.Type("Input_Password", "abc");
        Client.Click("Button_Login");
        // The refusal text for a password that is too short must appear; the three-letter password
        // is refused.
        Client.Until(() => Client.Screen().Contains("密码太短"), 10, "the refusal");
        Client.Type("Input_Password", "secret1");
        Client.Click("Button_Login");
        // The barrack selects the last character played, so the plain Enter below returns to it.
        Assert.Equal(uid, CFG.last_play_character_uid);
        EnterSelected();
        Assert.Equal(uid, PLAYER.current_character_uid);
        CloseOfflineReward();
    }

    [Fact]
    public void A_wrong_typed_password_is_refused_and_the_right_one_opens_the_barrack()
    {
        Client.InZone();
        int uid = PLAYER.current_character_uid;
        SignOut();
        Client.Type("Input_Id", "tester");
        Client.Type("Input_Password", "wrongpw9");
        Client.Click("Button_Login");
        Client.Until(() => Client.Screen().Contains("Wrong account or password."), 10, "the refusal");
        // A wrong password keeps the client on the login scene.
        Assert.Equal("Login", Application.loadedLevelName);
        Client.Click("Panel_MessageBox(Clone)/Button_Close");
        Client.Type("Input_Password", "secret1");
        Client.Click("Button_Login");
        EnterSelected();
        Assert.Equal(uid, PLAYER.current_character_uid);
        CloseOfflineReward();
    }

    [Fact]
    public void The_user_centre_of_the_options_opens_the_platforms_for_the_character()
    {
        Client.InZone();
        OpenOptions();
        Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_UserCenter");
        // The user centre is opened with the current character's name as its role.
        Assert.Equal(PLAYER.CurrentActorInfo.name, PlatformSDK.PlatformSdk.UserCenterRole);
        Client.Click("Panel_Option(Clone)/Button_Close");
        Client.Frames(10);
    }

    [Fact]
    public void A_gift_code_typed_in_the_options_popup_is_sent_and_an_empty_one_is_refused()
    {
        Client.InZone();
        OpenOptions();
        Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_Gift");
        // An empty code gets the refusal "Enter a code first."; an unknown code gets the answer
        // "Unknown gift code."
        foreach (var (code, answer) in new[] { ("", "Enter a code first."), ("NOPE", "Unknown gift code.") })
        {
            Client.Type("Panel_Option(Clone)/GiftsPackage", code);
            Client.Click("Panel_Option(Clone)/GiftsPackage/Sprite_Ok");
            Client.Until(() => Client.Screen().Contains(answer), 10, answer);
        }
        // The gift popup is closed by the time both answers have been shown.
        Assert.Null(Player.ScreenText.Find("Panel_Option(Clone)/GiftsPackage"));
        Client.Click("Panel_Option(Clone)/Button_Close");
        Client.Until(() => !Client.Screen().Contains("Unknown gift code."), 10, "the answer gone");
    }

    /// <summary>
    /// The cast throws if the pack named Permanent is not a GiftPack7.
    /// </summary>
    static GiftPack7 Permanent() { return (GiftPack7)GiftPackManager.GetGiftByName("Permanent"); }

    // The HUD's system button.
    static Panel_Option OpenOptions()
    {
        // Ten frames let the panel open before it is fetched; most callers ignore the result.
        Client.Click("Widget_Action/Sprite_System");
        Client.Frames(10);
        return UI.GetPanel<Panel_Option>();
    }

    // The options' "switch account", yes: the login.
    internal static void SignOut()
    {
        OpenOptions();
        Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_ReplaceID");
        // The confirmation box must ask the question and offer Yes and No before Yes is clicked.
        Assert.Matches("(?s)Sign out\\?.*\"Yes\".*\"No\"", Client.Screen("Panel_MessageBox(Clone)"));
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => Application.loadedLevelName == "Login", 60, "the login");
    }

    // Back after an absence, the offline reward is offered.
    internal static void CloseOfflineReward()
    {
        // Fails unless the offer shows within the limit, so call this only after an absence such
        // as a sign-out.
        Client.Until(() => UI.IsPanelVisible<Panel_OfflineExp>(), 30, "the offline reward");
        UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
        Client.Frames(10);
    }

    /// <summary>
    /// Only the tester account's characters, as the server holds them.
    /// </summary>
    static System.Collections.Generic.List<PKS_BC_CHARACTER_INFO> Characters() { return Client.Server.Accounts["tester"].Characters; }

    // The options' "change character", then Panel_QuitToBarrack's quit button.
    internal static void BackToBarrack()
    {
        OpenOptions();
        Client.Click("Panel_Option(Clone)/_Group_Menu/Sprite_ReplaceChar");
        QuitToBarrack();
    }

    static void QuitToBarrack()
    {
        Client.Click("Panel_QuitToBarrack(Clone)/Button_Quit");
        // Waits for the SelectCharacter scene and then for its Enter button, so callers can click
        // Enter at once.
        Client.Until(() => Application.loadedLevelName == "SelectCharacter", 90, "the barrack");
        Client.WaitFor("Panel_Barracks(Clone)/Button_Enter");
    }

    internal static void EnterSelected()
    {
        Client.Click("Panel_Barracks(Clone)/Button_Enter");
        InZone();
    }

    static void InZone()
    {
        // The actor's uid must match the chosen character, which keeps a previous character's
        // actor from passing the wait.
        Client.Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null && PLAYER.CurrentActorInfo.uid == PLAYER.current_character_uid, 120, "the zone");
        Client.Frames(10);
    }

    static PKS_BC_CHARACTER_INFO CreateCharacter(string name)
    {
        // A character with the name is returned as it is, without entering it, so the caller may
        // still be playing another character.
        var have = Characters().Find(c => c.charName == name);
        if (have != null) return have;
        // Otherwise it is made at the barrack and entered, so the caller ends up playing it.
        BackToBarrack();
        Client.Click("Panel_Barracks(Clone)/Grid/Char_Add/Sprite_Add");
        Client.Type("Barracks/inputName", name);
        Client.Click("Barracks/BtnCreate");
        InZone();
        return Characters().Single(c => c.charName == name);
    }

    // A new character made at the barrack while the game server's start level (GAME_START_LEVEL) is level.
    internal static void NewCharacterAt(int level, string name)
    {
        Client.InZone();
        // The start level is set back to 1 even if the creation throws, so later creations are not
        // affected.
        Client.Server.StartLevel = level;
        try { CreateCharacter(name); }
        finally { Client.Server.StartLevel = 1; }
        Assert.Equal(level, PLAYER.CurrentActorInfo.level);
    }

    // The character played is deleted at the barrack and Tester enters again.
    internal static void DeleteAndBackToTester(string name)
    {
        BackToBarrack();
        Client.Click("Panel_Barracks(Clone)/Button_Delete");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => !Client.Screen("Panel_Barracks(Clone)/Grid").Contains("Char_" + name), 30, "the deleted slot gone");
        // The click is needed only when Tester shows as unselected; when Tester is already
        // selected, that sprite is not found.
        if (Player.ScreenText.Find("Panel_Barracks(Clone)/Grid/Char_Tester/Sprite_UnSelect") != null) Client.Click("Panel_Barracks(Clone)/Grid/Char_Tester/Sprite_UnSelect");
        EnterSelected();
        Assert.Equal("Tester", PLAYER.CurrentActorInfo.name);
    }

    // A character deleted on another device while this client waits at the barrack: entering it is refused as a closed
    // server (the barrack holds no such character), and the "entering the world" wait goes with the refusal.
    [Fact]
    public void Entering_a_character_deleted_elsewhere_is_refused_and_the_wait_goes()
    {
        NewCharacterAt(1, "Elsewhere");
        BackToBarrack();
        // True when any visible message box shows the given text.
        System.Func<string, bool> shown = text => Object.FindObjectsOfType(typeof(Panel_MessageBox)).Cast<Panel_MessageBox>()
            .Any(b => b.IsVisible() && Player.ScreenText.Show(b.gameObject).Contains(text));
        try
        {
            // Removing the character on the server side, under its lock, stands in for the
            // deletion on another device; the barrack still shows the slot.
            lock (Client.Server) Characters().RemoveAll(c => c.charName == "Elsewhere");
            Client.Click("Panel_Barracks(Clone)/Button_Enter");
            Client.Until(() => shown(TEXT.MESSAGE("SERVER_CLOSE")), 10, "the refusal");
            // The "entering the world" wait message must be gone once the refusal shows.
            Assert.False(shown(TEXT.MESSAGE("LOGIN_ENTER_WORLD")));
        }
        finally
        {
            // Releases the wait, hides every box and re-enters as Tester, even if the test failed.
            UI.ReleaseWait();
            foreach (Panel_MessageBox b in Object.FindObjectsOfType(typeof(Panel_MessageBox))) if (b.IsVisible()) b.SetVisible(false, false);
            Client.Click("Panel_Barracks(Clone)/Grid/Char_Tester/Sprite_UnSelect");
            EnterSelected();
        }
    }
}
