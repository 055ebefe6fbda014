/*
 * End-to-end xUnit tests that drive the game client through its screens (clicks, typing and
 * Client.Until waits on panel paths) to exercise camps, families, blessings, totems, weddings,
 * family wars, the camp build task and their rewards. Where a second player is needed, an Other
 * opens its own TCP connection to the zone server. It registers an account and character in
 * Client.Server's tables and exchanges Protocol messages framed by Wire. All tests share one
 * client and its tester character, so each puts things back in finally blocks: it hides panels,
 * leaves the family, warps back to the saved town, or deletes a throwaway character made by
 * StartTests.NewCharacterAt. Family-war tests rewrite FamilyBattleManager's KeyValuePair<int,
 * DateTime> schedule fields by reflection to force a phase, then restore the saved values and
 * state. Helpers such as EnsureCamp, LeaveFamily and CreateFamily bring the player to a known
 * state whatever an earlier test left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;
using UnityEngine.Internal;
using Xunit;

// The family, the camp, the wedding and the honour battle. A second player is a raw
// connection to the zone stand-in speaking the Protocol assembly's messages.
public class FamilyTests
{
    /// <summary>
    /// The Yes button of the confirmation box that most choices here raise (camp pick, quit,
    /// proposal, date choice).
    /// </summary>
    const string Box = "Panel_MessageBoxInfo1(Clone)/Button_Yes";
    /// <summary>
    /// Path prefix of the shop's item-detail panel, joined with button names such as Sprite_Buy,
    /// Sprite_Max or Sprite_Btn+.
    /// </summary>
    const string Detail = "Panel_ShopChildren(Clone)/Panel_ShopDetail/";

    [Fact]
    public void Join_a_camp_at_random_for_its_diamonds_and_switch_it_for_its_diamonds_refused_without_them_or_while_in_a_family()
    {
        // A throwaway character, so the 50 asserted below is its whole diamond balance and not an
        // addition to the tester's.
        StartTests.NewCharacterAt(1, "RandomCamper");
        try
        {
            // Sprite_Random is the camp choice that pays diamonds; the other tests default to
            // Sprite_selectR, which pays none.
            EnsureCamp("Sprite_Random");
            Assert.Equal(50, PLAYER.Currrencise[CurrenciesType.Diamond]);   // CampConfig's RandomReward
        }
        finally { StartTests.DeleteAndBackToTester("RandomCamper"); }

        StartTests.NewCharacterAt(1, "Switcher");   // the month card's diamonds of the day are its own
        try
        {
            Client.InZone();
            LeaveFamily();
            // The character may already be in a camp; only when it isn't is the left camp picked
            // by hand, showing that a chosen camp pays nothing.
            if (!PLAYER.IsAlreadyJoin)
            {
                OpenGuild();
                Client.Click("Panel_CampSelect(Clone)/Sprite_selectL");
                Client.Click(Box);
                Client.Until(() => PLAYER.IsAlreadyJoin);
                // The left button gives camp 1; camps are numbered 1 and 2 throughout this class.
                Assert.Equal(1, FamilyArea.CampOf(Me));
                Assert.Equal(0, PLAYER.Currrencise[CurrenciesType.Diamond]);   // a chosen camp pays nothing
                CloseCamp();
            }
            // With two camps, 3 - camp is always the other one: from camp 1 the switch goes to 2,
            // from 2 to 1.
            int camp = FamilyArea.CampOf(Me);
            SwitchCamp();   // CampConfig's ReplaceCost, 100 diamonds: refused without them
            // The refusal shows as a message box whose text contains the NOTENOUGH_DIAMOND
            // message, which NotNow then dismisses.
            Assert.Contains(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click(NotNow);
            CloseCamp();
            // Tops up the diamonds before the paid switch; the balance is read only afterwards so
            // the check below measures the 100-diamond cost alone.
            QuestTests.MonthCardDiamonds();
            int diamonds = PLAYER.Currrencise[CurrenciesType.Diamond];
            SwitchCamp();
            // Waits for the server's answer to move the player; for example from camp 2 to 3 - 2 =
            // 1.
            Client.Until(() => FamilyArea.CampOf(Me) == 3 - camp);
            Assert.Equal(diamonds - 100, PLAYER.Currrencise[CurrenciesType.Diamond]);
            // The player's own campType must agree with FamilyArea's view of the camp.
            Assert.Equal(3 - camp, (int)PLAYER.campType);
            CloseCamp();

            // Now in a family, the switch must be refused and the camp left unchanged.
            CreateFamily("Refusers");
            SwitchCamp();
            // A refusal brings no change to wait on, so a fixed number of frames passes before the
            // camp is checked.
            Client.Frames(20);
            Assert.Equal(3 - camp, FamilyArea.CampOf(Me));
            LeaveFamily();
        }
        finally { StartTests.DeleteAndBackToTester("Switcher"); }
    }

    [Fact]
    public void Create_a_family_for_its_gold_edit_its_announcement_and_leave_it_then_refused_at_50_gold()
    {
        StartTests.NewCharacterAt(1, "Founder");   // its gold is its own
        try
        {
            // A camp is needed before the family page can be opened, and LeaveFamily makes sure
            // the Create button is the one on screen.
            EnsureCamp();
            LeaveFamily();
            OpenFamilyPage();
            // Every later gold check in this test is relative to this balance, read before the
            // founding.
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
            Client.Click("Panel_Camp(Clone)/Family/List/Create");
            // Screen renders label text in double quotes, hence the escaped quotes around the
            // cost.
            Assert.Contains("\"100\"", Client.Screen("Panel_FamilyCreate(Clone)/Label_Coin"));   // FamilyConfig's CreateCost
            // A two-letter name, refused for length; nothing is sent back to wait on, so frames
            // pass and the family id must still be -1.
            Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Oa");
            Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
            Client.Frames(10);
            Assert.Equal(-1, FamilyManager.Inst.RealTimeFamilyId);   // name too short
            Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Rowans");
            Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
            // Waits for both the family data and the detail panel, since the detail page opens
            // only once the server has confirmed the founding.
            Client.Until(() => FamilyManager.Inst.CurInfo != null && UI.IsPanelVisible<Panel_FamilyDetail>());
            Assert.Equal("Rowans", FamilyManager.Inst.CurInfo.Name);
            // The founder of a family is its top member.
            Assert.True(FamilyManager.Inst.PlayerIsTop());
            Assert.Equal(gold - 100, PLAYER.Currrencise[CurrenciesType.GOLD]);

            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Word");   // the tab that shows the announcement
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Edit");
            Client.Type("Panel_FamilyDetail(Clone)/Left/Word/Input", "Meet at eight");
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Confirm");
            // Waits for the server's echo stored in CurInfo before checking that the screen shows
            // the new announcement.
            Client.Until(() => FamilyManager.Inst.CurInfo.Announcement == "Meet at eight");
            Assert.Contains("Meet at eight", Client.Screen("Panel_FamilyDetail(Clone)"));

            // Quitting asks for confirmation through the same Yes box as the other choices.
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Quit");
            Client.Click(Box);
            // -1 is the "no family" id, as LeaveFamily also tests; CurInfo is cleared with it.
            Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1);
            Assert.Null(FamilyManager.Inst.CurInfo);
            CloseCamp();

            Client.Click("Widget_Function/Sprite_Shop");   // spent down to 50: an ore for 50, then as many potions as 100 each buys
            ItemsTests.PickGoods("Iron Ore");
            Client.Click(Detail + "Sprite_Buy");
            // gold - 150 is the 100 the founding took plus the 50 for the ore; the detail panel
            // closing shows the purchase finished.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold - 150 && !UI.IsPanelVisible<Panel_ShopChildren>(), 10, "the ore bought");
            ItemsTests.PickGoods("Small Potion");
            // Max buys as many as the gold allows; for example from 1000, the founding leaves 900,
            // the ore 850, and eight potions at 100 leave 50.
            Client.Click(Detail + "Sprite_Max");
            Client.Click(Detail + "Sprite_Buy");
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == 50 && !UI.IsPanelVisible<Panel_ShopChildren>(), 10, "the potions bought");
            Client.Click("Panel_ShopSystem(Clone)/Sprite_Close");
            OpenFamilyPage();
            Client.Click("Panel_Camp(Clone)/Family/List/Create");
            Client.Type("Panel_FamilyCreate(Clone)/Title/Input", "Rowans");
            Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
            // With 50 gold left under the 100 create cost, the client asks whether to buy more
            // instead of founding.
            Assert.Contains("\"Not enough gold. Buy more?\"", Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click(NotNow);
            Client.Frames(10);
            // Nothing was founded and not a coin was taken by the refused attempt.
            Assert.Equal(-1, FamilyManager.Inst.RealTimeFamilyId);
            Assert.Equal(50, PLAYER.Currrencise[CurrenciesType.GOLD]);
        }
        finally { CloseCamp(); StartTests.DeleteAndBackToTester("Founder"); }
    }

    [Fact]
    public void Another_player_applies_and_the_leader_accepts()
    {
        // CreateFamily leaves the player as leader of a fresh family with its detail page open.
        CreateFamily("Elms");
        int fid = FamilyManager.Inst.RealTimeFamilyId;
        using var other = new Other("Applicant");
        // The second player applies over the wire; a result of 1 is an accepted application.
        other.Send(new PKS_CZ_JOIN_FAMILY { fid = fid });
        Assert.Equal(1, other.Read<PKS_ZC_JOIN_FAMILY>().result);

        Client.Click("Panel_FamilyDetail(Clone)/Sprite_ApplyList");
        // The apply list's grid is built after the panel opens, so it is waited for before its
        // text is read.
        Client.WaitFor("Panel_FamilyApplyList(Clone)/ScrollView/Grid");
        Assert.Contains("Applicant", Client.Screen("Panel_FamilyApplyList(Clone)"));
        // The only row, since the new family has just this one applicant.
        Client.Click("Panel_FamilyApplyList(Clone)/ScrollView/Grid/ListItem_FamilyApply(Clone)/Sprite_Accept");
        // Waits until the applicant's uid appears among the members, keyed by uid in MemDic.
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic.ContainsKey(other.Uid));
        Assert.Empty(FamilyManager.Inst.ApplyList);
        // The accepted player is told its new family id in PKS_ZC_FAMILY_NOTIFY's fild field.
        Assert.Equal(fid, other.Read<PKS_ZC_FAMILY_NOTIFY>().fild);
        Client.Click("Panel_FamilyApplyList(Clone)/Close");
        Client.Click("Panel_Camp(Clone)/Close");
        // Closing the camp window takes the family detail with it.
        Assert.False(UI.IsPanelVisible<Panel_FamilyDetail>());   // the family's detail goes with the camp window
        LeaveFamily();
    }

    [Fact]
    public void Find_another_players_family_and_apply_to_it()
    {
        EnsureCamp();
        LeaveFamily();
        using var rival = new Other("Rival");   // an older family of no camp, as the other's: the other's, once blessed, goes first
        // Names are suffixed with the uid so they stay unique on a server shared by every test.
        rival.Send(new PKS_CZ_CREATE_FAMILY { name = "Firs" + rival.Uid, declaration = "" });
        // Reading the reply makes sure the older family exists before the second one is founded.
        rival.Read<PKS_ZC_CREATE_FAMILY>();
        using var other = new Other("Chief");
        string name = "Pines" + other.Uid;
        other.Send(new PKS_CZ_CREATE_FAMILY { name = name, declaration = "" });
        int fid = other.Read<PKS_ZC_CREATE_FAMILY>().fid;
        // The blessing raises this family above the rival's in the list.
        other.Send(new PKS_CZ_FAMILY_BLESS());
        other.Read<PKS_ZC_FAMILY_BLESS>();
        OpenFamilyPage();
        Client.Until(() => FamilyManager.Inst.FamilyList.Exists(f => f.ID == fid && f.Rank == 1), 10, "the list's place");   // its place, not its id
        // A search by the full name narrows the list to a single family, the one checked below.
        Client.Type("Panel_Camp(Clone)/Family/List/Search/Input", name);
        Client.Click("Panel_Camp(Clone)/Family/List/Search/Button");
        Client.Until(() => FamilyManager.Inst.FamilyList.Count == 1 && FamilyManager.Inst.FamilyList[0].ID == fid);
        Assert.Contains(name, Client.Screen("Panel_Camp(Clone)/Family/List"));

        // The single row's detail button opens the family's info panel.
        Client.Click("Panel_Camp(Clone)/Family/List/ScrollView/Grid/ListItem_FamilyItem(Clone)/Sprite_Detail");
        Assert.Contains("\"Rank 1\"", Client.Screen("Panel_FamilyInfo(Clone)/Label_Rank"));
        Client.Click("Panel_FamilyInfo(Clone)/Sprite_Apply");
        // The leader's connection receives a new-applicant notice carrying the player's uid.
        Assert.Equal(Me, other.Read<PKS_ZC_NEW_FAMILY_APPLICANT>().uid);
        // The list row records that the player has applied; the info panel closes on its own.
        Client.Until(() => FamilyManager.Inst.FamilyList[0].Applied);
        Assert.False(UI.IsPanelVisible<Panel_FamilyInfo>());
        CloseCamp();
    }

    [Fact]
    public void The_leader_makes_one_member_second_and_another_elite()
    {
        // Recruit founds the family and adds "Helper"; Join adds a second member under the same
        // family.
        using var other = Recruit("Helper");
        using var third = Join(new Other("Keeper"));
        // Opens the member-operation panel on the row that shows that member's name.
        OpenMember(other.Name);
        Client.Click("Panel_FamilyMemOp(Clone)/Sprite_Job");
        Client.Click("Panel_FamilyJobOp(Clone)/Sprite_Second");
        // The rank change is waited for in CurInfo's member table, where the server's update
        // lands.
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic[other.Uid].JobType == FamilyMemberInfo.Type.Second);
        OpenMember(third.Name);
        Client.Click("Panel_FamilyMemOp(Clone)/Sprite_Job");
        Client.Click("Panel_FamilyJobOp(Clone)/Sprite_Elite");
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic[third.Uid].JobType == FamilyMemberInfo.Type.Elite);
        // Making the third an elite must leave the first one's second rank unchanged.
        Assert.Equal(FamilyMemberInfo.Type.Second, FamilyManager.Inst.CurInfo.MemDic[other.Uid].JobType);
        Assert.Contains(third.Name, Client.Screen("Panel_FamilyDetail(Clone)"));
        LeaveFamily();
    }

    [Fact]
    public void The_leader_removes_a_member()
    {
        using var other = Recruit("Idler");
        OpenMember(other.Name);
        // MoveAway removes the member after the confirmation box.
        Client.Click("Panel_FamilyMemOp(Clone)/Sprite_MoveAway");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => !FamilyManager.Inst.CurInfo.MemDic.ContainsKey(other.Uid));
        // The removed member is told fild -1, the "no family" id.
        Assert.Equal(-1, other.Read<PKS_ZC_FAMILY_NOTIFY>().fild);
        Assert.DoesNotContain(other.Name, Client.Screen("Panel_FamilyDetail(Clone)"));
        LeaveFamily();
    }

    [Fact]
    public void Practise_a_family_skill_with_contribution()
    {
        CreateFamily("Yews");
        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Practice");
        // The label is fetched once and read again after the panel is closed and reopened, so it
        // relies on the panel being hidden and shown rather than rebuilt.
        var exp = Client.WaitFor("Panel_FamilyPractice(Clone)/Select/Exp").GetComponent<UILabel>();
        Assert.Equal(0, PLAYER.Currrencise[CurrenciesType.FamilyContribution]);   // a new family's member has earned none
        // With no contribution the practice is refused, which is checked by the exp label staying
        // at "0" after some frames.
        Client.Click("Panel_FamilyPractice(Clone)/PracticeOne");   // refused
        Client.Frames(10);
        Assert.Equal("0", exp.text);
        Client.Click("Panel_FamilyPractice(Clone)/Close");
        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Bless");
        Client.Click("Panel_FamilyBless(Clone)/Sprite_DailyBless");   // a gold blessing earns some
        // Waits for the contribution the blessing pays before trying the practice again.
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.FamilyContribution] > 0);
        Client.Click("Panel_FamilyBless(Clone)/Sprite_Close");
        Client.Click("Panel_FamilyDetail(Clone)/Sprite_Practice");
        Client.Click("Panel_FamilyPractice(Clone)/PracticeOne");
        // One practice step puts the skill's exp at 10.
        Client.Until(() => exp.text == "10");
        Client.Click("Panel_FamilyPractice(Clone)/Close");
        LeaveFamily();
    }

    [Fact]
    public void Vote_for_a_candidate_once()
    {
        EnsureCamp();
        using var other = new Other("Candidate");
        // The candidate must be in the player's camp to appear on its vote list.
        other.Send(new PKS_CZ_JOININ_CAMP { CampId = FamilyArea.CampOf(Me) });
        other.Read<PKS_ZC_JOININ_CAMP>();
        other.Send(new PKS_CZ_CAMP_RUNFOR());
        // Running for camp leader must succeed before there is anyone to vote for.
        Assert.Equal(PKS_ZC_CAMP_RUNFOR.RESULT.SUCCESS, other.Read<PKS_ZC_CAMP_RUNFOR>().Result);

        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Camp/Vote");
        Client.WaitFor("Panel_CampVote(Clone)");
        Assert.Contains("Candidate", Client.Screen("Panel_CampVote(Clone)"));
        var rows = Client.WaitFor("Panel_CampVote(Clone)/Scroll View/Grid").GetComponentsInChildren<ListItem_CampVote>();   // the camp may hold another test's candidate too
        // Row paths use "#n" with a 1-based index, so FindIndex + 1: a candidate in the third row,
        // index 2, gives "#3".
        string item = "Panel_CampVote(Clone)/Scroll View/Grid/ListItem_CampVote(Clone)#" + (Array.FindIndex(rows, r => r.GetComponentsInChildren<UILabel>().Any(l => l.text == other.Name)) + 1) + "/Sprite_Vote";
        Client.Click(item);
        // Candidates is keyed by uid; one vote is waited for before the second click.
        Client.Until(() => CampManager.Candidates[other.Uid].VoteCnt == 1);
        Client.Click(item);
        // A refused vote changes nothing, so fixed frames pass before the count is checked again.
        Client.Frames(20);
        Assert.Equal(1, CampManager.Candidates[other.Uid].VoteCnt);   // no second vote
        Client.Click("Panel_CampVote(Clone)/Sprite_Close");
        CloseCamp();
    }

    [Fact]
    public void Pay_homage_to_the_leader_with_gold()
    {
        StartTests.NewCharacterAt(1, "Worshipper");   // its gold and homages are its own
        // Runs on the throwaway character so its gold and its once-a-day homage count start fresh.
        try { PayHomage(); }
        finally { CloseCamp(); StartTests.DeleteAndBackToTester("Worshipper"); }
    }

    static void PayHomage()
    {
        EnsureCamp();
        int gold = PLAYER.Currrencise[CurrenciesType.GOLD], potions = PLAYER.GetItemNum(3001);   // CampConfig's MemberGoldReward
        using var leader = new Other("Leader");
        using var voter = new Other("Voter");
        // Both other players join the player's camp: one to lead it, one to vote for the leader.
        foreach (var o in new[] { leader, voter })
        {
            o.Send(new PKS_CZ_JOININ_CAMP { CampId = FamilyArea.CampOf(Me) });
            o.Read<PKS_ZC_JOININ_CAMP>();
        }
        // The leader runs and the voter votes, so the camp has a leader whose statue can be
        // honoured.
        leader.Send(new PKS_CZ_CAMP_RUNFOR());
        leader.Read<PKS_ZC_CAMP_RUNFOR>();
        voter.Send(new PKS_CZ_CAMP_VOTE { PcUid = leader.Uid });
        voter.Read<PKS_ZC_CAMP_VOTE>();
        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Camp/Worship");
        // Gold is written directly into the client's currency table, one under the 1000 cost, so
        // the client refuses the homage.
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 999;
        // The worship panel shows the leader's name, so the label must not be empty.
        Assert.NotEqual("", Client.WaitFor("Panel_Worship(Clone)/Label_Name").GetComponent<UILabel>().text);
        Client.Click("Panel_Worship(Clone)/Sprite_MemberGold");   // the cost is 1000: refused, the coin shop is offered
        Client.Click(NotNow);
        // After the refusal the gold homage button is still offered.
        Assert.True(Client.WaitFor("Panel_Worship(Clone)/Sprite_MemberGold").activeSelf);
        // Exactly the cost, so the client now sends the homage.
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 1000;
        Client.Click("Panel_Worship(Clone)/Sprite_MemberGold");
        // The gold button is hidden once the homage is paid.
        Client.Until(() => !Client.WaitFor("Panel_Worship(Clone)").transform.Find("Sprite_MemberGold").gameObject.activeSelf);
        // The expected balance comes from the gold read at the start, not from the 1000 written
        // locally; for example 1500 at the start expects 500.
        Client.Until(() => PLAYER.Currrencise[CurrenciesType.GOLD] == gold - 1000 && PLAYER.GetItemNum(3001) == potions + 1, 10, "GoldCost taken, the reward paid");
        Client.Click("Panel_Worship(Clone)/Sprite_Mask");
        Client.Until(() => !UI.IsPanelVisible<Panel_Worship>());
        Client.Click("Panel_Camp(Clone)/Camp/Worship");   // opened again: CampWorshipCount's one gold homage paid, none offered
        Client.Until(() => UI.IsPanelVisible<Panel_Worship>());
        // The CampWorship currency counts the homages paid today: one now.
        Assert.Equal(1, PLAYER.Currrencise[CurrenciesType.CampWorship]);
        Assert.False(Client.WaitFor("Panel_Worship(Clone)").transform.Find("Sprite_MemberGold").gameObject.activeSelf);
        // The diamond homage stays on offer after the gold one is used.
        Assert.True(Client.WaitFor("Panel_Worship(Clone)/Sprite_MemberDiamond").activeSelf);
        Client.Click("Panel_Worship(Clone)/Sprite_Mask");
        CloseCamp();
        voter.Send(new PKS_CZ_CAMP_WORSHIP());   // a second gold homage is refused
        // The voter's own first gold homage is accepted; only its second gets NO_TIMES.
        Assert.Equal(PKS_ZC_CAMP_WORSHIP.RESULT.OK, voter.Read<PKS_ZC_CAMP_WORSHIP>().Result);
        voter.Send(new PKS_CZ_CAMP_WORSHIP());
        Assert.Equal(PKS_ZC_CAMP_WORSHIP.RESULT.NO_TIMES, voter.Read<PKS_ZC_CAMP_WORSHIP>().Result);
    }

    [Fact]
    public void Claim_the_fame_reward()
    {
        EnsureCamp();
        OpenGuild();
        int potions = PLAYER.GetItemNum(3001);   // CampConfig's FamousReward
        Client.Click("Panel_Camp(Clone)/Camp/Celebrity");
        Client.Until(() => UI.IsPanelVisible<Panel_CampCelebrity>());
        Assert.InRange(CampManager.celebrityRank, 1, 49);   // a place on the camp's leaderboard, under CelebrityRank
        // The panel shows the place as "NO." followed by the rank.
        Assert.Contains("NO." + CampManager.celebrityRank, Client.Screen("Panel_CampCelebrity(Clone)"));
        Client.Click("Panel_CampCelebrity(Clone)/Sprite_Get");
        // The claimed flag is set first, then the potion and the CampCelebrity counter are waited
        // for.
        Client.Until(() => CampManager.isGetCelebrityReward);
        Client.Until(() => PLAYER.GetItemNum(3001) == potions + 1 && PLAYER.Currrencise[CurrenciesType.CampCelebrity] == 1, 10, "the reward paid");
        // Once claimed, the get button's sprite changes to ranktex_bg, and it stays so when the
        // panel is reopened.
        Assert.Equal("ranktex_bg", Client.WaitFor("Panel_CampCelebrity(Clone)/Sprite_Get").GetComponent<UISprite>().spriteName);
        Client.Click("Panel_CampCelebrity(Clone)/Sprite_Mask");
        Client.Until(() => !UI.IsPanelVisible<Panel_CampCelebrity>());
        Client.Click("Panel_Camp(Clone)/Camp/Celebrity");   // opened again: claimed, not offered again
        Client.Until(() => UI.IsPanelVisible<Panel_CampCelebrity>());
        Assert.Equal("ranktex_bg", Client.WaitFor("Panel_CampCelebrity(Clone)/Sprite_Get").GetComponent<UISprite>().spriteName);
        Client.Click("Panel_CampCelebrity(Clone)/Sprite_Mask");
        CloseCamp();
        // Reopening the panel paid nothing more.
        Assert.Equal(potions + 1, PLAYER.GetItemNum(3001));
        using var fan = new Other("Fan");   // no camp: unranked, refused; in one, paid once, then refused
        fan.Send(new PKS_CZ_OPEN_CAMP_CELEBRITY());
        // A player with no camp has rank 0.
        Assert.Equal(0, fan.Read<PKS_ZC_OPEN_CAMP_CELEBRITY>().Rank);
        fan.Send(new PKS_CZ_CAMP_CELEBRITY());
        Assert.Equal(PKS_ZC_CAMP_CELEBRITY.RESULT.FAIL, fan.Read<PKS_ZC_CAMP_CELEBRITY>().Result);
        fan.Send(new PKS_CZ_JOININ_CAMP { CampId = FamilyArea.CampOf(Me) });
        fan.Read<PKS_ZC_JOININ_CAMP>();
        // In order: the first claim succeeds, the same day's second gets NO_TIMES.
        foreach (var result in new[] { PKS_ZC_CAMP_CELEBRITY.RESULT.SUCCESS, PKS_ZC_CAMP_CELEBRITY.RESULT.NO_TIMES })
        {
            fan.Send(new PKS_CZ_CAMP_CELEBRITY());
            Assert.Equal(result, fan.Read<PKS_ZC_CAMP_CELEBRITY>().Result);
        }
    }

    [Fact]
    public void A_proposal_is_answered_yes()
    {
        EnsureCamp();
        using var other = new Other("Suitor");
        // SUCCESS here only means the proposal was delivered; the answer comes separately.
        other.Send(new PKS_CZ_LOVER_GET_MARRIED_REQUSET { loverUid = Me, weddingTime = "20:30" });
        Assert.Equal(PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT.SUCCESS, other.Read<PKS_ZC_LOVER_GET_MARRIED_REQUSET>().Result);
        // The proposal shows as a Yes/No box on the player's screen; Yes answers it.
        Client.Click(Box);
        var answer = other.Read<PKS_ZC_LOVER_GET_MARRIED_ANSWER>();
        Assert.Equal(PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.AGREE, answer.Result);
        // The agreed time is stored client-side by WeddingManager.
        Client.Until(() => WeddingManager.inst.weddingTime == "20:30");
        Client.Click(NotNow);   // the wedding begins: not into the hall now
    }

    [Fact]
    public void Bless_with_gold_and_diamonds_then_unfreeze_the_contribution_kept_from_a_family_left_for_its_diamonds()
    {
        // Path prefix of the bless panel, also used by the local DiamondBless below.
        const string P = "Panel_FamilyBless(Clone)/";
        StartTests.NewCharacterAt(1, "Blesser");   // its gold, diamonds and blesses are its own
        try
        {
            EnsureCamp("Sprite_Random");   // 50 diamonds
            CreateFamily("Ashes");
            int gold = PLAYER.Currrencise[CurrenciesType.GOLD];   // after the founding's gold
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Bless");
            // The bless panel's counts arrive from the server; a positive FamilyBlessGold shows
            // they have come.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.FamilyBlessGold] > 0);
            // For example with 3 left, cost = 1000 * (4 - 3) = 1000; with 2 left it is 2000.
            int left = PLAYER.Currrencise[CurrenciesType.FamilyBlessGold], cost = 1000 * (4 - left);   // FamilyBlessRest: the n-th bless of the day costs n thousand
            int frozen = PLAYER.Currrencise[CurrenciesType.FamilyFreezeContribution];   // from families left before
            // Split('"')[1] takes the first quoted text from the screen line, such as 1000 from
            // label "1000".
            Assert.Equal(cost.ToString(), Client.Screen(P + "Label_GoldCost").Split('"')[1]);
            // One under the cost, so the client refuses and offers to buy more.
            PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = cost - 1;
            Client.Click(P + "Sprite_DailyBless");   // refused
            Client.Click(NotNow);
            Client.Frames(10);
            // The refused bless left the day's count as it was.
            Assert.Equal(left, PLAYER.Currrencise[CurrenciesType.FamilyBlessGold]);
            // Exactly the cost this time.
            PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = cost;
            Client.Click(P + "Sprite_DailyBless");
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.FamilyBlessGold] == left - 1);
            // The expected gold is the balance read after the founding minus this bless's cost,
            // not the value written locally.
            Assert.Equal(gold - cost, PLAYER.Currrencise[CurrenciesType.GOLD]);   // the row's gold taken
            // The next gold bless costs a thousand more, as the rest count has dropped by one.
            Assert.Equal((cost + 1000).ToString(), Client.Screen(P + "Label_GoldCost").Split('"')[1]);
            // The label's markup colours the count left; the day allows three.
            Assert.Contains("[ffe238]" + (left - 1) + "[-]/[e7d9c7]3[-] left today", Client.Screen(P + "Label_DailyRest"));
            DiamondBless(40);   // the first row's 10 diamonds
            // Contribution earned in Ashes, which becomes frozen once that family is left.
            int kept = PLAYER.Currrencise[CurrenciesType.FamilyContribution];
            // The contribution label shows the value before its closing colour tag.
            Assert.Contains(kept + "[-]", Client.Screen(P + "Label_ContributionValue"));
            CloseBless();

            CreateFamily("Birches");   // what was earned in the family left is frozen
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Bless");
            // Founding Birches leaves Ashes, so its contribution is added to what was already
            // frozen.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.FamilyFreezeContribution] == frozen + kept);
            // Unfreezing is offered for 10 diamonds.
            Assert.Equal("10", Client.Screen(P + "Label_UnlockValue").Split('"')[1]);
            DiamondBless(20);   // the second row's 20; the next costs 30
            // Contribution earned in Birches before the unfreeze, so the sum below can be checked.
            int earned = PLAYER.Currrencise[CurrenciesType.FamilyContribution];
            Client.Click(P + "Sprite_Unlock");   // FamilyBlessUnlock's 10 for less than 100
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.FamilyFreezeContribution] == 0);
            // 20 left after the second diamond bless, minus the unlock's 10, leaves 10.
            Assert.Equal(10, PLAYER.Currrencise[CurrenciesType.Diamond]);
            // All frozen contribution moves into the usable contribution.
            Assert.Equal(earned + frozen + kept, PLAYER.Currrencise[CurrenciesType.FamilyContribution]);
            // The unlock button, a sibling of the gold cost label, hides once nothing is frozen.
            Assert.False(Client.WaitFor(P + "Label_GoldCost").transform.parent.Find("Sprite_Unlock").gameObject.activeSelf);
            Client.Click(P + "Sprite_DiamondBless");   // refused
            Assert.Contains(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click(NotNow);
        }
        finally { CloseBless(); StartTests.DeleteAndBackToTester("Blesser"); }

        // Presses the diamond bless, waits for the day's diamond-bless count to fall by one, then
        // checks the diamonds left equal after.
        static void DiamondBless(int after)
        {
            // Read before the click so the wait can tell when the server has counted the bless.
            int left = PLAYER.Currrencise[CurrenciesType.FamilyBlessDiamond];
            Client.Click(P + "Sprite_DiamondBless");
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.FamilyBlessDiamond] == left - 1);
            Assert.Equal(after, PLAYER.Currrencise[CurrenciesType.Diamond]);
        }
    }

    [Fact]
    public void A_totem_is_refused_without_shards_charged_twice_with_two_bought_in_the_shop_and_refused_again()
    {
        EnsureCamp();
        OpenGuild();
        // The first totem object is kept and its EnergyCnt read again later, so server updates
        // must land on this same object.
        var totem = CampManager.CurCamp.totemList[0];
        int before = totem.EnergyCnt;
        try
        {
            Client.Click("Panel_Camp(Clone)/Camp/Energy");
            Assert.Contains(totem.NeedMaterial, m => m.type_id == 2901 && m.CurrentCount == 0);   // no totem shard held: the charge sends the player to get one instead
            Client.Click("Panel_CampEnergy(Clone)/Sprite_Energy");
            // The material-getting panel opens instead, and the energy stays unchanged.
            Assert.True(UI.IsPanelVisible<Panel_GetMaterialNew>());
            Assert.Equal(before, totem.EnergyCnt);

            // Each material short is bought, two of it, in the shop that the material screen leads to; with the shards
            // two potions too, for the two that the charges take (the bag's are for other uses).
            void BuyTwo(Share.CardInfo card)
            {
                // Read before buying so the wait can tell when both items have arrived.
                int held = PLAYER.GetItemNum(card.type_id);
                ItemsTests.PickGoods(card.Name);
                // Raises the quantity from one to two before buying.
                Client.Click(Detail + "Sprite_Btn+");
                Client.Click(Detail + "Sprite_Buy");
                Client.Until(() => PLAYER.GetItemNum(card.type_id) == held + 2, 10, "two bought");
            }
            for (int charged = 1; charged <= 2; charged++)   // the bag is kept between tests: the second charge may lack one that it held only one of
            {
                // The material panel shows whenever the last charge was refused for something
                // short; each pass buys it and tries again.
                while (UI.IsPanelVisible<Panel_GetMaterialNew>())
                {
                    // The first material the bag holds fewer of than a charge needs.
                    var card = totem.NeedMaterial.First(m => m.CurrentCount < m.CombineNeedCnt);
                    // The panel's first row button leads to the shop for that material.
                    Client.Click("Panel_GetMaterialNew(Clone)/ScrollView/grid/ListItem_GetMaterial(Clone)/Sprite_Button");
                    BuyTwo(card);
                    // Buying shards also buys two potions (type 3001), one for each charge.
                    if (card.type_id == 2901) BuyTwo(totem.NeedMaterial.First(m => m.type_id == 3001));
                    Client.Click("Panel_ShopSystem(Clone)/Sprite_Close");
                    Client.Click("Panel_CampEnergy(Clone)/Sprite_Energy");
                }
                // Waits for the server's answer: before + 1 after the first pass, before + 2 after
                // the second.
                Client.Until(() => totem.EnergyCnt == before + charged);
                // The second charge is started here; a refusal shows the material panel, which the
                // next pass's loop handles.
                if (charged == 1) Client.Click("Panel_CampEnergy(Clone)/Sprite_Energy");
            }
            // The energy label shows the count after a colon.
            Assert.Contains(":" + totem.EnergyCnt, Client.Screen("Panel_CampEnergy(Clone)/Label_EnergyCnt"));
            // Both bought shards went into the two charges, so a third attempt lands on the
            // material panel.
            Client.Click("Panel_CampEnergy(Clone)/Sprite_Energy");   // the bought shards are used up
            Assert.True(UI.IsPanelVisible<Panel_GetMaterialNew>());
            Assert.Equal(0, PLAYER.GetItemNum(2901));
            Assert.Equal(before + 2, totem.EnergyCnt);
            Client.Click("Panel_GetMaterialNew(Clone)/Sprite_Mask");

            // Tab 2 switches the window to the second totem.
            Client.Click("Panel_CampEnergy(Clone)/TabGroup/2");   // the second tab's totem
            Assert.Contains(CampManager.CurCamp.totemList[1].Name, Client.Screen("Panel_CampEnergy(Clone)/Label_Name"));
        }
        finally
        {
            // The panels this test can leave open are hidden whatever step failed, before the camp
            // windows are closed.
            foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_CampEnergy>(), UI.GetPanelExist<Panel_GetMaterialNew>(), UI.GetPanelExist<Panel_ShopChildren>(), UI.GetPanelExist<Panel_ShopSystem>() })
                if (p != null && p.IsVisible()) p.SetVisible(false, false);
            CloseCamp();
        }
        // The zone entry rebuilds the totems: after a zone change the charged one has its energy.
        WorldTests.ToZone(4);
        // totemList is read anew after the zone round trip rather than through the object kept
        // above.
        Assert.Equal(before + 2, CampManager.CurCamp.totemList[0].EnergyCnt);
        WorldTests.ToZone(2);
    }

    [Fact]
    public void The_leaderboard_of_each_camp_lists_its_players()
    {
        EnsureCamp();
        int camp = FamilyArea.CampOf(Me);
        using var other = new Other("Ranked");
        // The other player joins the camp that is not the player's, 3 - camp.
        other.Send(new PKS_CZ_JOININ_CAMP { CampId = 3 - camp });
        other.Read<PKS_ZC_JOININ_CAMP>();
        OpenGuild();
        try
        {
            Client.Click("Panel_Camp(Clone)/Camp/Celebrity");
            Client.Click("Panel_CampCelebrity(Clone)/Sprite_Rank");
            Client.WaitFor("Panel_RankList(Clone)");
            // The tabs are named after camp numbers, so this opens the player's own camp.
            Client.Click("Panel_RankList(Clone)/TabGroup/" + camp);
            // The list is loaded from the server on tab change; the player's uid appears in it.
            Client.Until(() => CampManager.celebrityList.Exists(c => c.Uid == Me));
            // The other player, in the opposite camp, must not be on this camp's board.
            Assert.DoesNotContain(other.Name, Client.Screen("Panel_RankList(Clone)/ScrollView/Grid"));
            Client.WaitFor("Panel_RankList(Clone)/Bottom");   // the player's own row
            // The bottom row shows the player's own name.
            Assert.Contains("MyName: label \"" + PLAYER.CurrentActorInfo.name, Client.Screen("Panel_RankList(Clone)"));
            Client.Click("Panel_RankList(Clone)/TabGroup/" + (3 - camp));
            Client.Until(() => CampManager.celebrityList.Exists(c => c.Uid == other.Uid));
            // Switching to the other camp turns the first tab's toggle off, leaving one tab on.
            Assert.False(Client.WaitFor("Panel_RankList(Clone)/TabGroup/" + camp).GetComponent<UIToggle>().value);   // one tab on
            Assert.Contains(other.Name, Client.Screen("Panel_RankList(Clone)/ScrollView/Grid"));
            // On a camp not the player's there is no own row at the bottom.
            Assert.Null(Player.ScreenText.Find("Panel_RankList(Clone)/Bottom"));   // not the player's camp: no own row
        }
        finally
        {
            foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_RankList>(), UI.GetPanelExist<Panel_CampCelebrity>() })
                if (p != null && p.IsVisible()) p.SetVisible(false, false);
            CloseCamp();
        }
    }

    [Fact]
    public void The_honour_battle_button_opens_its_window_and_an_unranked_player_gets_no_reward()
    {
        EnsureCamp();
        var action = UI.GetPanel<Panel_PlayerInfoSimple>().action;
        // Sets up the HUD's honour battle button before it is clicked.
        action.InitHonorBattle();
        try
        {
            Assert.True(UICamera.Click(action.transform.Find("Sprite_HonorBattle").gameObject));
            Client.WaitFor("Panel_HonorBattle(Clone)");
            Assert.Matches("20:00|" + TEXT.LABEL("HonorInBattle"), Client.Screen("Panel_HonorBattle(Clone)/Time"));   // CampConfig's start time, or the battle is on
            var left = Client.WaitFor("Widget_Action/Sprite_HonorBattle/Label").GetComponent<UILabel>().text;   // the HUD's countdown
            var now = DateTime.Now;   // to today's start, or once today's battle is over (20:30) to the next day's
            if (left != TEXT.LABEL("HonorInBattle"))
                Assert.InRange((now.Date.AddHours(now.TimeOfDay < new TimeSpan(20, 30, 0) ? 20 : 44) - now - TimeSpan.Parse(left)).TotalSeconds, -2, 2);
            Client.Click("Panel_HonorBattle(Clone)/Reward");
            // A player with no rank gets the no-rank message instead of a reward.
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("HonorRewardNorank")));
        }
        finally
        {
            var p = UI.GetPanelExist<Panel_HonorBattle>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            UI.ReleaseWait();
            Client.Frames(2);
        }
    }

    [Fact]
    public void A_couple_in_a_team_registers_with_the_priest_once_a_time_is_chosen()
    {
        EnsureCamp();
        var me = PLAYER.CurrentActorInfo;
        TalkToPriest(false);   // alone: refused
        Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("WeddingRegistryFail")));
        Assert.False(UI.IsPanelVisible<Panel_WeddingPriestCheck>());
        // The partner's job is chosen by the player's sex so the two differ.
        using var partner = new Other("Partner", me.GetSex(me.jobID) == "M" ? "ChuXinW" : "ChuXinZ");
        // The partner makes a team and invites the player, since registering needs a couple in a
        // team.
        partner.Send(new PKS_CZ_CREATE_TEAM { teamType = 1 });
        partner.Read<PKS_ZC_CREATE_TEAM>();
        JoinInvitedBy(partner);
        try
        {
            TalkToPriest();
            // The priest's panel names the partner once the player is in the team.
            Client.Until(() => Client.Screen("Panel_WeddingPriestCheck(Clone)/Label_PartnerName").Contains(partner.Name));
            Client.Click("Panel_WeddingPriestCheck(Clone)/Sprite_Mask");   // closing drops any time chosen before
            TalkToPriest();
            Client.Click("Panel_WeddingPriestCheck(Clone)/Sprite_Registry");   // no time chosen yet: refused
            Assert.Contains(TEXT.MESSAGE("WeddingTimeChooseFail"), Client.Screen());
            // The refusal also closes the priest's panel, so it must be opened again.
            Assert.False(UI.IsPanelVisible<Panel_WeddingPriestCheck>());

            TalkToPriest();
            Client.Click("Panel_WeddingPriestCheck(Clone)/Sprite_ChooseDate");
            Client.Click(Box);   // the first free time, 20:00
            Client.Until(() => Client.Screen("Panel_WeddingPriestCheck(Clone)/Label_Time").Contains("20:00"));
            Client.Click("Panel_WeddingPriestCheck(Clone)/Sprite_Registry");
            // Registering sends the proposal to the partner, carrying the player's name and the
            // chosen time.
            var asked = partner.Read<PKS_ZC_LOVER_GET_MARRIED_REQUSET>();
            Assert.Equal(PLAYER.CurrentActorInfo.name, asked.name);
            // The partner agrees with the same time it was asked for.
            partner.Send(new PKS_CZ_LOVER_GET_MARRIED_ANSWER { Answer = PKS_CZ_LOVER_GET_MARRIED_ANSWER.ANSWER.AGREE, weddingTime = asked.weddingTime });
            Client.Until(() => WeddingManager.inst.weddingTime == "20:00");
            Client.Click(NotNow);
        }
        finally
        {
            // The partner, as team captain, removes the player so the team does not outlive the
            // test.
            partner.Send(new PKS_CZ_KICK_TEAM_MEMBER { kickUid = Me });
            Client.Until(() => !TeamManager.InTeam);
        }
    }

    [Fact]
    public void The_family_war_entry_shows_the_contesting_families()
    {
        CreateFamily("Firs");
        using var other = new Other("Rival");
        // A second family, so the war entry has a rival to list.
        other.Send(new PKS_CZ_CREATE_FAMILY { name = "Larches" + other.Uid, declaration = "" });
        other.Read<PKS_ZC_CREATE_FAMILY>();
        try
        {
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.WaitFor("Panel_FamilyBattleEntry(Clone)");
            // Waits for the rival's name; the entry list comes from the server after the panel
            // opens.
            Client.Until(() => Client.Screen("Panel_FamilyBattleEntry(Clone)").Contains("Larches" + other.Uid));
            // The player's own family is listed among the contestants.
            Assert.Contains("label \"Firs\"", Client.Screen("Panel_FamilyBattleEntry(Clone)"));
            Assert.False(FamilyBattleManager.inst.IsAudience);   // the player's family contests: no mere watching
        }
        finally
        {
            var p = UI.GetPanelExist<Panel_FamilyBattleEntry>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            LeaveFamily();
        }
    }

    [Fact]
    public void The_weeks_phase_decides_whether_the_leader_sets_the_roster_or_starts_the_war()
    {
        CreateFamily("Cedars");
        using var other = new Other("Foe");
        other.Send(new PKS_CZ_CREATE_FAMILY { name = "Spruces" + other.Uid, declaration = "" });
        other.Read<PKS_ZC_CREATE_FAMILY>();
        // The town is saved so the war map can be left for it afterwards.
        int town = Singleton<MapManager>.inst.zoneID;
        var mgr = FamilyBattleManager.inst;
        try
        {
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.Until(() => Client.Screen("Panel_FamilyBattleEntry(Clone)").Contains("Spruces" + other.Uid));
            // Two frames let the entry panel lay out its buttons before they are read.
            Client.Frames(2);
            var panel = UI.GetPanel<Panel_FamilyBattleEntry>().transform;
            GameObject option = panel.Find("Sprite_Option").gameObject, entry = panel.Find("Sprite_Entry").gameObject;
            switch (mgr.myState)   // FamilyConfig's week (Friday 20:00 roster .. Saturday 21:30 final) against the clock
            {
                case FamilyBattleManager.State.SelectEnd:
                case FamilyBattleManager.State.SemiPrepare:
                    // In these phases the entry button does not take the click while the option
                    // button does.
                    Assert.False(UICamera.Click(entry));
                    Assert.True(UICamera.Click(option));   // the leader's "set team"
                    // The set-team click loads the roster; the player appears in memberList.
                    Client.Until(() => mgr.memberList.Exists(m => m.uid == Me));
                    break;
                case FamilyBattleManager.State.SemiEnter:
                case FamilyBattleManager.State.SemiProcess:
                case FamilyBattleManager.State.FinalEnter:
                case FamilyBattleManager.State.FinalProcess:
                    Assert.True(UICamera.Click(entry));   // start
                    // Entering takes the player to zone 2501, waited for until the map load has
                    // ended and the actor exists.
                    Client.Until(() => Singleton<MapManager>.inst.zoneID == 2501 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
                    Assert.True(mgr.isInFamilyWar);
                    break;
                case FamilyBattleManager.State.SelectStart:   // the contestants are still being chosen
                    Assert.False(UICamera.Click(entry));
                    // While contestants are still being chosen the option button is hidden too.
                    Assert.False(option.activeSelf);
                    break;
            }
        }
        finally
        {
            var p = UI.GetPanelExist<Panel_FamilyBattleEntry>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            var roster = UI.GetPanelExist<Panel_FamilyBattleMember>();   // the set-team click opens it (FamilyBattleManager.OnRefreshRecord)
            if (roster != null && roster.IsVisible()) roster.SetVisible(false, false);
            UI.ReleaseWait();
            // Back to the saved town wherever the switch left the player.
            BackTo(town);
            LeaveFamily();
        }
    }

    [Fact]
    public void The_leader_picks_the_war_roster_and_submits_it()
    {
        CreateFamily("Pines");
        var mgr = FamilyBattleManager.inst;
        mgr.InitFromXML();   // the week from FamilyConfig first, so it doesn't overwrite the one below
        // All public fields of type KeyValuePair<int, DateTime> are the week's phase boundaries,
        // so reflection sets and saves each one without naming them.
        var week = typeof(FamilyBattleManager).GetFields().Where(f => f.FieldType == typeof(KeyValuePair<int, DateTime>)).ToArray();
        // Saved so the finally block can put every boundary back.
        var saved = week.Select(f => f.GetValue(mgr)).ToArray();
        var state = mgr.myState;
        try
        {
            var today = (int)DateTime.Now.DayOfWeek;   // the semi-final's prepare phase whatever the day: from midnight to the day's end
            // Every boundary at 23:59:59 today, 86399 seconds after midnight, on today's day of
            // the week.
            foreach (var f in week) f.SetValue(mgr, new KeyValuePair<int, DateTime>(today, DateTime.Today.AddSeconds(86399)));
            // The three earliest boundaries are moved to midnight, so now lies after the
            // semi-final's prepare start and before all later boundaries.
            mgr.selectStart = mgr.selectEnd = mgr.semiPrepareStart = new KeyValuePair<int, DateTime>(today, DateTime.Today);
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.Until(() => mgr.myState == FamilyBattleManager.State.SemiPrepare && Client.WaitFor("Panel_FamilyBattleEntry(Clone)/Sprite_Option").activeSelf);
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Option");   // the leader's "set team"
            // Row 0 of the roster is the leader.
            Assert.Contains("\"" + PLAYER.CurrentActorInfo.name + "\"", Client.Screen("Panel_FamilyBattleMember(Clone)/List/0"));
            // Nothing has been submitted yet.
            Assert.Empty(mgr.submitList);
            Client.Click("Panel_FamilyBattleMember(Clone)/List/0");   // pick
            // Picking a member marks the list changed until it is saved.
            Assert.True(mgr.isSubmitListChanged);
            Client.Click("Panel_FamilyBattleMember(Clone)/Submit");
            Client.Until(() => !mgr.isSubmitListChanged);   // OnSaveSubmitList: saved
            // The submitted roster holds only the player.
            Assert.Equal(new[] { Me }, mgr.submitList.Select(m => m.uid));
        }
        finally
        {
            for (int i = 0; i < week.Length; i++) week[i].SetValue(mgr, saved[i]);
            // The state is restored with the boundaries.
            mgr.myState = state;
            var roster = UI.GetPanelExist<Panel_FamilyBattleMember>();
            if (roster != null && roster.IsVisible()) roster.SetVisible(false, false);
            var p = UI.GetPanelExist<Panel_FamilyBattleEntry>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            UI.ReleaseWait();
            LeaveFamily();
        }
    }

    [Fact]
    public void At_the_war_centre_the_score_bar_fills_and_scores()
    {
        CreateFamily("Yews");
        int town = Singleton<MapManager>.inst.zoneID;
        var mgr = FamilyBattleManager.inst;
        var week = typeof(FamilyBattleManager).GetFields().Where(f => f.FieldType == typeof(KeyValuePair<int, DateTime>)).ToArray();
        var saved = week.Select(f => f.GetValue(mgr)).ToArray();
        var state = mgr.myState;
        // Score before entering, so the centre's award can be checked as a difference.
        int score = mgr.myScore;
        try
        {
            int today = (int)DateTime.Now.DayOfWeek;   // the final under way whatever the day: every phase from midnight, the final to the day's end
            // Every boundary at midnight today.
            foreach (var f in week) f.SetValue(mgr, new KeyValuePair<int, DateTime>(today, DateTime.Today));
            // Only the final's end is moved to the end of the day, so now falls in the final's
            // process phase.
            mgr.finalEnd = new KeyValuePair<int, DateTime>(today, DateTime.Today.AddSeconds(86399));
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Entry");   // start
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2501 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            Client.WaitFor("Panel_FamilyBattleScoreLoading(Clone)");   // the stand-in puts the entrant within CollectPositionLength of the centre
            // The score is unchanged while the bar is still filling.
            Assert.Equal(score, mgr.myScore);
            Client.Until(() => mgr.myScore == score + mgr.CenterScore);   // full after SourceCollectCD: sent, answered, added
            // The battle HUD shows the same score the manager holds.
            Assert.Equal(mgr.myScore.ToString(), UI.GetPanel<Panel_FamilyBattle>().transform.Find("Own/Score").GetComponent<UILabel>().text);
        }
        finally
        {
            for (int i = 0; i < week.Length; i++) week[i].SetValue(mgr, saved[i]);
            mgr.myState = state;   // where no phase holds (Sunday), UpdateState leaves it as it was
            UI.ReleaseWait();
            BackTo(town);
            LeaveFamily();
        }
    }

    [Fact]
    public void A_family_outside_the_contest_watches_the_final_once_it_is_under_way()
    {
        CreateFamily("Watchers");
        // Each Other gets its own unique name from the server's next uid.
        var rivals = Enumerable.Range(0, 4).Select(i => new Other("Fighter")).ToList();   // four newer families contest
        // Each rival founds its family and the reply is read before the next one.
        foreach (var o in rivals) { o.Send(new PKS_CZ_CREATE_FAMILY { name = "Fighters" + o.Uid, declaration = "" }); o.Read<PKS_ZC_CREATE_FAMILY>(); }
        int town = Singleton<MapManager>.inst.zoneID;
        var mgr = FamilyBattleManager.inst;
        mgr.InitFromXML();
        var week = typeof(FamilyBattleManager).GetFields().Where(f => f.FieldType == typeof(KeyValuePair<int, DateTime>)).ToArray();
        var saved = week.Select(f => f.GetValue(mgr)).ToArray();
        var state = mgr.myState;
        try
        {
            int today = (int)DateTime.Now.DayOfWeek;   // the final's preparation whatever the day: every phase from midnight, it to the day's end
            foreach (var f in week) f.SetValue(mgr, new KeyValuePair<int, DateTime>(today, DateTime.Today));
            // The final's prepare end, start and end are moved to the day's end, so now is the
            // final's preparation.
            mgr.finalPrepareEnd = mgr.finalStart = mgr.finalEnd = new KeyValuePair<int, DateTime>(today, DateTime.Today.AddSeconds(86399));
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            // Waits for the manager to see the player as audience, for the phase, and for the
            // entry label to read SeeMatch.
            Client.Until(() => mgr.IsAudience && mgr.myState == FamilyBattleManager.State.FinalPrepare && Client.Screen("Panel_FamilyBattleEntry(Clone)/Label_Entry").Contains(TEXT.LABEL("SeeMatch")));
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Entry");   // not under way yet: refused
            Assert.Contains(TEXT.MESSAGE("FamilyBattleCantWatch"), Client.Screen());
            mgr.finalPrepareEnd = mgr.finalStart = new KeyValuePair<int, DateTime>(today, DateTime.Today);   // the final under way
            // The manager works out its state again from the moved boundaries.
            Client.Until(() => mgr.myState == FamilyBattleManager.State.FinalProcess);
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Entry");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2501 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30, "the final's field");
        }
        finally
        {
            for (int i = 0; i < week.Length; i++) week[i].SetValue(mgr, saved[i]);
            mgr.myState = state;
            // The rivals are in a list rather than using declarations, so each is disposed here.
            foreach (var o in rivals) o.Dispose();
            var p = UI.GetPanelExist<Panel_FamilyBattleEntry>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            UI.ReleaseWait();
            BackTo(town);
            LeaveFamily();
        }
    }

    [Fact]
    public void Accept_a_camp_build_task_once()
    {
        EnsureCamp();
        try
        {
            JoinActivity("Camp build");
            Client.WaitFor("Panel_CampBuild(Clone)");
            // A task may be held from another test; only when none is held is the accept path
            // checked.
            if (QuestManager.campBuildQuest == null)
            {
                Client.Click("Panel_CampBuild(Clone)/Accept");
                // Accepting sets the task and the count of tasks left.
                Client.Until(() => QuestManager.campBuildQuest != null && CampManager.AcquisitionCount == 5);
                Assert.Equal(60001, QuestManager.campBuildQuest.ID);
                Assert.Equal(5, CampManager.AcquisitionCount);
                Assert.False(UI.IsPanelVisible<Panel_CampBuild>());
                Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close");   // the list came back
                JoinActivity("Camp build");
            }
            // The count label shows the tasks left.
            Assert.Contains("label \"" + CampManager.AcquisitionCount + "\"", Client.Screen("Panel_CampBuild(Clone)/Count"));
            Client.Click("Panel_CampBuild(Clone)/Accept");   // one task at a time: refused
            Assert.Contains(TEXT.MESSAGE("CampBuildQuestAlreadyExist"), Client.Screen());
            // The refusal keeps the build panel open.
            Assert.True(UI.IsPanelVisible<Panel_CampBuild>());
        }
        finally
        {
            foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_CampBuild>(), UI.GetPanelExist<Panel_ActivityEntry>() })
                if (p != null && p.IsVisible()) { p.OnCloseEvent = null; p.SetVisible(false, false); }
            Client.Frames(2);
        }
    }

    [Fact]
    public void A_build_task_is_handed_in_by_the_panels_commit_after_a_new_entry_and_the_next_is_found_and_handed_in_by_the_tracker()
    {
        // Clicks the quest tracker row for quest 60001, using the same 1-based "#n" path as the
        // vote rows.
        void Tracker() => Client.Click("Grid/Widget_QuestItem(Clone)#" + (Array.FindIndex(Client.WaitFor("Widget_Quest").GetComponentsInChildren<Widget_QuestItem>(), i => i.quest.ID == 60001) + 1));
        StartTests.NewCharacterAt(10, "Builder");   // the camp field, where the crystal stands, opens at level 10
        int town = Singleton<MapManager>.inst.zoneID;
        try
        {
            EnsureCamp();
            // Two rounds: first handed in through the panel's Commit after a new entry, then found
            // and handed in through the tracker.
            foreach (bool commit in new[] { true, false })
            {
                // Tasks left and gold before the round, so the handing in can be checked by
                // difference.
                int left = CampManager.AcquisitionCount, gold = PLAYER.Currrencise[CurrenciesType.Gold];
                JoinActivity("Camp build");
                Client.Click("Panel_CampBuild(Clone)/Accept");
                // Accepting uses one of the tasks left.
                Client.Until(() => QuestManager.campBuildQuest != null && CampManager.AcquisitionCount == left - 1);
                Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close");
                if (commit)
                {
                    // The world map route to the camp field: land Map_8, then its Map2 entry.
                    Client.Click("Panel_MiniMap(Clone)/Sprite_WorldMap");
                    Client.Tap(WorldMap + "Map_8");
                    Client.Click(WorldMap + "SubMenu/Grid/Map2");
                }
                else Tracker();   // before the crystal: into the camp field, by the crystal (ZoneGoods Gem)
                // The tracker round must also bring the player within 2 on each side of (14, 12).
                Client.Until(() => Singleton<MapManager>.inst.zoneID == DEF_PVP.ZONE1 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null && (commit || PLAYER.CurrentActor.Pos.IsInSquareRange(new Util.Vec2(14, 12), 2d, 2d)), 30, "the camp field, by the crystal for the tracker");
                // The crystal is clicked repeatedly, ten frames apart, until the task completes.
                Client.Until(() => { Client.Click("Widget_LeaveDungeon/Grid/Sprite_Crystal"); Client.Frames(10); return QuestManager.campBuildQuest.IsComplete; }, 10, "the crystal collected");
                Client.Click("Widget_LeaveDungeon/Grid/Sprite_Crystal");   // collected: back to a town
                Client.Until(() => Singleton<MapManager>.inst.zoneID != DEF_PVP.ZONE1 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
                if (commit)
                {
                    StartTests.BackToBarrack();   // a new entry: the task comes done, its crystal held
                    StartTests.EnterSelected();
                    JoinActivity("Camp build");
                    Client.Click("Panel_CampBuild(Clone)/Commit");
                    Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close");
                }
                else Tracker();
                // Handing in pays 100 gold and clears the task.
                Client.Until(() => QuestManager.campBuildQuest == null && PLAYER.Currrencise[CurrenciesType.Gold] == gold + 100, 10, "the task handed in");
                // The result panel shows 300 exp.
                Assert.Contains("EXPAll: label \"+300\"", Client.Screen("Panel_CampBuildRes(Clone)"));
                Client.Click("Panel_CampBuildRes(Clone)/Sprite_Close");
                // Handing in does not change the tasks left.
                Assert.Equal(left - 1, CampManager.AcquisitionCount);
            }
            int earned = PLAYER.Currrencise[CurrenciesType.Gold];
            StartTests.BackToBarrack();   // signed in again: the tasks' gold is held
            StartTests.EnterSelected();
            // The gold earned is still held after the character enters again.
            Client.Until(() => PLAYER.Currrencise[CurrenciesType.Gold] == earned, 10, "the gold held");
        }
        finally
        {
            foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_CampBuild>(), UI.GetPanelExist<Panel_ActivityEntry>(), UI.GetPanelExist<Panel_WorldMap>(), UI.GetPanelExist<Panel_CampBuildRes>() })
                if (p != null && p.IsVisible()) { p.OnCloseEvent = null; p.SetVisible(false, false); }
            BackTo(town);
            StartTests.DeleteAndBackToTester("Builder");
        }
    }

    /// <summary>
    /// Path prefix of the world map panel.
    /// </summary>
    const string WorldMap = "Panel_WorldMap(Clone)/";

    [Fact]
    public void The_camp_field_opens_on_the_world_map_at_level_10_its_flag_button_plants_the_days_flag_and_its_crystal_button_collects_the_crystal()
    {
        EnsureCamp();
        int town = Singleton<MapManager>.inst.zoneID;
        // The server's record of the tester character, so its exp and level can be set directly.
        var me = Client.Server.Accounts["tester"].Characters.First(c => c.uid == Me);
        try
        {
            if (QuestManager.campBuildQuest == null)   // a camp build task (Quest 60001): its crystal stands in the camp field
            {
                JoinActivity("Camp build");
                Client.Click("Panel_CampBuild(Clone)/Accept");
                Client.Until(() => QuestManager.campBuildQuest != null);
                Client.Click("Panel_ActivityEntry(Clone)/Sprite_Close");
            }
            Client.Click("Panel_MiniMap(Clone)/Sprite_WorldMap");
            Client.Tap(WorldMap + "Map_8");   // the camp lands open at level 10 (Zone mapLv): below it the tap opens nothing
            // At the start the camp field is not listed.
            Assert.DoesNotContain("Camp Field", Client.Screen("Panel_WorldMap(Clone)"));
            Client.Tap(WorldMap + "Map_3");
            Client.Click(WorldMap + "SubMenu/Grid/Map1");   // the Geffen Field, whose Poring's 10 exp end level 9 (exp table: 8100)
            // 8090 plus a Poring's 10 exp reaches the 8100 that ends level 9.
            me.exp = 8090;
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 4 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            // Attacks, ten frames apart, until the character reaches level 10.
            Client.Until(() => { Client.Click("Panel_Attack(Clone)/Button_Attack"); Client.Frames(10); return PLAYER.CurrentActorInfo.level == 10; }, 60, "level 10");
            // Unlock panels may show after the level rise; they are waited out before the map is
            // used.
            Client.Until(() => !UI.IsPanelVisible<Panel_SkillUnLock>() && !UI.IsPanelVisible<Panel_MenuUnLock>(), 30, "the reveals' end");
            Client.Click("Panel_MiniMap(Clone)/Sprite_WorldMap");
            Client.Tap(WorldMap + "Map_8");
            Assert.Contains("Map2: label \"Camp Field\"", Client.Screen(WorldMap + "SubMenu/Grid"));
            Client.Click(WorldMap + "SubMenu/Grid/Map2");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == DEF_PVP.ZONE1 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            GameObject flag = null;   // shown once the day's flag task is held; its flag stands in the field
            // The assignment inside the lambda keeps the found flag button once it is shown and
            // the flag quest's NPC exists.
            Client.Until(() => (flag = UI.GetPanel<Panel_PlayerInfoSimple>().LeaveDungeon.transform.Find("Grid/Sprite_Flag").gameObject).activeInHierarchy && CharacterManager.inst.FindNPCByQuestID(30002) != null);
            Assert.True(UICamera.Click(flag));
            Client.Until(() => !QuestManager.campDailyDic.ContainsKey(30002));   // planted: done for the day
            Client.Click("Widget_LeaveDungeon/Grid/Sprite_Crystal");
            Client.Until(() => QuestManager.campBuildQuest.IsComplete, 10, "the crystal collected");
            // The completion line has colour markup before the MissionFinish label.
            Client.Until(() => Client.Screen().Contains("Camp Build[7adb4c]" + TEXT.LABEL("MissionFinish")), 5, "the task's completion line");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_WorldMap>(false);
            // The client's level is set in the finally block's next steps.
            me.exp = 0; me.level = 1;   // back to level 1 for the other tests: the next zone entry carries the server's level
            BackTo(town);
            // Skill locks are brought in line with the level the client now holds.
            PLAYER.UpdateBasicSkillLockStatus(PLAYER.CurrentActorInfo.level);
        }
    }

    [Fact]
    public void After_a_yes_the_lover_shows_first_among_friends_with_the_lover_mark()
    {
        EnsureCamp();
        using var other = new Other("Beloved");
        other.Send(new PKS_CZ_FRIEND_LIST());
        other.Read<PKS_ZC_FRIEND_LIST>();
        Client.Click("Widget_Action/Sprite_Firends");
        try
        {
            Client.Click("Panel_Friends(Clone)/Tab_Nearby");
            // The Nearby tab's row button adds the other as a friend.
            Assert.True(UICamera.Click(FriendRow(other.Name).transform.Find("Sprite_Func").gameObject));
            Client.Until(() => Friends.GetFriend(other.Uid) != null);
            Client.Click("Panel_Friends(Clone)/Tab_Friends");
            // Before any proposal the row has no lover mark.
            Assert.False(LoverMark(FriendRow(other.Name)));

            other.Send(new PKS_CZ_LOVER_GET_MARRIED_REQUSET { loverUid = Me, weddingTime = "21:00" });
            Client.Click(Box);
            // Agreeing makes the other the player's lover.
            Client.Until(() => WeddingManager.inst.GetLoverInfo().loverUid == other.Uid);
            Client.Click(NotNow);
            Client.Click("Panel_Friends(Clone)/Tab_Nearby");
            // Switching tabs rebuilds the friend list so the new lover state shows.
            Client.Click("Panel_Friends(Clone)/Tab_Friends");
            var row = FriendRow(other.Name);
            Client.Until(() => LoverMark(row));
            // The lover's row is the first child of its grid.
            Assert.Same(row.transform, row.transform.parent.GetChild(0));   // the lover comes first
        }
        finally
        {
            var p = UI.GetPanelExist<Panel_Friends>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            Client.Frames(2);
        }
    }

    /// <summary>
    /// True when a direct child of the row has a UISprite named lover_icon; children without a
    /// UISprite count as no mark.
    /// </summary>
    static bool LoverMark(GameObject row)
    {
        for (int i = 0; i < row.transform.childCount; i++)
            if (row.transform.GetChild(i).GetComponent<UISprite>()?.spriteName == "lover_icon") return true;
        return false;
    }

    /// <summary>
    /// Client.Until retries until a label in the friends grid has the name, then returns that
    /// label's parent as the row.
    /// </summary>
    static GameObject FriendRow(string name) =>
        Client.Until(() => System.Linq.Enumerable.FirstOrDefault(UI.GetPanel<Panel_Friends>().transform.Find("Grid").GetComponentsInChildren<UILabel>(), l => l.text == name)?.transform.parent.gameObject);

    [Fact]
    public void A_new_family_is_refused_the_family_dungeon_until_its_level_opens_it()
    {
        CreateFamily("Alders");
        try
        {
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Home");
            Assert.Contains(string.Format(TEXT.MESSAGE("FamilyLevelForbidden"), 3), Client.Screen());   // FamilyDungeonConfig's OpenLevel
            // The refused player gets no dungeon list.
            Assert.False(UI.IsPanelVisible<Panel_FamilyDungeonItem>());
        }
        finally { LeaveFamily(); }
    }

    [Fact]
    public void A_level_three_family_enters_the_open_stage_of_its_dungeon_and_leaves()
    {
        using var member = Recruit("Hazel");
        int town = Singleton<MapManager>.inst.zoneID;
        try
        {
            member.Send(new PKS_CZ_JOININ_CAMP());   // a random camp's 50 diamonds for the diamond bless
            // Blesses add 10, 10, 10 and 30 contribution, 60 in all, passing the 20 and 60 that
            // raise the family to level 3.
            foreach (bool diamond in new[] { false, false, false, true })   // 10, 10, 10, 30: FamilyLevel's 20 and 60
                member.Send(new PKS_CZ_FAMILY_BLESS { useDiamond = diamond });
            Client.Until(() => FamilyManager.Inst.RealTimeLevel == 3);
            CloseCamp();
            // The page is reopened so the detail shows the new level.
            OpenFamilyPage();
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Home");
            var grid = Client.WaitFor("Panel_FamilyDungeonItem(Clone)/ScrollView/Grid").transform;
            // Waits for both stages and for the first stage's dungeon state to be Processing.
            Client.Until(() => grid.childCount == 2 && PLAYER.TotalDungeonInfo[21][21001].DungeonStat == DungeonInfo.Stat.Processing);
            // The second stage is locked while the first stands.
            Assert.True(UICamera.Click(grid.GetChild(1).gameObject));   // the second stage opens when the first falls
            Assert.Contains(TEXT.MESSAGE("FamilyDungeonLock"), Client.Screen());
            Assert.True(UICamera.Click(grid.GetChild(0).gameObject));
            // The stage's boss shows full health, 1000/1000.
            Assert.Contains("1000/1000", Client.Screen("Panel_FamilyDungeonEntry(Clone)/Blood"));
            Client.Click("Panel_FamilyDungeonEntry(Clone)/Enter");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2401 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            Client.Frames(10);
            Assert.True(FamilyDungeonManager.Inst.IsInFamilyDungeon());
            // Leaving asks for confirmation, then a result panel comes before the warp back to
            // town.
            Assert.True(UICamera.Click(UI.GetPanel<Panel_PlayerInfoSimple>().LeaveDungeon.transform.Find("Grid/Sprite_LeaveDungeon").gameObject));
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");
            Client.Click("Panel_FamilyDungeonRes(Clone)/Sprite_Close");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == town && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
        }
        finally
        {
            foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_FamilyDungeonEntry>(), UI.GetPanelExist<Panel_FamilyDungeonItem>(), UI.GetPanelExist<Panel_FamilyDungeonRes>(), UI.GetPanelExist<Panel_MessageBox>() })
                if (p != null && p.IsVisible()) { p.OnCloseEvent = null; p.SetVisible(false, false); }
            BackTo(town);
            LeaveFamily();
        }
    }

    [Fact]
    public void The_camp_battle_entry_warps_to_the_battlefield_and_leave_goes_back_to_town()
    {
        EnsureCamp();
        int town = Singleton<MapManager>.inst.zoneID;
        try
        {
            JoinActivity("Camp battle");
            Client.Click("Panel_CampWarEntry(Clone)/Sprite_Entry");
            // The entry takes the player to zone 1102, waited for until the warp ends.
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 1102 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            Client.Frames(10);
            // The map is a camp PVP map.
            Assert.Equal(Util.PVPType.CAMP, Singleton<MapManager>.inst.PVPType);
            Assert.True(UICamera.Click(UI.GetPanel<Panel_PlayerInfoSimple>().LeaveDungeon.transform.Find("Grid/Sprite_LeaveDungeon").gameObject));
            // Leaving returns to a town, not necessarily the saved one.
            Client.Until(() => Singleton<MapManager>.inst.IsTown() && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
        }
        finally
        {
            var p = UI.GetPanelExist<Panel_ActivityEntry>();
            if (p != null && p.IsVisible()) { p.OnCloseEvent = null; p.SetVisible(false, false); }
            BackTo(town);
        }
    }

    // The activity calendar's row of that name (tab 2), joined.
    static void JoinActivity(string name)
    {
        // Opens the activity calendar and its second tab.
        Client.Click("Widget_Function/Sprite_Activity");
        Client.Click("Panel_ActivityEntry(Clone)/TabGroup/2");
        // The grid may fill after the panel opens, so the row is waited for by its name label.
        var row = Client.Until(() => Array.Find(Client.WaitFor("Panel_ActivityEntry(Clone)/ScrollView/grid").GetComponentsInChildren<ListItem_ActivityEntry>(),
            r => r.transform.Find("Label_Name").GetComponent<UILabel>().text == name), 5, name);
        Assert.True(UICamera.Click(row.transform.Find("Sprite_Join").gameObject));
    }

    [Fact]
    public void The_engaged_enter_the_wedding_hall_see_the_couple_and_send_a_barrage_and_fireworks()
    {
        using var groom = EnterHall("Groom");
        try
        {
            // Name2 shows the groom and Name1 the player.
            Client.Until(() => Client.Screen("Panel_Wedding(Clone)/Name2").Contains(groom.Name));
            Assert.Contains(PLAYER.CurrentActorInfo.name, Client.Screen("Panel_Wedding(Clone)/Name1"));
            Client.Type("Panel_Wedding(Clone)/Barrage/Input", "Congratulations");
            Client.Click("Panel_Wedding(Clone)/Barrage/Send");
            // The barrage goes out to the groom over the wire as a bullet screen.
            Assert.Equal("Congratulations", groom.Read<PKS_ZC_LOVER_SEND_BULLET_SCREEN>().BulletScreen);
            Client.Until(() => Client.Screen("Panel_Wedding(Clone)/BarrageRoot").Contains(PLAYER.CurrentActorInfo.name + ": Congratulations"));
            Client.Click("Panel_Wedding(Clone)/Firework");
            // Fireworks are announced to the groom under the player's name, then show as a barrage
            // line.
            Assert.Equal(PLAYER.CurrentActorInfo.name, groom.Read<PKS_ZC_LOVER_SEND_FIREWORKS>().Name);
            Client.Until(() => Client.Screen("Panel_Wedding(Clone)/BarrageRoot").Contains(PLAYER.CurrentActorInfo.name + ": " + TEXT.MESSAGE("WeddingFirework")));

            Assert.True(UICamera.Click(UI.GetPanel<Panel_PlayerInfoSimple>().LeaveDungeon.transform.Find("Grid/Sprite_LeaveDungeon").gameObject));
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");   // leave the hall? yes
            Client.Until(() => Singleton<MapManager>.inst.zoneID != 1201 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            // Leaving closes the wedding panel.
            Assert.False(UI.IsPanelVisible<Panel_Wedding>());
        }
        finally { LeaveHall(); }
    }

    [Fact]
    public void In_the_hall_invitations_go_out_and_the_trumpet_needs_its_diamonds()
    {
        StartTests.NewCharacterAt(1, "Herald");   // the month card's diamonds of the day are its own
        try
        {
            using var bride = EnterHall("Bride");
            int held = PLAYER.Currrencise[CurrenciesType.Diamond];   // none: the stand-in's account holds none
            try
            {
                Client.Click("Panel_Wedding(Clone)/Invite");
                Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("InvitationSendSuccess")));
                // One invitation round per wedding: the flag turns off once sent.
                Assert.False(WeddingManager.inst.weddingInfo.canInvite);

                Client.Click("Panel_Wedding(Clone)/Trumpet");
                Assert.Contains("label \"50\"", Client.Screen("Panel_WeddingTrumpet(Clone)/Label_Money"));   // WeddingConfig's TrumpetCost
                // The diamonds held must be under the trumpet's cost for the refusal to show.
                Assert.True(held < 50);
                Client.Click("Panel_WeddingTrumpet(Clone)/Sprite_SendTrumpet");   // refused: the pay prompt, the window stays
                Client.Click(NotNow);
                Assert.True(UI.IsPanelVisible<Panel_WeddingTrumpet>());
                QuestTests.MonthCardDiamonds();
                Client.Click("Panel_WeddingTrumpet(Clone)/Sprite_SendTrumpet");
                // A paid trumpet closes its panel.
                Assert.Null(Player.ScreenText.Find("Panel_WeddingTrumpet(Clone)"));
                var me = PLAYER.CurrentActorInfo;   // announced to all: the camp, the name, the wedding's time
                // Which of two label keys names the camp depends on the camp type.
                string camp = PLAYER.campType == Util.CampType.Freedom ? "ZYLM" : "HJWD";
                // The announcement's arguments: "%M0" with the camp number, the player's name and
                // the wedding time.
                Assert.Equal(new[] { "%M0" + (int)PLAYER.campType, me.name, "21:30" }, bride.Read<PKS_ZC_ANNOUNCEMENT>().list);
                Client.Until(() => Client.Screen("Panel_NoticeAbove(Clone)/Widget/Label_Message").Contains(TEXT.LABEL(camp) + " " + me.name + " holds a wedding at 21:30"), 20, "the announcement");
                Client.Click("Panel_Wedding(Clone)/Trumpet");   // and again: the card's day's 100 diamonds are spent, its own 300 left
                Client.Click("Panel_WeddingTrumpet(Clone)/Sprite_SendTrumpet");
                Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == held + 300, 10, "the diamonds spent");
            }
            finally { LeaveHall(); }
        }
        finally { StartTests.DeleteAndBackToTester("Herald"); }
    }

    // A tap on the town's priest (NPC Priest) opens his registry panel.
    static void TalkToPriest(bool opens = true)
    {
        // Waits for the priest's actor, then taps it by its object name.
        Client.Tap(Client.Until(() => Singleton<CharacterManager>.inst.GetActor(7301), 10, "the priest").name);
        if (opens) Client.Until(() => UI.IsPanelVisible<Panel_WeddingPriestCheck>(), 10, "the priest's panel");
    }

    [Fact]
    public void When_the_ceremony_begins_the_host_picks_a_gift_his_diamonds_pay_for()
    {
        StartTests.NewCharacterAt(1, "Giver");   // the month card's diamonds of the day are its own
        try
        {
            using var spouse = EnterHall("Spouse");
            int held = PLAYER.Currrencise[CurrenciesType.Diamond];   // none: the stand-in's account holds none
            try
            {
                const string P = "Panel_WeddingSelectHostItem(Clone)/";
                var me = PLAYER.CurrentActorInfo;
                // The host's gift list depends on the player's sex.
                var gifts = me.GetSex(me.jobID) == "M" ? WeddingManager.inst.GetGroomGiftList(1) : WeddingManager.inst.GetBrideGiftList(1);
                Assert.Contains("\"" + gifts[0] + "\"", Client.Screen(P + "Label_Name1"));
                Assert.Contains("50", Client.Screen(P + "Label_Cost2"));   // WeddingConfig's HostGiftCost1 (red where the diamonds fall short)
                Assert.True(held < 50);
                // The third gift, so gifts[2] is what the spouse must receive.
                Client.Click(P + "Sprite_bg0/3");   // the third gift
                // Without the 50 diamonds the choice is refused and the panel stays.
                Client.Click(P + "Sprite_Sure");   // refused: the window stays
                Assert.Contains(TEXT.LABEL("DiamondNotEnough"), Client.Screen());
                QuestTests.MonthCardDiamonds();
                Client.Click(P + "Sprite_Sure");
                // The spouse gets the chosen gift as the selection's one argument.
                Assert.Equal(gifts[2], spouse.Read<PKS_ZC_LOVER_SELECT>().Args.Single());
                Client.Until(() => Client.Screen("Panel_Wedding(Clone)/BarrageRoot").Contains(me.name + ": " + string.Format(TEXT.MESSAGE("WeddingItemSelect"), gifts[2])));
                // The gift's diamonds are recorded as rewardDiamond.
                Client.Until(() => WeddingManager.inst.rewardDiamond == 50);
                // A paid gift choice closes the selection panel.
                Assert.False(UI.IsPanelVisible<Panel_WeddingSelectHostItem>());
                Client.Click("Panel_Wedding(Clone)/Trumpet");   // the day's other 50 diamonds, the card's own 300 left
                Client.Click("Panel_WeddingTrumpet(Clone)/Sprite_SendTrumpet");
                Client.Until(() => PLAYER.Currrencise[CurrenciesType.Diamond] == held + 300, 10, "the diamonds spent");
            }
            finally { LeaveHall(); }
        }
        finally { StartTests.DeleteAndBackToTester("Giver"); }
    }

    // The other player proposes, the player says yes, and the engaged player enters the wedding hall.
    static Other EnterHall(string name)
    {
        EnsureCamp();
        var other = new Other(name);
        // 21:30, the time the trumpet's announcement checks.
        other.Send(new PKS_CZ_LOVER_GET_MARRIED_REQUSET { loverUid = Me, weddingTime = "21:30" });
        Client.Click(Box);
        // Waits until the proposer is the player's lover before the wedding prompt is answered.
        Client.Until(() => WeddingManager.inst.GetLoverInfo().loverUid == other.Uid);
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");   // the wedding begins: into the hall
        // Zone 1201 is the wedding hall; its panel must show too.
        Client.Until(() => Singleton<MapManager>.inst.zoneID == 1201 && !PLAYER.MapTransforming && UI.IsPanelVisible<Panel_Wedding>(), 30, "the wedding hall");
        Client.Frames(10);
        // The caller owns the returned connection and disposes it.
        return other;
    }

    /// <summary>
    /// The No button of the message box, used to decline offers to buy or to enter.
    /// </summary>
    const string NotNow = "Panel_MessageBox(Clone)/Button_No";

    [Fact]
    public void Invited_guests_enter_the_hall_one_leaving_his_team_first()
    {
        EnsureCamp();
        using var groom = new Other("Host");
        using var bride = new Other("Wife");
        using var guest = new Other("Guest");
        foreach (var o in new[] { bride, guest })
        {
            o.Send(new PKS_CZ_ENTER_MARRIAGE_DUNGEON());   // neither engaged nor invited: refused
            Assert.Equal(0, o.Read<PKS_ZC_ENTER_MARRIAGE_DUNGEON>().result);
        }
        // The groom and bride become engaged without the player.
        groom.Send(new PKS_CZ_LOVER_GET_MARRIED_REQUSET { loverUid = bride.Uid, weddingTime = "22:00" });
        bride.Read<PKS_ZC_LOVER_GET_MARRIED_REQUSET>();
        bride.Send(new PKS_CZ_LOVER_GET_MARRIED_ANSWER { Answer = PKS_CZ_LOVER_GET_MARRIED_ANSWER.ANSWER.AGREE, weddingTime = "22:00" });
        // The groom's PKS_ZC_LOVER_NOTIFY_PARTIES confirms the engagement.
        groom.Read<PKS_ZC_LOVER_NOTIFY_PARTIES>();
        // The guest makes a team and brings the player into it, so the player must leave it to
        // enter the hall.
        guest.Send(new PKS_CZ_CREATE_TEAM { teamType = 1 });
        guest.Read<PKS_ZC_CREATE_TEAM>();
        JoinInvitedBy(guest);
        try
        {
            // Both the player and the guest are made the groom's friends before the invitation is
            // sent.
            foreach (int friend in new[] { Me, guest.Uid }) groom.Send(new PKS_CZ_ADD_FRIEND { friend_uid = friend });
            groom.Send(new PKS_CZ_LOVER_SEND_WEDDINGINVITATION());   // what the hall's Invite sends
            // The guest's invitation names the groom.
            Assert.Equal(groom.Name, guest.Read<PKS_ZC_LOVER_NOTIFY_PARTIES>().Name1);
            guest.Send(new PKS_CZ_ENTER_MARRIAGE_DUNGEON());
            // Once invited, the guest may enter; result 1 is success.
            Assert.Equal(1, guest.Read<PKS_ZC_ENTER_MARRIAGE_DUNGEON>().result);

            // The player's invitation prompt names the bride.
            Assert.Contains(bride.Name, Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_Yes");   // in a team: it is left first, then the hall entered
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 1201 && !PLAYER.MapTransforming && UI.IsPanelVisible<Panel_Wedding>(), 30, "the wedding hall");
            // Entering the hall took the player out of the team.
            Assert.False(TeamManager.InTeam);
            Client.Until(() => Client.Screen("Panel_Wedding(Clone)/Name1").Contains(groom.Name));
            Assert.Contains(bride.Name, Client.Screen("Panel_Wedding(Clone)/Name2"));
        }
        finally
        {
            if (TeamManager.InTeam) { TeamManager.QuitTeam(); Client.Until(() => !TeamManager.InTeam); }
            LeaveHall();
        }
    }

    static void LeaveHall()
    {
        // Closes the gift choice if it exists, then hides the trumpet and message boxes.
        UI.GetPanelExist<Panel_WeddingSelectHostItem>()?.Close();
        foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_WeddingTrumpet>(), UI.GetPanelExist<Panel_MessageBox>() })
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
        // Sends the leave only from the hall, but always waits for a non-hall zone with the map
        // load ended.
        if (Singleton<MapManager>.inst.zoneID == 1201) PLAYER.SendDungeonLeave();
        Client.Until(() => Singleton<MapManager>.inst.zoneID != 1201 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
        Client.Frames(10);
    }

    /// <summary>
    /// The current character's uid, read anew each time since tests switch characters.
    /// </summary>
    static int Me => PLAYER.current_character_uid;

    // Their team's invitation, accepted.
    static void JoinInvitedBy(Other captain)
    {
        // The captain invites the player, whose acceptance box has a checkbox.
        captain.Send(new PKS_CZ_INVITE_JOIN_TEAM { inviteUid = Me });
        Client.Click("Panel_MessageBoxCheckBox(Clone)/Button_Yes");
        Client.Until(() => TeamManager.InTeam);
    }

    // The menu's guild button: the camp window, or before a camp is joined its choice.
    static void OpenGuild() => Client.Click("Widget_Action/Sprite_Guild");

    static void SwitchCamp()
    {
        // Opens the camp window and its change choice, then confirms.
        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Camp/Change");
        Client.Click("Panel_CampSelect(Clone)/Sprite_Change");
        Client.Click(Box);
        if (Singleton<HonorBattleManager>.inst.InBattleTime) Client.Click(Box);   // the honour battle's warning comes first
    }

    // Back to the start town from a war or dungeon map.
    static void BackTo(int town)
    {
        // Only asks for a move when not in the town, but always waits for the town and a finished
        // map load.
        if (Singleton<MapManager>.inst.zoneID != town) NET.GAME_REQ.MoveZone(town, 0);
        Client.Until(() => Singleton<MapManager>.inst.zoneID == town && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
        Client.Frames(10);
    }

    static void CloseCamp()
    {
        // Hides every camp and family panel that may be open, whichever step opened it.
        foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_Camp>(), UI.GetPanelExist<Panel_CampSelect>(), UI.GetPanelExist<Panel_FamilyDetail>(), UI.GetPanelExist<Panel_FamilyCreate>(),
            UI.GetPanelExist<Panel_FamilyMemOp>(), UI.GetPanelExist<Panel_FamilyJobOp>(), UI.GetPanelExist<Panel_FamilyInfo>(), UI.GetPanelExist<Panel_Worship>(), UI.GetPanelExist<Panel_CampCelebrity>() })
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
        // Two frames let the hiding take effect before the next click.
        Client.Frames(2);
    }

    static void CloseBless()
    {
        // The close event is cleared so hiding runs no close handler, then the family is left.
        var p = UI.GetPanelExist<Panel_FamilyBless>();
        if (p != null && p.IsVisible()) { p.OnCloseEvent = null; p.SetVisible(false, false); }
        LeaveFamily();
    }

    /// <summary>
    /// Sprite_selectR, the right camp, is the default choice; Sprite_Random is the one that pays
    /// diamonds.
    /// </summary>
    static void EnsureCamp(string choice = "Sprite_selectR")
    {
        Client.InZone();
        // A player already in a camp is left as is, whatever camp it is.
        if (PLAYER.IsAlreadyJoin) return;
        OpenGuild();
        Client.Click("Panel_CampSelect(Clone)/" + choice);
        Client.Click(Box);
        Client.Until(() => PLAYER.IsAlreadyJoin);
        CloseCamp();
    }

    static void OpenFamilyPage()
    {
        OpenGuild();
        Client.Click("Panel_Camp(Clone)/Tab/Family");
        // Waits for what the page shows: the family list without a family, the detail with one.
        Client.Until(() => FamilyManager.Inst.RealTimeFamilyId == -1 ? Player.ScreenText.Find("Panel_Camp(Clone)/Family/List") != null : UI.IsPanelVisible<Panel_FamilyDetail>());
    }

    // Leaves the family page open on the new family's detail.
    static void CreateFamily(string name)
    {
        EnsureCamp();
        LeaveFamily();
        OpenFamilyPage();
        // Gold is set locally to 1000 so the client accepts the 100 founding cost.
        PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD] = 1000;
        Client.Click("Panel_Camp(Clone)/Family/List/Create");
        Client.Type("Panel_FamilyCreate(Clone)/Title/Input", name);
        Client.Click("Panel_FamilyCreate(Clone)/Sprite_Create");
        Client.Until(() => FamilyManager.Inst.CurInfo != null && UI.IsPanelVisible<Panel_FamilyDetail>());
    }

    // A family of the player's own with the other player as a normal member; the detail page open.
    static Other Recruit(string name)
    {
        // The family name is the first four letters plus "s": "Helper" gives "Helps". Names
        // shorter than four letters would throw.
        CreateFamily(name.Substring(0, 4) + "s");
        return Join(new Other(name));
    }

    // Another player applies to the player's family and is accepted.
    static Other Join(Other other)
    {
        other.Send(new PKS_CZ_JOIN_FAMILY { fid = FamilyManager.Inst.RealTimeFamilyId });
        other.Read<PKS_ZC_JOIN_FAMILY>();
        // Accepts through the manager rather than the apply list.
        FamilyManager.Inst.SendAcceptMsg(other.Uid);
        Client.Until(() => FamilyManager.Inst.CurInfo.MemDic.ContainsKey(other.Uid));
        // Reads the join notice so a later Read of PKS_ZC_FAMILY_NOTIFY gets the next one, such as
        // the removal notice.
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
                // Clicks the row's background, which opens the member panel.
                Assert.True(UICamera.Click(grid.GetChild(i).Find("Sprite_Bg").gameObject));
                Client.Frames(2);
                return;
            }
        // No visible row showed the name.
        Assert.Fail("no row of " + name);
    }

    static void LeaveFamily()
    {
        Client.InZone();
        if (FamilyManager.Inst.RealTimeFamilyId != -1)
        {
            // Quit asks for confirmation, answered with the Yes box.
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

        /// <summary>
        /// The default job, ChuXinZ, is the one used unless a test asks for another.
        /// </summary>
        public Other(string name, string job = "ChuXinZ")
        {
            var w = Client.Server;
            int token;
            // The server's counters and tables are changed under a lock on the server object.
            lock (w)
            {
                // The name takes the next uid as a suffix: with NextUid at 57, "Rival" becomes
                // "Rival57", the account gets uid 57 and the character 58.
                Name = name += w.NextUid;
                var a = new Account { Uid = w.NextUid++, Id = name, Password = "x" };
                a.Characters.Add(new PKS_BC_CHARACTER_INFO { uid = Uid = w.NextUid++, charName = name, jobID = job, level = 10 });
                w.Accounts[name] = a;
                // The token maps to the account and is sent as CAPTCHA when entering the world.
                w.Tokens[token = w.NextToken++] = a;
            }
            tcp = new TcpClient("127.0.0.1", w.ZonePort);
            s = tcp.GetStream();
            Send(new PKS_CZ_ENTER_WORLD { character_uid = Uid, CAPTCHA = token });
            // The entry reply is read before the constructor returns, so the player is in the zone
            // when tests start sending.
            Read<PKS_ZC_ENTER_WORLD>();
        }

        /// <summary>
        /// Wire.Frame turns the message into one frame written whole to the stream.
        /// </summary>
        public void Send(object m) { byte[] f = Wire.Frame(m); s.Write(f, 0, f.Length); }

        // Runs the client's frames until a message of type T comes; others are skipped.
        public T Read<T>() where T : class
        {
            return Client.Until(() =>
            {
                // Drains every frame already received; frames of other types are read and dropped,
                // so they can't be read later.
                while (s.DataAvailable)
                {
                    Assert.True(Wire.ReadFrame(s, out uint id, out byte[] body));
                    if (Wire.IdOf(typeof(T)) == id) return (T)Wire.Read(typeof(T), body);
                }
                // Null tells Client.Until to keep running frames, up to its limit of 20.
                return null;
            }, 20, typeof(T).Name);
        }

        public void Dispose() => tcp.Dispose();
    }

    [Fact]
    public void The_family_party_is_announced_in_the_family_chat_and_a_tap_on_its_line_enters_the_bar()
    {
        CreateFamily("Revels");
        int town = Singleton<MapManager>.inst.zoneID;
        try
        {
            Client.Until(() => Singleton<GameManager>.inst.CanJoinFamilyParty(), 10, "the party's announcement");   // the stand-in holds a new family's party from its founding
            LeaveFamily();
            // The chat line stays after leaving, but the bar refuses a non-member.
            TapPartyLine();   // no longer a member: the bar refuses
            Client.Until(() => Client.Screen().Contains(TEXT.MESSAGE("FamilyBarEnterFailed")));
            CreateFamily("Revellers");
            CloseCamp();
            TapPartyLine();
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2601 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30, "the bar");
            // The bar is a FamilyParty dungeon.
            Assert.Equal(DEF_DungeonType.FamilyParty, PLAYER.CurDungeonInfo.DungeonType);
            Client.Until(() => PLAYER.FamilyPartyRewards.Count == 1);   // the drink handed round
        }
        finally
        {
            // The chat panel opened by the tap is hidden.
            UI.GetPanel<Panel_ChatAbove>().SetVisible(false);
            BackTo(town);
            LeaveFamily();
        }
    }

    // A tap on the party's line in the family chat.
    static void TapPartyLine()
    {
        Client.Click("Widget_Chat/ScrollView");
        Client.Click("Panel_ChatAbove(Clone)/Tabs/Family");
        // The last line in the family channel whose chat data carries the party flag.
        var line = Client.Until(() => UI.GetPanel<Panel_ChatAbove>().transform.Find("Channel_Family").GetComponentsInChildren<TextItem>().LastOrDefault(t => t.Data is YunvaIM.TextMsgData d && d.FamilyPartyFlag), 10, "the party's line");
        Assert.True(UICamera.Click(line.transform.Find("Box").gameObject));
        Client.Frames(2);
    }

    [Fact]
    public void Walked_off_the_war_centre_the_score_bar_comes_no_more()
    {
        CreateFamily("Roams");
        int town = Singleton<MapManager>.inst.zoneID;
        var mgr = FamilyBattleManager.inst;
        var week = typeof(FamilyBattleManager).GetFields().Where(f => f.FieldType == typeof(KeyValuePair<int, DateTime>)).ToArray();
        var saved = week.Select(f => f.GetValue(mgr)).ToArray();
        var state = mgr.myState;
        // The joystick's state is saved so it can be disabled again if it was off.
        bool shown = PLAYER.Joystick.enable;
        try
        {
            int today = (int)DateTime.Now.DayOfWeek;   // the final under way, as in the test of the war centre's score bar
            foreach (var f in week) f.SetValue(mgr, new KeyValuePair<int, DateTime>(today, DateTime.Today));
            mgr.finalEnd = new KeyValuePair<int, DateTime>(today, DateTime.Today.AddSeconds(86399));
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Entry");
            Client.Until(() => Singleton<MapManager>.inst.zoneID == 2501 && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30);
            Client.WaitFor("Panel_FamilyBattleScoreLoading(Clone)");   // at the centre
            if (!shown) PLAYER.EnableJoystick();
            // Distance to the score point on the ground plane, from the actor's x and z.
            Func<double> off = () => Util.Vec2.GetRange(mgr.scorePoint, new Util.Vec2(PLAYER.CurrentActor.transform.position.x, PLAYER.CurrentActor.transform.position.z));
            Host.Key(KeyCode.LeftArrow, true);   // the joystick stand-in's axis
            // Walks until the actor is more than one past the radius; the key is released in the
            // finally so it can't stay pressed.
            try { Client.Until(() => off() > mgr.radius + 1, 20, "the walk off the centre"); }
            finally { Host.Key(KeyCode.LeftArrow, false); }
            // Once off the centre, any bar already filling is waited out.
            Client.Until(() => !UI.IsPanelVisible<Panel_FamilyBattleScoreLoading>(), 10, "the bar under way to end");
            int score = mgr.myScore;
            // Waits the cooldown in frames plus 30 more: a CenterCD of 5 gives 180 frames.
            Client.Frames((int)(mgr.CenterCD * 30) + 30);
            Assert.False(UI.IsPanelVisible<Panel_FamilyBattleScoreLoading>());
            // No bar and no score came while off the centre.
            Assert.Equal(score, mgr.myScore);
        }
        finally
        {
            if (!shown) PLAYER.DisableJoystick(true);
            for (int i = 0; i < week.Length; i++) week[i].SetValue(mgr, saved[i]);
            mgr.myState = state;
            UI.ReleaseWait();
            BackTo(town);
            LeaveFamily();
        }
    }

    [Fact]
    public void The_lover_is_known_again_at_the_next_entry_into_the_world()
    {
        StartTests.NewCharacterAt(1, "Fiance");
        using var other = new Other("Betrothed");
        try
        {
            other.Send(new PKS_CZ_LOVER_GET_MARRIED_REQUSET { loverUid = Me, weddingTime = "21:00" });
            Client.Click(Box);
            Client.Until(() => WeddingManager.inst.GetLoverInfo().loverUid == other.Uid);
            Client.Click(NotNow);
            StartTests.BackToBarrack();   // another character: its own lover or none
            // The tester character, selected in the barracks.
            Client.Click("Panel_Barracks(Clone)/Grid/Char_Tester/Sprite_UnSelect");
            StartTests.EnterSelected();
            // The tester's lover, if any, is not the other player.
            Client.Until(() => WeddingManager.inst.GetLoverInfo().loverUid != other.Uid, 10, "the Tester's lover");
            StartTests.BackToBarrack();
            Client.Click("Panel_Barracks(Clone)/Grid/Char_Fiance/Sprite_UnSelect");
            StartTests.EnterSelected();
            // Back on Fiance, the lover is known again from the server.
            Client.Until(() => WeddingManager.inst.GetLoverInfo().loverUid == other.Uid, 10, "the lover again");
            Assert.Equal(other.Name, WeddingManager.inst.GetLoverInfo().name);
        }
        finally
        {
            // Makes sure Fiance is the selected character before it is deleted.
            if (PLAYER.CurrentActorInfo.name != "Fiance")
            {
                StartTests.BackToBarrack();
                Client.Click("Panel_Barracks(Clone)/Grid/Char_Fiance/Sprite_UnSelect");
                StartTests.EnterSelected();
            }
            StartTests.DeleteAndBackToTester("Fiance");
        }
    }

    [Fact]
    public void The_roster_opens_again_after_more_was_asked_on_its_last_page()
    {
        CreateFamily("Cedars");
        var mgr = FamilyBattleManager.inst;
        mgr.InitFromXML();
        var week = typeof(FamilyBattleManager).GetFields().Where(f => f.FieldType == typeof(KeyValuePair<int, DateTime>)).ToArray();
        var saved = week.Select(f => f.GetValue(mgr)).ToArray();
        var state = mgr.myState;
        try
        {
            var today = (int)DateTime.Now.DayOfWeek;   // the semi-final's prepare phase, as in the roster case above
            foreach (var f in week) f.SetValue(mgr, new KeyValuePair<int, DateTime>(today, DateTime.Today.AddSeconds(86399)));
            mgr.selectStart = mgr.selectEnd = mgr.semiPrepareStart = new KeyValuePair<int, DateTime>(today, DateTime.Today);
            Client.Click("Panel_FamilyDetail(Clone)/Sprite_Battle");
            Client.Until(() => mgr.myState == FamilyBattleManager.State.SemiPrepare && Client.WaitFor("Panel_FamilyBattleEntry(Clone)/Sprite_Option").activeSelf);
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Option");
            // Waits for the roster's first row before asking for more.
            Client.WaitFor("Panel_FamilyBattleMember(Clone)/List/0");
            Client.Click("Panel_FamilyBattleMember(Clone)/More");   // one member, one page: nothing more
            Client.Until(() => Client.Screen().Contains(TEXT.LABEL("FamilyNoRecord")), 10, "no more members");
            Client.Click("Panel_FamilyBattleMember(Clone)/Close");
            // The close button hides the roster.
            Assert.False(UI.GetPanel<Panel_FamilyBattleMember>().IsVisible());
            Client.Click("Panel_FamilyBattleEntry(Clone)/Sprite_Option");
            // The option button opens the roster again.
            Client.Until(() => UI.GetPanel<Panel_FamilyBattleMember>().IsVisible(), 10, "the roster again");
        }
        finally
        {
            for (int i = 0; i < week.Length; i++) week[i].SetValue(mgr, saved[i]);
            mgr.myState = state;
            var roster = UI.GetPanelExist<Panel_FamilyBattleMember>();
            if (roster != null && roster.IsVisible()) roster.SetVisible(false, false);
            var p = UI.GetPanelExist<Panel_FamilyBattleEntry>();
            if (p != null && p.IsVisible()) p.SetVisible(false, false);
            UI.ReleaseWait();
            LeaveFamily();
        }
    }

    [Fact]
    public void The_leaderboard_closed_by_its_button_asks_for_the_board_again_when_opened_again()
    {
        EnsureCamp();
        OpenGuild();
        try
        {
            Client.Click("Panel_Camp(Clone)/Camp/Celebrity");
            Client.Click("Panel_CampCelebrity(Clone)/Sprite_Rank");
            // The first tab's toggle, whose name is its camp number.
            var first = Client.WaitFor("Panel_RankList(Clone)/TabGroup").GetComponentsInChildren<UIToggle>()[0];
            // The board opens on its first tab.
            Assert.True(first.value);   // the board opens on its first tab
            Client.Frames(10);
            Client.Click("Panel_RankList(Clone)/Sprite_Close");
            Assert.False(UI.IsPanelVisible<Panel_RankList>());
            using var other = new Other("Newcomer");   // joins the first tab's camp while the board is shut
            // The newcomer joins the camp named by the first tab.
            other.Send(new PKS_CZ_JOININ_CAMP { CampId = int.Parse(first.name) });
            other.Read<PKS_ZC_JOININ_CAMP>();
            Client.Click("Panel_CampCelebrity(Clone)/Sprite_Rank");
            // The reopened board must ask the server again, since the newcomer joined after the
            // first request.
            Client.Until(() => Client.Screen("Panel_RankList(Clone)/ScrollView/Grid").Contains(other.Name), 10, "the board asked for again, with the newcomer");
        }
        finally
        {
            foreach (var p in new IPanel[] { UI.GetPanelExist<Panel_RankList>(), UI.GetPanelExist<Panel_CampCelebrity>() })
                if (p != null && p.IsVisible()) p.SetVisible(false, false);
            CloseCamp();
        }
    }
}
