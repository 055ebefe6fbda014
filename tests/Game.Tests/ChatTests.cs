using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;
using Xunit;

public class ChatTests
{
    /// <summary>
    /// Counts every Other made in this process and is never reset, so names stay distinct across
    /// tests: the first is Other1, the third Other3.
    /// </summary>
    static int others;

    // A second player: a character of its own in the game server stand-in, in the zone on a connection
    // of the test's own, speaking the wire through the Protocol messages.
    internal class Other : IDisposable
    {
        /// <summary>
        /// The character's uid, drawn right after the account's from the same counter: with NextUid
        /// at 100 the account gets 100, the character 101, and 102 is next.
        /// </summary>
        public readonly int Uid;
        /// <summary>
        /// Serves as account id, key in Accounts and character name alike; field initializers run
        /// before the constructor body, so it is set before the account is built.
        /// </summary>
        public readonly string Name = "Other" + ++others;
        readonly TcpClient tc;
        /// <summary>
        /// Decoded messages in arrival order, added by the reader thread and taken out by Get and
        /// Took; every access locks the list itself.
        /// </summary>
        readonly List<object> got = new List<object>();

        public Other()
        {
            // Brings the client under test into the zone first, so it is there when this player
            // enters.
            Client.InZone();
            int token;
            lock (Client.Server)
            {
                var a = new Account { Uid = Client.Server.NextUid++, Id = Name };
                // The new character takes the job of the first character of the "tester" account,
                // at level 10, which the friend list and detail tests read back as Lv10.
                string job = Client.Server.Accounts["tester"].Characters[0].jobID;
                a.Characters.Add(new PKS_BC_CHARACTER_INFO { uid = Uid = Client.Server.NextUid++, charName = Name, jobID = job, level = 10 });
                Client.Server.Accounts[Name] = a;
                // The token maps back to this account; it goes out as CAPTCHA in the enter-world
                // request below, which is this player's only login.
                Client.Server.Tokens[token = Client.Server.NextToken++] = a;
            }
            // Connects straight to the zone port, so no barrack step is taken.
            tc = new TcpClient("127.0.0.1", Client.Server.ZonePort);
            new Thread(() =>
            {
                try
                {
                    // Reads frames until the stream ends; an id can map to several message types,
                    // and the server-to-client one (name starting PKS_ZC_) is taken, else the
                    // first. Any exception, such as the one when Dispose closes the socket, just
                    // ends the thread, and as a background thread it never keeps the test process
                    // alive.
                    while (Wire.ReadFrame(tc.GetStream(), out uint id, out byte[] body))
                        lock (got) got.Add(Wire.Read(Wire.Types[id].FirstOrDefault(t => t.Name.StartsWith("PKS_ZC_")) ?? Wire.Types[id][0], body));
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            // The constructor returns only once the server has placed the character in the zone
            // and answered a friend list request; Get removes both replies, so later Get calls see
            // only newer messages.
            Send(new PKS_CZ_ENTER_WORLD { character_uid = Uid, CAPTCHA = token });
            Get<PKS_ZC_ENTER_ZONE>();
            Send(new PKS_CZ_FRIEND_LIST());
            Get<PKS_ZC_FRIEND_LIST>();
        }

        /// <summary>
        /// Writes one framed message and pauses 50 ms, giving the server time to act on it before
        /// the test's next step.
        /// </summary>
        public void Send(object msg) { byte[] f = Wire.Frame(msg); tc.GetStream().Write(f, 0, f.Length); Thread.Sleep(50); }

        /// <summary>
        /// Waits, with the limit 10 passed to Client.Until, for the oldest message of type T and
        /// removes only that one, so two calls return two successive messages; while none has come
        /// the lambda yields null and Client.Until keeps trying.
        /// </summary>
        public T Get<T>() where T : class =>
            Client.Until(() => { lock (got) { var m = got.OfType<T>().FirstOrDefault(); got.Remove(m); return m; } }, 10, typeof(T).Name);

        // Those of a type received so far, taken out (a request answered after them makes sure they came).
        public List<T> Took<T>() where T : class { lock (got) { var all = got.OfType<T>().ToList(); got.RemoveAll(m => m is T); return all; } }

        /// <summary>
        /// Closing the connection makes the reader thread's read fail or end, which stops it, and
        /// the server sees this player's connection drop.
        /// </summary>
        public void Dispose() => tc.Close();
    }

    /// <summary>
    /// Opens the friends panel from the HUD, switches to the given tab, then gives the rows 10
    /// frames to be built.
    /// </summary>
    static void OpenFriends(string tab)
    {
        Client.InZone();
        Client.Click("Widget_Action/Sprite_Firends");
        Client.Click("Panel_Friends(Clone)/" + tab);
        Client.Frames(10);
    }

    /// <summary>
    /// Finds the row whose label text equals the name exactly and returns the label's parent; the
    /// lambda yields null until such a row is shown, so Client.Until waits for it up to the limit
    /// 10.
    /// </summary>
    static GameObject Row(string name) =>
        Client.Until(() => UI.GetPanel<Panel_Friends>().transform.Find("Grid").GetComponentsInChildren<UILabel>()
            .FirstOrDefault(l => l.text == name)?.transform.parent.gameObject, 10, "the row of " + name);

    /// <summary>
    /// Fails the test if UICamera.Click reports that the object took no click, then lets 5 frames
    /// pass for the panel to react.
    /// </summary>
    static void Click(GameObject go) { Assert.True(UICamera.Click(go), "click " + go.name); Client.Frames(5); }

    static void CloseFriends() => Client.Click("Panel_Friends(Clone)/Button_Close");

    /// <summary>
    /// The uid of the character the client under test plays, which the server messages carry as
    /// applyUid, sourceUid, memberUid and the like.
    /// </summary>
    static int Me => PLAYER.CurrentActorInfo.uid;

    /// <summary>
    /// Looks for the localized message of the key anywhere in the screen text; a message still on
    /// screen from an earlier step also counts.
    /// </summary>
    static bool Toast(string key) => Client.Screen().Contains(TEXT.MESSAGE(key));

    [Fact]
    public void A_nearby_player_is_added_as_a_friend_and_then_shows_in_the_friend_list()
    {
        using var other = new Other();
        OpenFriends("Tab_Nearby");
        // Sprite_Func is the row's own button; on the nearby tab it asks to add the player as
        // friend.
        Click(Row(other.Name).transform.Find("Sprite_Func").gameObject);
        Client.Until(() => Friends.GetFriend(other.Uid) != null, 10, "the new friend");
        Assert.True(Toast("AddFriendSuccess"));

        Client.Click("Panel_Friends(Clone)/Tab_Friends");
        // The level label shows the level 10 given to the character when Other was built.
        Assert.Equal("Lv10", Row(other.Name).transform.Find("Label_Level").GetComponent<UILabel>().text);
        CloseFriends();
    }

    [Fact]
    public void A_heart_from_a_friend_is_collected_and_one_back_to_a_non_friend_is_refused()
    {
        using var other = new Other();
        // The other player befriends us and sends a heart, but we never befriend them, so from our
        // side they stay a non-friend.
        other.Send(new PKS_CZ_ADD_FRIEND { friend_uid = Me });
        other.Send(new PKS_CZ_SEND_HEART { friend_uid = Me });
        Assert.Equal(PKS_ZC_SEND_HEART.RESULT.SUCCESS, other.Get<PKS_ZC_SEND_HEART>().result);
        // Counters read before the panel opens, to compare against after the collect and after the
        // refused send.
        int received = Friends.ReceiveHeartCnt, sent = Friends.SendHeartCnt;

        OpenFriends("Tab_Heart");
        Click(Row(other.Name).transform.Find("Sprite_Func").gameObject);
        // Collecting raises the received count by exactly one.
        Client.Until(() => Friends.ReceiveHeartCnt == received + 1, 10, "the heart");

        // The rebuilt row now offers a heart back; the other is no friend of ours, so the server refuses it.
        Client.Frames(10);
        Click(Row(other.Name).transform.Find("Sprite_Func").gameObject);
        Client.Until(() => Client.Screen().Contains(string.Format(TEXT.MESSAGE("CantAddAndSend"), other.Name)), 10, "the refusal");
        // An unchanged send count shows the refused heart was not counted.
        Assert.Equal(sent, Friends.SendHeartCnt);
        CloseFriends();
    }

    // The tests keep the other player as captain, and leave by the captain's kick: the client's own
    // captain and leave paths stop in the HUD (see the report), before the team state is reset.
    static Other Captain()
    {
        // A fresh player who at once creates a team of type 1 and so becomes its captain; the
        // create reply is taken, so later Get calls start after it.
        var c = new Other();
        c.Send(new PKS_CZ_CREATE_TEAM { teamType = 1 });
        c.Get<PKS_ZC_CREATE_TEAM>();
        return c;
    }

    // Their team's invitation, accepted.
    static void JoinInvitedBy(Other captain)
    {
        // The invitation shows on our client as a message box with a check box, and its Yes button
        // accepts.
        captain.Send(new PKS_CZ_INVITE_JOIN_TEAM { inviteUid = Me });
        Client.Click("Panel_MessageBoxCheckBox(Clone)/Button_Yes");
        Client.Until(() => TeamManager.InTeam, 10, "the team");
    }

    static void KickedBy(Other captain)
    {
        // After the kick the team object itself is cleared, not only the in-team flag.
        captain.Send(new PKS_CZ_KICK_TEAM_MEMBER { kickUid = Me });
        Client.Until(() => !TeamManager.InTeam, 10, "the kick");
        Assert.Null(TeamManager.myTeam);
    }

    [Fact]
    public void Asking_a_nearby_captain_from_the_action_menu_joins_the_team_until_the_captain_kicks_us()
    {
        using var other = Captain();
        OpenFriends("Tab_Nearby");
        // Sprite_Bg opens the action menu (Panel_Communicate) for that player.
        Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
        Client.Click("Panel_Communicate(Clone)/Sprite_JoinTeam");
        CloseFriends();

        // The captain's connection gets our request naming us as applicant; only the captain's
        // agreement lets us in.
        Assert.Equal(Me, other.Get<PKS_ZC_ASK_JOIN_TEAM>().applyUid);
        other.Send(new PKS_CZ_ANSWER_JOIN_TEAM { applyUid = Me, agree = true });
        Client.Until(() => TeamManager.InTeam, 10, "the team");
        Assert.Equal(other.Uid, TeamManager.myTeam.captainUid);
        Assert.False(TeamManager.IsCaptain);
        KickedBy(other);
    }

    [Fact]
    public void An_invitation_is_accepted_and_a_second_one_while_in_a_team_is_refused()
    {
        using var other = Captain();
        using var second = Captain();
        JoinInvitedBy(other);
        Assert.True(TeamManager.myTeam.IsContainsMember(other.Uid));

        second.Send(new PKS_CZ_INVITE_JOIN_TEAM { inviteUid = Me });
        // A second invitation while we are in a team comes back to its sender with result code 8.
        Assert.Equal(8, second.Get<PKS_ZC_INVITE_JOIN_TEAM>().result);
        // Calls the client's team manager directly rather than through a prompt, and expects the
        // AlreadyInTeam toast for it.
        TeamManager.AskJoinTeam(0, second.Uid, false);
        Client.Until(() => Toast("AlreadyInTeam"), 10, "the refusal");
        KickedBy(other);
    }

    [Fact]
    public void A_player_invited_from_the_action_menu_says_yes_and_joins_our_team()
    {
        using var other = new Other();
        // We become captain here, so the team is left through LeaveTeam in finally, pass or fail.
        try
        {
            OpenFriends("Tab_Nearby");
            Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
            Client.Click("Panel_Communicate(Clone)/Sprite_InviteTeam");
            CloseFriends();
            // The invitation reaches the other player as ASK_INVITE_JOIN_TEAM with us as captain.
            Assert.Equal(Me, other.Get<PKS_ZC_ASK_INVITE_JOIN_TEAM>().captainUid);
            other.Send(new PKS_CZ_ANSWER_INVITE_JOIN_TEAM { captainUid = Me, agree = true });
            Client.Until(() => TeamManager.InTeam && TeamManager.myTeam.IsContainsMember(other.Uid), 10, "the new member");
            Assert.True(TeamManager.IsCaptain);
        }
        finally { LeaveTeam(); }
    }

    // The other player's own client on the IM service stand-in, signed in to one channel.
    class ImPeer : IDisposable
    {
        readonly TcpClient tc;
        readonly StreamWriter w;
        readonly List<string> heard = new List<string>();

        public ImPeer(Other o, string wildcard)
        {
            YunvaIM.ImService.Start(YunvaIM.ImService.Port);
            tc = new TcpClient("127.0.0.1", YunvaIM.ImService.Port);
            // AutoFlush sends each line as soon as it is written.
            w = new StreamWriter(tc.GetStream()) { AutoFlush = true };
            var r = new StreamReader(tc.GetStream());
            new Thread(() =>
            {
                // Keeps every line the service sends for the life of the connection; Heard only
                // reads them, so a text heard once stays heard.
                try { for (string l; (l = r.ReadLine()) != null;) lock (heard) heard.Add(l); }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            // Signs in as the other player: field 1 is a JSON text with the player's name and the
            // chat ID the client derives from its uid, field 3 the one channel wildcard to join.
            Send(YunvaIM.ProtocolEnum.IM_THIRD_LOGIN_REQ, 1, "{\"nickname\":\"" + o.Name + "\",\"uid\":\"" + PLAYER.GetChatID(o.Uid) + "\"}", 3, new[] { wildcard });
            // The service signs it in on a thread of its own: a line sent to the channel before then would miss it.
            Client.Until(() => Heard("{\"c\":" + (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_LOGIN_RESP + ","), 10, "the other player in the channel");
        }

        /// <summary>
        /// Encodes the command and its fields, given as number, value pairs, as one line.
        /// </summary>
        public void Send(YunvaIM.ProtocolEnum cmd, params object[] f) => w.WriteLine(YunvaIM.ImService.Encode((uint)cmd, YunvaIM.ImService.F(f)));

        /// <summary>
        /// A substring test over every line heard so far, under the same lock the reader thread
        /// takes.
        /// </summary>
        public bool Heard(string text) { lock (heard) return heard.Any(l => l.Contains(text)); }

        public void Dispose() => tc.Close();
    }

    /// <summary>
    /// Paths of the chat panel's text box and send button, shared by the chat tests.
    /// </summary>
    const string ChatInput = "Panel_ChatAbove(Clone)/InputModule/TextInput/Sprite_Input", ChatSend = "Panel_ChatAbove(Clone)/InputModule/TextInput/Sprite_SendBtn";

    /// <summary>
    /// Opens the chat panel by clicking the chat strip on the main screen, then its map tab.
    /// </summary>
    static void OpenMapChat()
    {
        Client.InZone();
        Client.Click("Widget_Chat/ScrollView");
        Client.Click("Panel_ChatAbove(Clone)/Tabs/Map");
    }

    /// <summary>
    /// Returns the sender name shown with the first map-channel line containing the text, read from
    /// that line's Name child; null until such a line shows, so the call waits for it.
    /// </summary>
    static string Said(string text) =>
        Client.Until(() => UI.GetPanel<Panel_ChatAbove>().transform.Find("Channel_Map").GetComponentsInChildren<UILabel>()
            .FirstOrDefault(l => l.text.Contains(text))?.transform.Find("Name").GetComponent<UILabel>().text, 10, "the line " + text);

    [Fact]
    public void Map_channel_text_goes_to_the_other_player_and_their_answer_shows_also_on_the_main_screen()
    {
        using var other = new Other();
        // Entry 4 of the client's wildcard array serves as the map channel here; the peer joins it
        // so both players are in one channel.
        string map = ChatManager.Inst.GetWildCardArray()[4];
        using var peer = new ImPeer(other, map);
        OpenMapChat();

        Client.Type(ChatInput, "hello map");
        Client.Click(ChatSend);
        // Our own line shows with our character's name, Tester.
        Assert.Equal("Tester", Said("hello map"));
        Client.Until(() => peer.Heard("hello map"), 10, "the other player hearing it");

        // Field 4 carries the other's uid and the chat type, colon-separated, in the layout every
        // peer line in these tests uses; field 5 is a distinct tag per line.
        peer.Send(YunvaIM.ProtocolEnum.IM_CHANNEL_TEXTMSG_REQ, 1, "hi from " + other.Name, 3, map, 4, "10::" + other.Uid + ":0:" + (int)DEF_CHAT.Type.Map, 5, "x1");
        Assert.Equal(other.Name, Said("hi from " + other.Name));
        Client.Click("Panel_ChatAbove(Clone)/Sprite_Close");
        // Closing the panel leaves the main screen's chat strip, which must show the same answer.
        Client.Until(() => Client.Screen("Widget_Chat/ScrollView").Contains("hi from " + other.Name), 10, "the line on the main screen");
    }

    /// <summary>
    /// Every voice row now in the map channel's table; counts taken before and after tell whether a
    /// row was added.
    /// </summary>
    static VoiceItem[] Voices() => UI.GetPanel<Panel_ChatAbove>().transform.Find("Channel_Map/Channel/Table").GetComponentsInChildren<VoiceItem>();

    [Fact]
    public void A_voice_message_held_over_a_second_goes_to_the_map_channel_a_shorter_one_is_dropped_and_theirs_plays_on_a_tap_or_by_auto_play()
    {
        using var other = new Other();
        string map = ChatManager.Inst.GetWildCardArray()[4];
        using var peer = new ImPeer(other, map);
        OpenMapChat();
        // Rows left from earlier tests are counted, so only new ones are compared.
        int rows = Voices().Length;
        const string voice = "Panel_ChatAbove(Clone)/InputModule/Sprite_Switch";

        // A hold of 0 is too short to be sent: after 10 frames the row count is unchanged.
        Client.Hold(voice, 0);
        Client.Frames(10);
        Assert.Equal(rows, Voices().Length);

        // A hold of 2 is kept: a row is added and the peer receives a line naming an .amr file.
        Client.Hold(voice, 2);
        Client.Until(() => Voices().Length == rows + 1, 10, "the voice row");
        Client.Until(() => peer.Heard(".amr"), 10, "the other player hearing it");

        // The other player's clip arrives unplayed (red dot) and is played with a click on it.
        peer.Send(YunvaIM.ProtocolEnum.IM_CHANNEL_VOICEMSG_REQ, 1, "http://127.0.0.1/v.amr", 2, 3, 3, map, 4, "10::" + other.Uid + ":0:" + (int)DEF_CHAT.Type.Map, 5, "v1");
        // Their clip, sent with a duration of 3 in field 2, is found by the sender name on its
        // row.
        VoiceItem theirs = Client.Until(() => Voices().FirstOrDefault(v => v.transform.Find("Name").GetComponent<UILabel>().text == other.Name), 10, "their voice row");
        Assert.False(theirs.HasPlayed);
        // Clicking the row's Box plays it; the stub SDK ends playback at once, so HasPlayed can be
        // checked right after the click.
        Click(theirs.transform.Find("Box").gameObject);
        Assert.True(theirs.HasPlayed);

        // With auto-play on, their next clip plays without a tap.
        const string auto = "Panel_ChatAbove(Clone)/Toggle_AutoPlay";
        // Turns auto-play on; the finally block clicks it again to turn it off and closes the
        // panel, so later tests find both as before.
        Client.Click(auto);
        try
        {
            peer.Send(YunvaIM.ProtocolEnum.IM_CHANNEL_VOICEMSG_REQ, 1, "http://127.0.0.1/v2.amr", 2, 3, 3, map, 4, "10::" + other.Uid + ":0:" + (int)DEF_CHAT.Type.Map, 5, "v2");
            // Two of their rows played: the tapped one and the new one, played without a tap.
            Client.Until(() => Voices().Count(v => v.transform.Find("Name").GetComponent<UILabel>().text == other.Name && v.HasPlayed) == 2, 10, "their next clip playing untapped");
        }
        finally { Client.Click(auto); Client.Click("Panel_ChatAbove(Clone)/Sprite_Close"); }
    }

    [Fact]
    public void The_last_sent_phrase_is_recalled_into_the_input_and_the_emoticon_picker_opens_and_closes()
    {
        OpenMapChat();
        UIInput input = Client.WaitFor(ChatInput).GetComponent<UIInput>();
        // Sending clears the input; Sprite_Recent puts the last sent phrase back, and the second
        // send sends it once more.
        Client.Type(ChatInput, "recall me");
        Client.Click(ChatSend);
        Assert.Equal("", input.value);
        Client.Click("Panel_ChatAbove(Clone)/InputModule/Sprite_Recent");
        Assert.Equal("recall me", input.value);
        Client.Click(ChatSend);

        // The emoticon button toggles the picker: the first click shows it, the second hides it.
        Client.Click("Panel_ChatAbove(Clone)/InputModule/Sprite_Emotion");
        Assert.True(UI.IsPanelVisible<Panel_ChatEmoticon>());
        Client.Click("Panel_ChatAbove(Clone)/InputModule/Sprite_Emotion");
        Assert.False(UI.IsPanelVisible<Panel_ChatEmoticon>());
        Client.Click("Panel_ChatAbove(Clone)/Sprite_Close");
    }

    [Fact]
    public void A_horn_line_from_another_player_shows_as_a_banner_and_in_the_notice_channel()
    {
        using var other = new Other();
        Client.InZone();
        other.Send(new PKS_CZ_USE_SPEAKER { content = "hear ye", hardFace = "", itemUid = 110 }); // a horn of the bag it starts with
        Assert.Equal(1, other.Get<PKS_ZC_USE_SPEAKER>().result);
        // The banner shows the sender's name, a colon and the text.
        Client.Until(() => Client.Screen().Contains(other.Name + ": hear ye"), 10, "the banner");

        // The same line is also kept in the chat panel's notice channel.
        Client.Click("Widget_Chat/ScrollView");
        Client.Click("Panel_ChatAbove(Clone)/Tabs/Notice");
        Assert.Contains("hear ye", Client.Screen("Panel_ChatAbove(Clone)/Channel_Notice"));
        Client.Click("Panel_ChatAbove(Clone)/Sprite_Close");
        // Waits for the banner panel to hide by itself once the chat panel is closed.
        Client.Until(() => !UI.IsPanelVisible<Panel_NoticeBelow>(), 10, "the banner going");
    }

    [Fact]
    public void Horn_lines_typed_in_the_notice_channel_reach_the_other_player_until_the_horns_run_out_and_an_empty_one_is_refused()
    {
        using var other = new Other();
        Client.InZone();
        Client.Click("Widget_Chat/ScrollView");
        Client.Click("Panel_ChatAbove(Clone)/Tabs/Notice");
        // With the input empty, sending is refused with the InputTip toast before any horn is
        // used.
        Client.Click(ChatSend);
        Client.Until(() => Toast("InputTip"), 10, "the empty refusal");
        foreach (string line in new[] { "first horn", "second horn" })
        {
            Client.Type(ChatInput, line);
            Client.Click(ChatSend);
            // Each Get waits for the next announcement the other player receives, and the empty
            // loop skips those without this line, so it ends once the line has reached them; a
            // line that never comes ends the wait at Get's limit.
            while (!other.Get<PKS_ZC_ANNOUNCEMENT>().list.Contains(line)) { }
            Assert.True(Toast("SpeakerSuccess"));
        }
        Assert.Contains("second horn", Client.Screen("Panel_ChatAbove(Clone)/Channel_Notice"));
        Client.Type(ChatInput, "third horn"); // the bag's two horns are spent
        Client.Click(ChatSend);
        // With no horn left, sending gives the SpeakerFail toast.
        Client.Until(() => Toast("SpeakerFail"), 10, "the refusal");
        Client.Click("Panel_ChatAbove(Clone)/Sprite_Close");
        // A limit of 20 here, twice the usual, for the banner to go.
        Client.Until(() => !UI.IsPanelVisible<Panel_NoticeBelow>(), 20, "the banner going");
    }

    [Fact]
    public void Empty_and_overlong_chat_text_is_refused_before_sending()
    {
        OpenMapChat();
        Client.Click(ChatSend);
        Client.Until(() => Toast("InputTip"), 10, "the empty refusal");

        // 61 characters is over the input's limit, so sending gives the WordCntLimit toast.
        Client.Type(ChatInput, new string('a', 61));
        Client.Click(ChatSend);
        Client.Until(() => Toast("WordCntLimit"), 10, "the length refusal");
        // No map-channel label holds a run of the a's, so the overlong line was not added.
        Assert.DoesNotContain(UI.GetPanel<Panel_ChatAbove>().transform.Find("Channel_Map").GetComponentsInChildren<UILabel>(), l => l.text.Contains("aaaaaaaaaa"));
        Client.Click("Panel_ChatAbove(Clone)/Sprite_Close");
    }

    [Fact]
    public void A_private_message_goes_from_the_action_menu_to_the_other_player_and_the_answer_shows()
    {
        using var other = new Other();
        // The peer signs in to a channel named none; only the private line matters here.
        using var peer = new ImPeer(other, "none");
        OpenFriends("Tab_Nearby");
        Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
        // Sprite_Chat opens the private chat panel with that player.
        Client.Click("Panel_Communicate(Clone)/Sprite_Chat");
        CloseFriends();

        Client.Type("Panel_ChatPerson(Clone)/InputModule/TextInput/Sprite_Input", "hello you");
        Client.Click("Panel_ChatPerson(Clone)/InputModule/TextInput/Sprite_SendBtn");
        Client.Until(() => peer.Heard("hello you"), 10, "the other player hearing it");

        // Field 1 names us as receiver by our chat ID; the chat type in field 4 is Personal.
        peer.Send(YunvaIM.ProtocolEnum.IM_CHAT_FRIEND_TEXT_REQ, 1, PLAYER.GetChatID(Me), 2, "hi back", 5, "10::" + other.Uid + ":0:" + (int)DEF_CHAT.Type.Personal, 6, "x2");
        Client.Until(() => Client.Screen("Panel_ChatPerson(Clone)/PersonChat").Contains("hi back"), 10, "the answer");
        Client.Click("Panel_ChatPerson(Clone)/Sprite_Close");
    }

    [Fact]
    public void A_player_is_befriended_and_then_removed_from_the_action_menu_after_the_confirmation()
    {
        using var other = new Other();
        OpenFriends("Tab_Nearby");
        Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
        // The screen text quotes label texts, so the part after the first quote mark is the
        // label's own text: here the offer to add a friend.
        Assert.Equal(TEXT.LABEL("AddFriend"), Client.Screen("Panel_Communicate(Clone)/Label_Friend").Split('"')[1]);
        Client.Click("Panel_Communicate(Clone)/Sprite_Friend");
        Client.Until(() => Friends.GetFriend(other.Uid) != null, 10, "the new friend");

        Client.Click("Panel_Friends(Clone)/Tab_Friends");
        Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
        // Now the same button offers removal, which asks for confirmation before it is sent.
        Assert.Equal(TEXT.LABEL("DelFriend"), Client.Screen("Panel_Communicate(Clone)/Label_Friend").Split('"')[1]);
        Client.Click("Panel_Communicate(Clone)/Sprite_Friend");
        Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
        Client.Until(() => Friends.GetFriend(other.Uid) == null, 10, "the removal");
        CloseFriends();
    }

    [Fact]
    public void A_search_by_name_finds_an_online_player_and_an_unknown_name_is_reported()
    {
        using var other = new Other();
        OpenFriends("Tab_Friends");
        Client.Click("Panel_Friends(Clone)/Button_Search");
        Client.Type("Panel_FriendsInfo(Clone)/Input_Name", other.Name);
        Client.Click("Panel_FriendsInfo(Clone)/Button_Find");
        // The found player's name appears quoted in the result grid.
        Client.Until(() => Client.Screen("Panel_FriendsInfo(Clone)/Grid").Contains("\"" + other.Name + "\""), 10, "the found player");

        // An unknown name gives the FindFail toast instead.
        Client.Type("Panel_FriendsInfo(Clone)/Input_Name", "Nobody");
        Client.Click("Panel_FriendsInfo(Clone)/Button_Find");
        Client.Until(() => Toast("FindFail"), 10, "the failure");
        Client.Click("Panel_FriendsInfo(Clone)/Button_Close");
        CloseFriends();
    }

    [Fact]
    public void A_players_detail_opens_from_the_action_menu()
    {
        using var other = new Other();
        OpenFriends("Tab_Nearby");
        Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
        Client.Click("Panel_Communicate(Clone)/Sprite_ShowEquip");
        Client.Until(() => UI.IsPanelVisible<Panel_PlayerDetailInfo>(), 10, "the detail");
        string shown = Client.Screen("Panel_PlayerDetailInfo(Clone)");
        Assert.Contains("\"" + other.Name + "\"", shown);
        // The detail shows the level 10 given when Other was built.
        Assert.Contains("\"Lv10\"", shown);
        Client.Click("Panel_PlayerDetailInfo(Clone)/Button_Close");
        CloseFriends();
    }

    [Fact]
    public void A_family_help_call_goes_to_the_family_channel_once_a_minute_and_a_members_call_is_answered()
    {
        Client.InZone();
        using var other = new Other();
        // Clears the time of the last help call kept in the player preferences, so an earlier call
        // leaves this one no wait.
        PlayerPrefs.DeleteKey("LastHelpTime");
        NET.GAME_REQ.FamilyCreate("Callers" + other.Uid, ""); // a family of our own, as Panel_FamilyCreate asks for it (the way FamilyTests creates one)
        try
        {
            // The family's channel name is set at once; the client joins it once the channel changes queued before are through.
            string family = Client.Until(() => ChatManager.Inst.GetWildCardArray()[3] is string w && w.EndsWith(FamilyManager.Inst.RealTimeFamilyId.ToString()) && FamilyManager.Inst.RealTimeFamilyId > 0
                && PLAYER.LogChannelQue.Count == 0 && PLAYER.LogChannelStateInfo == PLAYER.LogChannelState.Done ? w : null, 10, "the family channel");
            using var peer = new ImPeer(other, family);
            // The help button on the main screen sends a call to the family channel, and the peer
            // hears its text.
            Client.Click("Widget_LeaveDungeon/Grid/Sprite_Help");
            Client.Until(() => peer.Heard("Help needed"), 10, "the family hearing it");
            Assert.True(Toast("FamilyHelpSend"));
            // A second call at once is held back: the FamilyHelpCD message's text up to its first
            // placeholder brace must show.
            Client.Click("Widget_LeaveDungeon/Grid/Sprite_Help");
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("FamilyHelpCD").Split('{')[0]), 10, "the wait");

            // A call from the other member, with colon-separated place fields after its text,
            // which is what gives its row a help button.
            peer.Send(YunvaIM.ProtocolEnum.IM_CHANNEL_TEXTMSG_REQ, 1, "[Family call] Help needed:4:1:10:20", 3, family, 4, "10::" + other.Uid + ":0:" + (int)DEF_CHAT.Type.Family, 5, "x3");
            Client.Click("Widget_Chat/ScrollView");
            Client.Click("Panel_ChatAbove(Clone)/Tabs/Family");
            ChatCallMsg call = Client.Until(() => UI.GetPanel<Panel_ChatAbove>().transform.Find("Channel_Family").GetComponentsInChildren<ChatCallMsg>()
                .FirstOrDefault(c => c.Info.playerInfo.NickName == other.Name), 10, "their call");
            Assert.True(call.transform.Find("Sprite_Help").gameObject.activeSelf);
            // Clicking the call and confirming answers it, which closes the chat panel.
            Click(call.transform.Find("Label_Content").gameObject);
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            Assert.False(UI.IsPanelVisible<Panel_ChatAbove>());
        }
        finally
        {
            // Hides the chat panel in case a step failed with it open, then leaves the family,
            // confirming the prompt, and waits for the id to be -1, its value with no family.
            UI.GetPanel<Panel_ChatAbove>().SetVisible(false);
            if (FamilyManager.Inst.RealTimeFamilyId != -1) { FamilyManager.Inst.Quit(); Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes"); }
            Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1, 10, "leaving the family");
        }
    }

    // The HUD's battle menu, its team dungeons' first grade, then that grade's first dungeon, which looks up its published teams.
    static void OpenTeamDungeon()
    {
        Client.InZone();
        Client.Click("Widget_Function/Sprite_Dun");
        Client.Click("Panel_Battle(Clone)/Team");
        // The grade's number is the name of the child to click.
        Client.Click("Panel_TeamDungeon(Clone)/" + (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_1);
        Client.Click("Panel_TeamDungeonItem(Clone)/ScrollView/Grid/ListItem_TeamDungeonItem(Clone)");
        Client.WaitFor("Panel_TeamNormalDungeon(Clone)/Create");
    }

    static void CreateTeam()
    {
        OpenTeamDungeon();
        Client.Click("Panel_TeamNormalDungeon(Clone)/Create");
        Client.Until(() => TeamManager.InTeam, 10, "the team");
    }

    // Ends in the zone with no team and the team screens closed, whatever state a test stopped in.
    static void LeaveTeam()
    {
        Client.Frames(15); // a refresh of the team list on its way would open it again
        UI.GetPanel<Panel_TeamNormalDungeon>().SetVisible(false);
        UI.GetPanel<Panel_TeamDungeonItem>().SetVisible(false);
        UI.GetPanel<Panel_TeamDungeon>().SetVisible(false);
        // Quits only when in a team, then waits for the flag to drop either way.
        if (TeamManager.InTeam) TeamManager.QuitTeam();
        Client.Until(() => !TeamManager.InTeam, 10, "leaving the team");
    }

    // The other player asks to join our team and we say yes.
    internal static void Joins(Other o)
    {
        // memberUid names the captain asked; the request shows on our client as a message box
        // whose Yes accepts.
        o.Send(new PKS_CZ_JOIN_TEAM { memberUid = Me });
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => TeamManager.myTeam.IsContainsMember(o.Uid), 10, "the new member");
        // The joiner is sent a CREATE_TEAM message on joining; taking it here leaves the joiner's
        // later Get calls for what follows.
        o.Get<PKS_ZC_CREATE_TEAM>();
    }

    // A button of the member's slot in the HUD's team list.
    static void MemberButton(Other o, string button)
    {
        // The slot is the parent of the label holding the member's name; its buttons are children
        // of it.
        Transform slot = Client.Until(() => Client.WaitFor("Widget_Team").GetComponentsInChildren<UILabel>().FirstOrDefault(l => l.text == o.Name)?.transform.parent, 10, "the slot of " + o.Name);
        Click(slot.Find(button).gameObject);
    }

    const string TeamRow = "Panel_TeamNormalDungeon(Clone)/ScrollView/Grid/ListItem_DungeonTeam(Clone)";

    /// <summary>
    /// Asks the server, as the browsing player, for the teams of our team type and tells whether
    /// one led by the given captain is among them; this is what another player sees, not our
    /// client's own list.
    /// </summary>
    static bool Lists(Other browser, int captain)
    {
        browser.Send(new PKS_CZ_TEAM_TYPE_LIST { teamType = TeamManager.TeamType });
        return browser.Get<PKS_ZC_TEAM_TYPE_LIST>().teamList.Any(t => t.captainUid == captain);
    }

    [Fact]
    public void A_team_is_created_for_a_team_dungeon_and_left_from_its_row_in_the_list_and_its_create_makes_the_lists_dungeons_team_again()
    {
        try
        {
            // Creating from the dungeon screen publishes the team and lists it first, with us as
            // captain.
            CreateTeam();
            Assert.True(TeamManager.IsCaptain);
            Assert.True(TeamManager.IsPublished);
            Assert.Equal(Me, TeamManager.teamList[0].captainUid);
            Assert.True(UI.GetPanel<Panel_PlayerInfoSimple>().IsTeamVisible());

            // The team type is kept to check that each later create uses the dungeon of the open
            // list.
            int type = TeamManager.myTeam.teamType;
            // Our row in the list has a leave button; leaving clears the team and removes it from
            // the list.
            Client.Click(TeamRow + "/Sprite_Leave");
            Client.Until(() => !TeamManager.InTeam, 10, "leaving");
            Assert.Null(TeamManager.myTeam);
            Assert.False(UI.GetPanel<Panel_PlayerInfoSimple>().IsTeamVisible());
            Assert.DoesNotContain(TeamManager.teamList, t => t.captainUid == Me);
            // Create after leaving makes the list's dungeon's team again, and so after a barrack return that brings the team back.
            Client.Click("Panel_TeamNormalDungeon(Clone)/Create");
            Client.Until(() => TeamManager.InTeam, 10, "the team made again");
            Assert.Equal(type, TeamManager.myTeam.teamType);
            // After a return to the barrack and back in, the team comes back with us as captain.
            StartTests.BackToBarrack();
            StartTests.EnterSelected();
            Client.Until(() => TeamManager.myTeam?.captainUid == Me && TeamManager.IsCaptain, 10, "the team back, led by us");
            OpenTeamDungeon();
            // Leaving and creating once more must still give the same team type after the barrack
            // trip.
            Client.Click(TeamRow + "/Sprite_Leave");
            Client.Until(() => !TeamManager.InTeam, 10, "leaving after the barrack");
            Client.Click("Panel_TeamNormalDungeon(Clone)/Create");
            Client.Until(() => TeamManager.InTeam, 10, "the team made after the barrack");
            Assert.Equal(type, TeamManager.myTeam.teamType);
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_published_team_of_two_is_listed_with_its_members_names()
    {
        using var other = new Other();
        try
        {
            CreateTeam();
            Joins(other);
            // Row texts are quoted in the screen text; both members' names must show in our row.
            Client.Until(() => Client.Screen(TeamRow).Contains("\"" + other.Name + "\""), 10, "the member's name");
            Assert.Contains("\"Tester\"", Client.Screen(TeamRow));
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void Calls_for_help_bring_players_in_no_team_and_one_within_20_seconds_of_the_last_waits()
    {
        using var first = new Other();
        using var second = new Other();
        try
        {
            CreateTeam();
            foreach (var helper in new[] { first, second })
            {
                // The first Help click sends the call and toasts TeamInviteSend; the helper
                // receives the call and joins by answering it with help set.
                Client.Click("Panel_TeamNormalDungeon(Clone)/Help");
                Assert.True(Toast("TeamInviteSend"));
                helper.Get<PKS_ZC_NEED_TEAM_HELP>();
                helper.Send(new PKS_CZ_JOIN_TEAM { help = true });
                Client.Until(() => TeamManager.myTeam.IsContainsMember(helper.Uid), 10, "the helper");
                // A second click right after is refused with the TeamInviteTip wait message,
                // compared up to its first placeholder brace.
                Client.Click("Panel_TeamNormalDungeon(Clone)/Help");
                Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("TeamInviteTip").Split('{')[0]), 10, "the wait");
                // 600 frames, 20 s at the 30 frames a second the other waits in this class assume,
                // let the wait run out before the next helper's call.
                Client.Frames(600);
            }
        }
        finally { LeaveTeam(); }
    }

    // Both names in the HUD's team list.
    internal static void SeesBoth(Other o) =>
        Client.Until(() => Client.Screen("Widget_Team").Contains("\"" + PLAYER.CurrentActorInfo.name + "\"") && Client.Screen("Widget_Team").Contains("\"" + o.Name + "\""), 10, "both names");

    [Fact]
    public void A_teams_call_for_help_is_ignored_then_answered_and_the_team_lists_both_of_us_also_back_from_the_barrack()
    {
        using var other = Captain();
        try
        {
            // Step 1 asks us, through a message box, to help the captain's team; No leaves us out,
            // the second time Yes takes us in.
            other.Send(new PKS_CZ_NEED_TEAM_HELP { step = 1 });
            Client.Click("Panel_MessageBox(Clone)/Button_No");
            Client.Frames(15);
            Assert.False(TeamManager.InTeam);
            other.Send(new PKS_CZ_NEED_TEAM_HELP { step = 1 });
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            Client.Until(() => TeamManager.InTeam, 10, "the team");
            Assert.Equal(other.Uid, TeamManager.myTeam.captainUid);
            SeesBoth(other);
            Assert.Equal("Tester", other.Get<PKS_ZC_TEAM_MEMBER>().charName);   // and the captain's list takes us

            // Going to the barrack tells the captain we went offline, and coming back that we are
            // online again; the HUD list then shows no offline mark.
            StartTests.BackToBarrack();
            Assert.Equal(Me, other.Get<PKS_ZC_TEAM_MEMBER_OFFLINE>().memberUid);
            StartTests.EnterSelected();
            SeesBoth(other);
            Assert.DoesNotContain("Sprite_Offline", Client.Screen("Widget_Team"));   // both online
            Assert.Equal(Me, other.Get<PKS_ZC_TEAM_MEMBER_ONLINE>().memberUid);
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void The_captain_kicks_a_member_who_asked_to_join()
    {
        using var other = new Other();
        try
        {
            CreateTeam();
            Joins(other);
            MemberButton(other, "Button_Kick");
            // The kicked member is told with its own uid.
            Assert.Equal(other.Uid, other.Get<PKS_ZC_KICK_TEAM_MEMBER>().kickUid);
            Client.Until(() => !TeamManager.myTeam.IsContainsMember(other.Uid), 10, "the kick");
            Assert.True(TeamManager.IsCaptain);
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_team_listing_is_browsed_by_dungeon_and_unpublished_and_published_again()
    {
        using var other = new Other();
        // The other player leads a team of type 2201 of their own, which the assertion below finds
        // in the list our dungeon screen loads.
        other.Send(new PKS_CZ_CREATE_TEAM { teamType = 2201 });
        other.Get<PKS_ZC_CREATE_TEAM>();
        try
        {
            CreateTeam();
            Assert.Contains(TeamManager.teamList, t => t.captainUid == other.Uid);

            // Unpublishing takes our team out of what another player's list request returns;
            // publishing puts it back.
            Client.Click("Panel_TeamNormalDungeon(Clone)/Unpublish");
            Client.Until(() => !TeamManager.IsPublished, 10, "unpublishing");
            Assert.False(Lists(other, Me));

            Client.Click("Panel_TeamNormalDungeon(Clone)/Publish");
            Client.Until(() => TeamManager.IsPublished, 10, "publishing");
            Assert.True(Lists(other, Me));
        }
        finally { other.Send(new PKS_CZ_QUIT_TEAM()); LeaveTeam(); }
    }

    [Fact]
    public void The_captaincy_is_handed_to_a_member_and_back_after_our_yes()
    {
        using var other = new Other();
        try
        {
            CreateTeam();
            Joins(other);
            // Handing the captaincy asks the member first; it passes only when the member agrees.
            MemberButton(other, "Button_Captain");
            other.Get<PKS_ZC_ASK_TRANSFER_CAPTAIN>();
            other.Send(new PKS_CZ_ANSWER_TRANSFER_CAPTAIN { captainUid = other.Uid, agree = true });
            Client.Until(() => TeamManager.myTeam.captainUid == other.Uid, 10, "the new captain");
            Assert.False(TeamManager.IsCaptain);

            // The new captain hands it back, and we accept through the message box.
            other.Send(new PKS_CZ_TRANSFER_CAPTAIN { memberUid = Me });
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            Client.Until(() => TeamManager.IsCaptain, 10, "the captaincy back");
            Assert.Equal(Me, TeamManager.myTeam.captainUid);
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_captaincy_offer_left_unanswered_closes_after_30_seconds_and_is_accepted()
    {
        using var other = Captain();
        try
        {
            JoinInvitedBy(other);
            other.Send(new PKS_CZ_TRANSFER_CAPTAIN { memberUid = Me });
            Client.WaitFor("Panel_MessageBox(Clone)/Button_Yes", 10);
            Client.Frames(880); // 29 s of frames: the prompt still waits
            Assert.True(Toast("TeamTransCaptain"));
            // Left unanswered, the prompt closes by itself and the captaincy comes to us, after
            // which its toast is gone.
            Client.Until(() => TeamManager.IsCaptain, 20, "the captaincy");
            Assert.False(Toast("TeamTransCaptain"));
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_member_who_is_not_captain_is_refused_publishing_and_kicking()
    {
        using var other = Captain();
        try
        {
            JoinInvitedBy(other);
            OpenTeamDungeon();
            // As a member, Unpublish is refused with TeamNotCaptain.
            Client.Click("Panel_TeamNormalDungeon(Clone)/Unpublish");
            Client.Until(() => Toast("TeamNotCaptain"), 10, "the refusal");
            // The kick button does nothing for a member: 15 frames later the captain is still in,
            // and the team is still published to others.
            MemberButton(other, "Button_Kick");
            Client.Frames(15);
            Assert.True(TeamManager.myTeam.IsContainsMember(other.Uid));
            Assert.True(Lists(other, other.Uid));
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void Create_pressed_while_in_a_team_is_refused_and_after_a_channel_change_the_team_lists_each_of_us_once()
    {
        using var other = new Other();
        const string menu = "Panel_PlayerInfoSimple(Clone)/Widget_Menu/";
        try
        {
            JoinInvitedBy(other);
            OpenTeamDungeon();
            // Create is pressed while already in a team, then the dungeon screen is closed.
            Client.Click("Panel_TeamNormalDungeon(Clone)/Create");
            Client.Frames(15);
            Client.Click("Panel_TeamNormalDungeon(Clone)/Close");
            // The channel is switched through the player menu's popup list, whose items are the
            // localized channel names.
            Client.Click(menu + "Sprite_menu");
            Client.Type(menu + "PopupList_mapBranch", "频道 2");
            Client.Until(() => PLAYER.Channel == 2, 10, "channel 2");
            WorldTests.Loaded(2);
            SeesBoth(other);
            // Each member exactly once: the order puts Tester first, since false sorts before
            // true, and the other after.
            Assert.Equal(new[] { "Tester", other.Name }, TeamManager.myTeam.memberList.Select(m => m.name).OrderBy(n => n != "Tester"));
        }
        finally
        {
            // Back to channel 1 and the menu closed whatever happened, before leaving the team.
            Client.Type(menu + "PopupList_mapBranch", "频道 1");
            Client.Until(() => PLAYER.Channel == 1, 10, "channel 1");
            WorldTests.Loaded(2);
            Client.Click(menu + "Sprite_menu");
            LeaveTeam();
        }
    }

    // The other player leaves the world for the barrack and comes back on the same connection.
    static void Away(Other o) => o.Send(new PKS_CZ_BACK_TO_BARRACK());
    static void Back(Other o)
    {
        // Re-enters with the token carried by the server's BACK_TO_BARRACK answer, on the same
        // connection, and waits to be in the zone again.
        o.Send(new PKS_CZ_ENTER_WORLD { character_uid = o.Uid, CAPTCHA = o.Get<PKS_ZC_BACK_TO_BARRACK>().token });
        o.Get<PKS_ZC_ENTER_ZONE>();
    }

    [Fact]
    public void Following_the_captain_is_answered_and_refused_once_the_captain_is_offline()
    {
        using var other = Captain();
        try
        {
            JoinInvitedBy(other);
            Client.Click("Widget_Team/Button_Follow");
            // 30 frames give a refusal time to show; none must.
            Client.Frames(30);
            Assert.False(Toast("TeamFollowFail"));

            Away(other);
            // With the captain gone to the barrack the captaincy passes to us, and following has
            // no one to follow.
            Client.Until(() => TeamManager.IsCaptain, 10, "the captaincy passing on");
            Client.Click("Widget_Team/Button_Follow");
            Client.Until(() => Toast("TeamFollowFail"), 10, "the refusal");
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_member_going_offline_and_back_shows_in_the_team()
    {
        using var other = new Other();
        try
        {
            CreateTeam();
            Joins(other);
            // The member entry is kept, so the test watches the same object change its online
            // flag.
            TeamMember member = TeamManager.myTeam.memberList.Single(m => m.uid == other.Uid);
            Assert.True(member.isOnline);
            Away(other);
            Client.Until(() => !member.isOnline, 10, "offline");
            Assert.True(TeamManager.IsCaptain);
            Back(other);
            Client.Until(() => member.isOnline, 10, "online again");
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_members_hp_lost_to_a_hit_and_back_on_revive_shows_in_the_team()
    {
        using var other = Captain();
        using var foe = new Other();
        try
        {
            JoinInvitedBy(other);
            // The HP slider in the other player's HUD slot, full at first.
            UISlider hp = Client.Until(() => Client.WaitFor("Widget_Team").GetComponentsInChildren<UILabel>().FirstOrDefault(l => l.text == other.Name)?.transform.parent, 10, "the slot").Find("Slider_Hp").GetComponent<UISlider>();
            Assert.Equal(1f, hp.value);
            // Both players report the map as loaded before one attacks the other.
            foreach (var o in new[] { other, foe }) o.Send(new PKS_CZ_MAP_LOADING_DONE { mapId = 4 });
            foe.Send(new PKS_CZ_CHARACTER_ATTACK { target_instance_id = other.Uid });
            Client.Until(() => hp.value < 1f, 10, "the hit");
            // One hit leaves the bar at 0.9, compared to 3 decimal places.
            Assert.Equal(0.9f, hp.value, 3);
            // Reviving brings the bar back to full.
            other.Send(new PKS_CZ_REVIVE());
            Client.Until(() => hp.value == 1f, 10, "the revive");
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_duel_asked_from_the_action_menu_is_refused_and_one_asked_by_the_other_is_fought()
    {
        using var other = new Other();
        OpenFriends("Tab_Nearby");
        Click(Row(other.Name).transform.Find("Sprite_Bg").gameObject);
        Client.Click("Panel_Communicate(Clone)/Sprite_Fight");
        CloseFriends();
        // The challenge reaches the other with us as source; their refusal shows the RefuseFun
        // message with their name.
        Assert.Equal(Me, other.Get<PKS_ZC_ASK_PVP_CHALLENGE>().sourceUid);
        other.Send(new PKS_CZ_ANSWER_PVP_CHALLENGE { sourceUid = Me, agree = false });
        Client.Until(() => Client.Screen().Contains(string.Format(TEXT.MESSAGE("RefuseFun"), other.Name)), 10, "the refusal");

        // Their own challenge to us is accepted through the check box prompt, and they are told it
        // was agreed.
        other.Send(new PKS_CZ_PVP_CHALLENGE { destUid = Me });
        Client.Click("Panel_MessageBoxCheckBox(Clone)/Button_Yes");
        Assert.True(other.Get<PKS_ZC_PVP_CHALLENGE>().agree);
        Client.Until(() => Singleton<JJCManager>.inst.isJJC, 10, "the duel");
        // The duel screen's player label shows the other player's name.
        Assert.Equal(other.Name, Client.WaitFor("Panel_PVP(Clone)/Widget_Hud_Player/Label_name").GetComponent<UILabel>().text);
        // Confirming the result returns to the zone, with a limit of 20 for the reload; 30 frames
        // later the duel panel must be gone.
        Client.Click("Panel_ArenaResult(Clone)/Confirm");
        Client.Until(() => !Singleton<JJCManager>.inst.isJJC && Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null, 20, "back in the world");
        Client.Frames(30);
        Assert.False(UI.IsPanelVisible<Panel_PVP>());
    }

    [Fact]
    public void A_captain_whose_connection_drops_is_offline_to_the_team_and_her_member_leads_and_cannot_follow()
    {
        // Not in a using: it is disposed in the test to drop the connection, and again in finally
        // in case the test stopped before that.
        var other = Captain();
        try
        {
            JoinInvitedBy(other);
            // The captain's member entry is kept to check its online flag after the drop.
            TeamMember captain = TeamManager.myTeam.memberList.Single(m => m.uid == other.Uid);
            other.Dispose();   // the captain's connection drops
            Client.Until(() => TeamManager.IsCaptain, 10, "the captaincy passing on");
            Assert.Equal(Me, TeamManager.myTeam.captainUid);
            Assert.False(captain.isOnline);
            Client.Click("Widget_Team/Button_Follow");
            Client.Until(() => Toast("TeamFollowFail"), 10, "the refusal");
        }
        finally { other.Dispose(); LeaveTeam(); }
    }

    [Fact]
    public void A_captain_back_from_the_barrack_after_her_captaincy_passed_on_leads_no_more_and_has_no_entry_button()
    {
        using var other = new Other();
        try
        {
            CreateTeam();
            Joins(other);
            // Our barrack trip passes the captaincy to the other, whose offline message names them
            // as captain; back in, we lead no more.
            StartTests.BackToBarrack();
            Assert.Equal(other.Uid, other.Get<PKS_ZC_TEAM_MEMBER_OFFLINE>().captainUid);
            StartTests.EnterSelected();
            Client.Until(() => TeamManager.myTeam?.captainUid == other.Uid && !TeamManager.IsCaptain, 10, "the new captain, not we");
            OpenTeamDungeon();
            // Our row still shows its leave button, but as a member it has no entry button.
            Client.Until(() => Client.Screen(TeamRow).Contains("Sprite_Leave"), 10, "our row");
            Assert.DoesNotContain("Sprite_Entry", Client.Screen(TeamRow));
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_family_line_holding_the_help_call_words_without_a_place_shows_as_plain_text()
    {
        Client.InZone();
        using var other = new Other();
        NET.GAME_REQ.FamilyCreate("Talkers" + other.Uid, "");
        try
        {
            string family = Client.Until(() => ChatManager.Inst.GetWildCardArray()[3] is string w && w.EndsWith(FamilyManager.Inst.RealTimeFamilyId.ToString()) && FamilyManager.Inst.RealTimeFamilyId > 0
                && PLAYER.LogChannelQue.Count == 0 && PLAYER.LogChannelStateInfo == PLAYER.LogChannelState.Done ? w : null, 10, "the family channel");
            using var peer = new ImPeer(other, family);
            // The call words with no place fields after them.
            peer.Send(YunvaIM.ProtocolEnum.IM_CHANNEL_TEXTMSG_REQ, 1, "[Family call] Help needed? Not yet", 3, family, 4, "10::" + other.Uid + ":0:" + (int)DEF_CHAT.Type.Family, 5, "x4");
            Client.Click("Widget_Chat/ScrollView");
            Client.Click("Panel_ChatAbove(Clone)/Tabs/Family");
            ChatCallMsg line = Client.Until(() => UI.GetPanel<Panel_ChatAbove>().transform.Find("Channel_Family").GetComponentsInChildren<ChatCallMsg>()
                .FirstOrDefault(c => c.Info.playerInfo.NickName == other.Name), 10, "their line");
            // The text shows just as sent and the help button stays hidden.
            Assert.Equal("[Family call] Help needed? Not yet", line.transform.Find("Label_Content").GetComponent<UILabel>().text);
            Assert.False(line.transform.Find("Sprite_Help").gameObject.activeSelf);
        }
        finally
        {
            UI.GetPanel<Panel_ChatAbove>().SetVisible(false);
            if (FamilyManager.Inst.RealTimeFamilyId != -1) { FamilyManager.Inst.Quit(); Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes"); }
            Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1, 10, "leaving the family");
        }
    }

    [Fact]
    public void A_join_request_answered_after_we_left_our_team_closes_its_prompt()
    {
        using var other = new Other();
        try
        {
            CreateTeam();
            // A join request opens its prompt; we leave the team before answering it.
            other.Send(new PKS_CZ_JOIN_TEAM { memberUid = Me });
            Client.WaitFor("Panel_MessageBox(Clone)/Button_Yes");
            Client.Click(TeamRow + "/Sprite_Leave");
            Client.Until(() => !TeamManager.InTeam, 10, "leaving");
            // Saying yes after leaving closes the prompt and leaves no message box open.
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            Assert.Null(Player.ScreenText.Find("Panel_MessageBox(Clone)"));
        }
        finally { LeaveTeam(); }
    }

    [Fact]
    public void A_join_request_refused_for_a_full_team_and_made_again_after_a_member_left_gets_a_prompt_that_times_out()
    {
        using var first = new Other();
        using var second = new Other();
        using var third = new Other();
        using var applicant = new Other();
        try
        {
            // With us and two members, the applicant's prompt waits while a third accepts an
            // invitation from us and fills the team.
            CreateTeam();
            Joins(first);
            Joins(second);
            applicant.Send(new PKS_CZ_JOIN_TEAM { memberUid = Me });
            Client.WaitFor("Panel_MessageBox(Clone)/Button_Yes");
            third.Send(new PKS_CZ_ANSWER_INVITE_JOIN_TEAM { captainUid = Me, agree = true });
            Client.Until(() => TeamManager.myTeam.IsFull, 10, "a full team");
            // The full-team panel is dismissed, then yes on the applicant's earlier prompt is
            // refused with the TeamFull toast.
            Client.Click("Panel_TeamFull(Clone)/Sprite_Cancel");
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            Assert.True(Toast("TeamFull"));
            // The third leaves and the applicant asks again; left unanswered for 31 s of frames,
            // the prompt closes by itself.
            third.Send(new PKS_CZ_QUIT_TEAM());
            Client.Until(() => !TeamManager.myTeam.IsFull, 10, "a free place");
            applicant.Send(new PKS_CZ_JOIN_TEAM { memberUid = Me });
            Client.WaitFor("Panel_MessageBox(Clone)/Button_Yes");
            Client.Frames(31 * 30);
            Assert.Null(Player.ScreenText.Find("Panel_MessageBox(Clone)"));
        }
        finally { LeaveTeam(); }
    }
}
