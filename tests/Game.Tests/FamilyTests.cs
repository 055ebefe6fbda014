using System;
using System.Net.Sockets;
using GameServer;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;
using UnityEngine.Internal;
using Xunit;

// Sections O (family), P (camp), W (wedding) and the honour battle. A second player is a raw
// connection to the zone stand-in speaking the Protocol assembly's messages.
public class FamilyTests
{
    const string Box = "Panel_MessageBoxInfo1(Clone)/Button_Yes";

    [Fact]
    public void P1_join_a_camp_and_switch_it_refused_while_in_a_family()
    {
        Client.InZone();
        LeaveFamily();
        if (!PLAYER.IsAlreadyJoin)
        {
            OpenGuild();
            Client.Click("Panel_CampSelect(Clone)/Sprite_selectL");
            Client.Click(Box);
            Client.Until(() => PLAYER.IsAlreadyJoin);
            Assert.Equal(1, FamilyArea.CampOf(Me));
            CloseCamp();
        }
        int camp = FamilyArea.CampOf(Me);
        SwitchCamp();
        Client.Until(() => FamilyArea.CampOf(Me) == 3 - camp);
        Assert.Equal(3 - camp, (int)PLAYER.campType);
        CloseCamp();

        CreateFamily("Refusers");
        SwitchCamp();
        Client.Frames(20);
        Assert.Equal(3 - camp, FamilyArea.CampOf(Me));
        LeaveFamily();
    }

    [Fact]
    public void O3_create_a_family_edit_its_announcement_and_leave_it()
    {
        EnsureCamp();
        LeaveFamily();
        OpenFamilyPage();
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 0;
        Client.Click("Panel_Camp(Clone)/Family/List/Create");
        Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Oaks");
        Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
        Client.Frames(10);
        Assert.Equal(-1, FamilyManager.Inst.RealTimeFamilyId);   // not enough gold: nothing is sent
        Client.Click("Panel_MessageBox(Clone)/Button_No");
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 1000;
        Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Oa");
        Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
        Client.Frames(10);
        Assert.Equal(-1, FamilyManager.Inst.RealTimeFamilyId);   // name too short
        Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Oaks");
        Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
        Client.Until(() => FamilyManager.Inst.CurInfo != null && UI.IsPanelVisible<Panel_FamilyDetail>());
        Assert.Equal("Oaks", FamilyManager.Inst.CurInfo.Name);
        Assert.True(FamilyManager.Inst.PlayerIsTop());

        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Word");   // the tab that shows the announcement
        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Edit");
        Client.Type("Panel_FamilyDetail(Clone)/Left/Word/Input", "Meet at eight");
        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Confirm");
        Client.Until(() => FamilyManager.Inst.CurInfo.Announcement == "Meet at eight");
        Assert.Contains("Meet at eight", Client.Screen("Panel_FamilyDetail(Clone)"));

        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Quit");
        Client.Click(Box);
        Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1);
        Assert.Null(FamilyManager.Inst.CurInfo);
        CloseCamp();
    }

    [Fact]
    public void O2_O4_another_player_applies_and_the_leader_accepts()
    {
        CreateFamily("Elms");
        int fid = FamilyManager.Inst.RealTimeFamilyId;
        using var other = new Other("Applicant");
        other.Send(new PKS_CZ_JOIN_FAMILY { fid = fid });
        Assert.Equal(1, other.Read<PKS_ZC_JOIN_FAMILY>().result);
        Client.Until(() => FamilyManager.Inst.HasApplyEvent);

        Client.Click("Panel_FamilyDetail(Clone)/Sprite_ApplyList");
        Client.WaitFor("Panel_FamilyApplyList(Clone)/ScrollView/Grid");
        Assert.Contains("Applicant", Client.Screen("Panel_FamilyApplyList(Clone)"));
        Client.Click("Panel_FamilyApplyList(Clone)/ScrollView/Grid/ListItem_FamilyApply(Clone)/Sprite_Accept");
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic.ContainsKey(other.Uid));
        Assert.Empty(FamilyManager.Inst.ApplyList);
        Assert.Equal(fid, other.Read<PKS_ZC_FAMILY_NOTIFY>().fild);
        Client.Click("Panel_FamilyApplyList(Clone)/Close");
        LeaveFamily();
    }

    [Fact]
    public void O1_find_another_players_family_and_apply_to_it()
    {
        EnsureCamp();
        LeaveFamily();
        using var other = new Other("Chief");
        string name = "Pines" + other.Uid;
        other.Send(new PKS_CZ_CREATE_FAMILY { name = name, declaration = "" });
        int fid = other.Read<PKS_ZC_CREATE_FAMILY>().fid;
        OpenFamilyPage();
        Client.Type("Panel_Camp(Clone)/Family/List/Search/Input", name);
        Client.Click("Panel_Camp(Clone)/Family/List/Search/Button");
        Client.Until(() => FamilyManager.Inst.FamilyList.Count == 1 && FamilyManager.Inst.FamilyList[0].ID == fid);
        Assert.Contains(name, Client.Screen("Panel_Camp(Clone)/Family/List"));

        Client.Click("Panel_Camp(Clone)/Family/List/ScrollView/Grid/ListItem_FamilyItem(Clone)/Sprite_Detail");
        Client.Click("Panel_FamilyInfo(Clone)/Sprite_Apply");
        Assert.Equal(Me, other.Read<PKS_ZC_NEW_FAMILY_APPLICANT>().uid);
        Client.Until(() => FamilyManager.Inst.FamilyList[0].Applied);
        Assert.False(UI.IsPanelVisible<Panel_FamilyInfo>());
        CloseCamp();
    }

    [Fact]
    public void O5_the_leader_makes_a_member_second()
    {
        using var other = Recruit("Helper");
        OpenMember(other.Name);
        Client.Click("Panel_FamilyMemOp(Clone)/Sprite_Job");
        Client.Click("Panel_FamilyJobOp(Clone)/Sprite_Second");
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic[other.Uid].JobType == FamilyMemberInfo.Type.Second);
        Assert.Contains(other.Name, Client.Screen("Panel_FamilyDetail(Clone)"));
        LeaveFamily();
    }

    [Fact]
    public void O6_the_leader_removes_a_member()
    {
        using var other = Recruit("Idler");
        OpenMember(other.Name);
        Client.Click("Panel_FamilyMemOp(Clone)/Sprite_MoveAway");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => !FamilyManager.Inst.CurInfo.MemDic.ContainsKey(other.Uid));
        Assert.Equal(-1, other.Read<PKS_ZC_FAMILY_NOTIFY>().fild);
        Assert.DoesNotContain(other.Name, Client.Screen("Panel_FamilyDetail(Clone)"));
        LeaveFamily();
    }

    [Fact]
    public void O10_practise_a_family_skill_with_contribution()
    {
        CreateFamily("Yews");
        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Practice");
        var exp = Client.WaitFor("Panel_FamilyPractice(Clone)/Select/Exp").GetComponent<UILabel>();
        PLAYER.Currrencise[CurrenciesType.FamilyContribution] = 0;
        Client.Click("Panel_FamilyPractice(Clone)/PracticeOne");   // no contribution: refused
        Client.Frames(10);
        Assert.Equal("0", exp.text);
        PLAYER.Currrencise[CurrenciesType.FamilyContribution] = 50;
        Client.Click("Panel_FamilyPractice(Clone)/PracticeOne");
        Client.Until(() => exp.text == "10");
        Client.Click("Panel_FamilyPractice(Clone)/Close");
        LeaveFamily();
    }

    [Fact]
    public void P3_vote_for_a_candidate_once()
    {
        EnsureCamp();
        using var other = new Other("Candidate");
        other.Send(new PKS_CZ_JOININ_CAMP { CampId = FamilyArea.CampOf(Me) });
        other.Read<PKS_ZC_JOININ_CAMP>();
        other.Send(new PKS_CZ_CAMP_RUNFOR());
        Assert.Equal(PKS_ZC_CAMP_RUNFOR.RESULT.SUCCESS, other.Read<PKS_ZC_CAMP_RUNFOR>().Result);

        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Camp/Vote");
        Client.WaitFor("Panel_CampVote(Clone)");
        Assert.Contains("Candidate", Client.Screen("Panel_CampVote(Clone)"));
        string item = "Panel_CampVote(Clone)/Scroll View/Grid/ListItem_CampVote(Clone)/Sprite_Vote";
        Client.Click(item);
        Client.Until(() => CampManager.Candidates[other.Uid].VoteCnt == 1);
        Client.Click(item);
        Client.Frames(20);
        Assert.Equal(1, CampManager.Candidates[other.Uid].VoteCnt);   // no second vote
        Client.Click("Panel_CampVote(Clone)/Sprite_Close");
        CloseCamp();
    }

    [Fact]
    public void P4_pay_homage_to_the_leader_with_gold()
    {
        EnsureCamp();
        using var leader = new Other("Leader");
        using var voter = new Other("Voter");
        foreach (var o in new[] { leader, voter })
        {
            o.Send(new PKS_CZ_JOININ_CAMP { CampId = FamilyArea.CampOf(Me) });
            o.Read<PKS_ZC_JOININ_CAMP>();
        }
        leader.Send(new PKS_CZ_CAMP_RUNFOR());
        leader.Read<PKS_ZC_CAMP_RUNFOR>();
        voter.Send(new PKS_CZ_CAMP_VOTE { PcUid = leader.Uid });
        voter.Read<PKS_ZC_CAMP_VOTE>();
        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Camp/Worship");
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 999;
        Assert.NotEqual("", Client.WaitFor("Panel_Worship(Clone)/Label_Name").GetComponent<UILabel>().text);
        Client.Click("Panel_Worship(Clone)/Sprite_MemberGold");   // the cost is 1000: refused, the coin shop is offered
        Client.Click("Panel_MessageBox(Clone)/Button_No");
        Assert.True(Client.WaitFor("Panel_Worship(Clone)/Sprite_MemberGold").activeSelf);
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 1000;
        Client.Click("Panel_Worship(Clone)/Sprite_MemberGold");
        Client.Until(() => !Client.WaitFor("Panel_Worship(Clone)").transform.Find("Sprite_MemberGold").gameObject.activeSelf);
        Client.Click("Panel_Worship(Clone)/Sprite_Mask");
        CloseCamp();
    }

    [Fact]
    public void P5_claim_the_fame_reward()
    {
        EnsureCamp();
        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Camp/Celebrity");
        Client.Click("Panel_CampCelebrity(Clone)/Sprite_Get");
        Client.Until(() => CampManager.isGetCelebrityReward);
        Assert.Equal("ranktex_bg", Client.WaitFor("Panel_CampCelebrity(Clone)/Sprite_Get").GetComponent<UISprite>().spriteName);
        Client.Click("Panel_CampCelebrity(Clone)/Sprite_Mask");
        CloseCamp();
    }

    [Fact]
    public void W1_a_proposal_is_answered_yes()
    {
        EnsureCamp();
        using var other = new Other("Suitor");
        other.Send(new PKS_CZ_LOVER_GET_MARRIED_REQUSET { loverUid = Me, weddingTime = "20:30" });
        Assert.Equal(PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT.SUCCESS, other.Read<PKS_ZC_LOVER_GET_MARRIED_REQUSET>().Result);
        Client.Click(Box);
        var answer = other.Read<PKS_ZC_LOVER_GET_MARRIED_ANSWER>();
        Assert.Equal(PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.AGREE, answer.Result);
        Client.Until(() => WeddingManager.inst.weddingTime == "20:30");
    }

    static int Me => PLAYER.current_character_uid;

    // What the menu's guild button does (Widget_Action_new, "Sprite_Guild").
    static void OpenGuild()
    {
        if (PLAYER.IsAlreadyJoin) { var p = UI.GetPanel<Panel_Camp>(); p.Init(0); p.SetVisible(true); }
        else { var p = UI.GetPanel<Panel_CampSelect>(); p.Init(false); p.SetVisible(true); }
        Client.Frames(2);
    }

    static void SwitchCamp()
    {
        var p = UI.GetPanel<Panel_CampSelect>(); p.Init(false); p.SetVisible(true);
        Client.Click("Panel_CampSelect(Clone)/Sprite_Change");
        Client.Click(Box);
    }

    static void CloseCamp()
    {
        foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_Camp>(), UI.GetPanelExist<Panel_CampSelect>(), UI.GetPanelExist<Panel_FamilyDetail>(), UI.GetPanelExist<Panel_FamilyCreate>(),
            UI.GetPanelExist<Panel_FamilyMemOp>(), UI.GetPanelExist<Panel_FamilyJobOp>(), UI.GetPanelExist<Panel_FamilyInfo>(), UI.GetPanelExist<Panel_Worship>(), UI.GetPanelExist<Panel_CampCelebrity>() })
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
        Client.Frames(2);
    }

    static void EnsureCamp()
    {
        Client.InZone();
        if (PLAYER.IsAlreadyJoin) return;
        OpenGuild();
        Client.Click("Panel_CampSelect(Clone)/Sprite_selectR");
        Client.Click(Box);
        Client.Until(() => PLAYER.IsAlreadyJoin);
        CloseCamp();
    }

    static void OpenFamilyPage()
    {
        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Tab/Family");
        Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1 ? Player.ScreenText.Find("Panel_Camp(Clone)/Family/List") != null : UI.IsPanelVisible<Panel_FamilyDetail>());
    }

    // Leaves the family page open on the new family's detail.
    static void CreateFamily(string name)
    {
        EnsureCamp();
        LeaveFamily();
        OpenFamilyPage();
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 1000;
        Client.Click("Panel_Camp(Clone)/Family/List/Create");
        Client.Type("Panel_FamilyCreate(Clone)/Title/Input", name);
        Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
        Client.Until(() => FamilyManager.Inst.CurInfo != null && UI.IsPanelVisible<Panel_FamilyDetail>());
    }

    // A family of the player's own with the other player as a normal member; the detail page open.
    static Other Recruit(string name)
    {
        CreateFamily(name.Substring(0, 4) + "s");
        var other = new Other(name);
        other.Send(new PKS_CZ_JOIN_FAMILY { fid = FamilyManager.Inst.RealTimeFamilyId });
        other.Read<PKS_ZC_JOIN_FAMILY>();
        FamilyManager.Inst.SendAcceptMsg(other.Uid);
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic.ContainsKey(other.Uid));
        other.Read<PKS_ZC_FAMILY_NOTIFY>();
        return other;
    }

    // Clicks the member's row on the family page.
    static void OpenMember(string name)
    {
        Transform grid = Client.WaitFor("Panel_FamilyDetail(Clone)/Right/ScrollView/Grid").transform;
        for (int i = 0; i < grid.childCount; i++)
            if (grid.GetChild(i).gameObject.activeSelf && Player.ScreenText.Show(grid.GetChild(i).gameObject).Contains(name))
            {
                Assert.True(UICamera.Click(grid.GetChild(i).Find("Sprite_Bg").gameObject));
                Client.Frames(2);
                return;
            }
        Assert.Fail("no row of " + name);
    }

    static void LeaveFamily()
    {
        Client.InZone();
        if (FamilyManager.Inst.RealTimeFamilyId != -1)
        {
            FamilyManager.Inst.Quit();
            Client.Click(Box);
            Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1);
        }
        CloseCamp();
    }

    // A second player: a new character of its own account, entered into the zone over its own connection.
    sealed class Other : IDisposable
    {
        public readonly int Uid;
        public readonly string Name;
        readonly TcpClient tcp;
        readonly NetworkStream s;

        public Other(string name)
        {
            var w = Client.Server;
            int token;
            lock (w)
            {
                Name = name += w.NextUid;
                var a = new Account { Uid = w.NextUid++, Id = name, Password = "x" };
                a.Characters.Add(new PKS_BC_CHARACTER_INFO { uid = Uid = w.NextUid++, charName = name, jobID = "1", level = 10 });
                w.Accounts[name] = a;
                w.Tokens[token = w.NextToken++] = a;
            }
            tcp = new TcpClient("127.0.0.1", w.ZonePort);
            s = tcp.GetStream();
            Send(new PKS_CZ_ENTER_WORLD { character_uid = Uid, CAPTCHA = token });
            Read<PKS_ZC_ENTER_WORLD>();
        }

        public void Send(object m) { byte[] f = Wire.Frame(m); s.Write(f, 0, f.Length); }

        // Runs the client's frames until a message of type T comes; others are skipped.
        public T Read<T>() where T : class
        {
            return Client.Until(() =>
            {
                while (s.DataAvailable)
                {
                    Assert.True(Wire.ReadFrame(s, out uint id, out byte[] body));
                    if (Wire.IdOf(typeof(T)) == id) return (T)Wire.Read(typeof(T), body);
                }
                return null;
            }, 20, typeof(T).Name);
        }

        public void Dispose() => tcp.Dispose();
    }
}
