// Stand-in for the game server's welfare and activities: the answers that keep state between requests
// (activity quests, 7-day gifts, sign-in, level and online rewards, Christmas days, red-packet wall, gift codes,
// lucky wheels, offline experience, goddess pools, honour, couple and family dungeon ranks (first clears, single hits, total damage),
// the PVE exp stage's drops).
// Rows mirror Resources/XML/Server (Welfare*, WelfareConfig, GoddessPool, Quest 40001-40003, ActivityReward, TurntableExt). Top-ups are ItemsArea's:
// the diamond wheel's spins and the offline experience's diamond claim take diamonds held; the gold wheel spins
// what ItemsArea's top-up holds; the goddess pool takes its row's coin and pays it back with its gain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class WelfareArea
    {
        // The claims' rows by ID (day, sign-in day, level step, online step, Christmas day), each credited its Reward.
        static readonly Dictionary<int, XElement> Days = ItemsArea.Rows("Welfare7Days"), Signs = ItemsArea.Rows("WelfareSign"), Levels = ItemsArea.Rows("WelfareLevel"),
            Onlines = ItemsArea.Rows("WelfareOnline"), XmasDays = ItemsArea.Rows("WelfareChristmas");
        const int RedPackDaily = 3, RedPacks = 9;
        const string GiftCode = "WELCOME";
        // Goddess pools (GoddessPool rows 1, 2): what one deposit pays back; closing one opens the next.
        const int GoddessPools = 2, GoddessBack = 1500;
        static readonly Dictionary<int, XElement> Pools = ItemsArea.Rows("GoddessPool");
        // The last honour battle's top three of each camp (1 freedom, 2 royal); this player is not among them.
        static readonly string[][] HonorTop = { new[] { "Aldo", "Rinne", "Mara" }, new[] { "Boris", "Ceda", "Tove" } };
        // The activity quest of the free raid tickets (Quest 40001, Tag 4), taken once a day.
        const int RaidQuest = 40001, RaidTickets = 2;
        // The journal's tasks done by use (Quest ActivityType 0: 40002 a monster killed, 40003 a dungeon won), each done at its prog_arg1,
        // its ActivityValue then added to the points; the boxes (the level's ActivityReward row) are claimed in turn once their ActivityNode is reached.
        public const int HuntQuest = 40002, DungeonQuest = 40003;
        static readonly Dictionary<int, XElement> QuestRows = ItemsArea.Rows("Quest"), Boxes = ItemsArea.Rows("ActivityReward");
        readonly Dictionary<int, int> tasks = new Dictionary<int, int> { { HuntQuest, 0 }, { DungeonQuest, 0 } };   // task -> its count done
        readonly char[] boxState = "00000".ToCharArray();
        int points;
        // The happiest couples (the happiness ranking); this player's is not among them.
        static readonly string[][] Couples = { new[] { "Aldo", "Rinne", "520" }, new[] { "Boris", "Ceda", "300" } };

        // The PVE exp stage (Wolf Den's scene, ZoneMonster 3's KillStage): its monsters' drops come with the arrival, their exp
        // (a Poring's, Monster EXP) and gold credited then.
        const int PveStage = 2001, StageExp = 10;

        readonly Action<object> send;
        readonly Func<PKS_BC_CHARACTER_INFO> character;
        readonly World world;
        readonly Random random = new Random(5);   // the prizes come in one order: 10 diamonds, 100 gold, 100 gold, 10 diamonds ..
        readonly PKS_ZC_FIRST_SEVEN_DAILY seven = new PKS_ZC_FIRST_SEVEN_DAILY { MaxDay = 2 };
        readonly PKS_ZC_SIGNING_DAILY sign = new PKS_ZC_SIGNING_DAILY { MaxDay = 2, ReparationDay = 1, Month = DateTime.Now.Month };
        readonly PKS_ZC_LEVEL_REWARD lvl = new PKS_ZC_LEVEL_REWARD();
        readonly PKS_ZC_ONLINE_REWARD online = new PKS_ZC_ONLINE_REWARD { Day = DateTime.Now.Day, GetTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
        DateTime shared;
        readonly PKS_ZC_CHRISTMAS_SEVEN_DAILY christmas = new PKS_ZC_CHRISTMAS_SEVEN_DAILY { MaxDay = 1 };
        readonly int[] stars = new int[RedPacks];
        int offline;   // offline pieces not yet taken
        int redDaily, redHistory, redReset, pool = 1, poolBack, raidTaken, turns;
        readonly string poolOpen = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        bool loaded, codeUsed, activities;
        public void SignedIn() => loaded = activities = false;   // a new sign-in: the snapshot and the activity quests go again

        readonly Func<int, int, bool> earn;   // (coin, count): a prize paid into the currencies, a cost taken (false: too few held)
        public Action<int> Earned;   // exp earned, added to the character's at the zone (WorldArea.Gain)
        public Func<int, bool> Turn = g => false;   // a gold wheel spin of the group taken from the top-up (ItemsArea's), if held
        public Func<int> Vip = () => 0;   // the VIP level (ItemsArea's top-up)
        // The gold wheel's prizes by group (TurntableExt rows 1-3, 5-7): gold, diamonds, gold.
        static readonly int[][] GoldWheel = { new[] { 1000, 10, 5000 }, new[] { 2000, 20, 10000 } };
        // The diamond wheel (Turntable row 1; ItemsArea spins its single normal spin): a ten spin's price a spin (NormalDiamondDiscount,
        // AdvancedDiamondDiscount), the advanced single's (AdvancedDiamondCost); the prizes, TurntableExt rows.
        static readonly XElement DiamondWheel = ItemsArea.Rows("Turntable")[1];
        static readonly Dictionary<int, XElement> WheelPrizes = ItemsArea.Rows("TurntableExt");
        readonly int[] tenLeft = new int[5], diamondTurns = new int[5];   // by pool (3 normal, 4 advanced): a ten spin's spins not yet taken, the spins taken
        // The offline experience's diamond claim: diamonds a piece (VIP OfflineRewardDiamond, the same at every VIP level).
        static readonly int OfflineDiamonds = (int)ItemsArea.Rows("VIP")[0].Attribute("OfflineRewardDiamond");
        // The red-packet wall's prizes by star (RedPacket rows 1-3): 100 gold, 10 diamonds, 50 diamonds.
        static readonly int[][] RedPrizes = { null, new[] { 3, 100 }, new[] { 1, 10 }, new[] { 1, 50 } };

        public WelfareArea(Action<object> send, Func<PKS_BC_CHARACTER_INFO> character, World world, Func<int, int, bool> earn = null)
        {
            this.send = send; this.character = character; this.world = world; this.earn = earn;
        }

        int level() => character().level;

        // A claim's row paid: each "id:type:min:max:ratio" of its Reward, times `times`.
        void Pay(XElement row, int times = 1)
        {
            foreach (int[] g in ItemsArea.Goods((string)row.Attribute("Reward"))) earn?.Invoke(g[0], g[2] * times);
        }

        // Signing a day: its row's Times over its Reward for a VIP.
        void Sign() { var row = Signs[++sign.ReceiveDay]; Pay(row, Vip() > 0 && (int)row.Attribute("Times") > 0 ? (int)row.Attribute("Times") : 1); }

        PKS_ZC_QUEST Task(int id) => new PKS_ZC_QUEST { quest_id = id, Tag = 4, complete_count = tasks[id], is_complete = tasks[id] == (int)QuestRows[id].Attribute("prog_arg1") };

        PKS_ZC_ACTIVITY_VALUE Points() => new PKS_ZC_ACTIVITY_VALUE { ActivityValue = points, BoxState = new string(boxState) };

        /// <summary>A journal task's use (a monster killed, a dungeon won) counted; once done its points are added.</summary>
        public void Done(int id)
        {
            if (Task(id).is_complete) return;
            tasks[id]++;
            send(Task(id));
            if (Task(id).is_complete) { points += (int)QuestRows[id].Attribute("ActivityValue"); send(Points()); }
        }

        PKS_ZC_REDPACKET_WALL Wall()
        {
            return new PKS_ZC_REDPACKET_WALL { HistoryCount = redHistory, DaylyCount = redDaily, ResetCount = redReset, OpenInfo = string.Join(",", stars) };
        }

        PKS_ZC_WELFARE Welfare()
        {
            return new PKS_ZC_WELFARE { FirstSeven = seven, Signing = sign, Level = lvl, Online = online, ChristmasSeven = christmas, RedPacketWall = Wall(), GoddessPool = Pool() };
        }

        PKS_ZC_GODDESS_POOL Pool()
        {
            return new PKS_ZC_GODDESS_POOL { State = pool > GoddessPools ? "" : pool + "|" + poolBack + "|" + poolOpen + "|" };
        }

        static PKS_LoverCharacterRankInfo Couple(string name1, string name2, int happiness, int rank)
        {
            return new PKS_LoverCharacterRankInfo { name1 = name1, name2 = name2, job1 = "ChuXinZ", job2 = "ChuXinW", level1 = 1, level2 = 1, happinessValue = happiness, rankNum = rank };
        }

        static PKS_ZC_DUNGEON_MONSTER_REWARDS StageDrops()
        {
            var drops = new PKS_ZC_DUNGEON_MONSTER_REWARDS();
            foreach (var (monster, id, n) in new[] { (1, 30001, 2), (2, 3, 300) })   // Wolf Pelts (Card 30001), gold; each with its exp
            {
                var r = new PKS_ZC_DUNGEON_MONSTER_REWARD { InstanceId = monster };
                r.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = id, Number = n });
                r.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 1, Number = StageExp });
                drops.MonsterRewards.Add(r);
            }
            return drops;
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            // The activity quests follow the quest list (the next request after the map is loaded).
            if (loaded && !activities) { activities = true; send(new PKS_ZC_QUEST { quest_id = RaidQuest, Tag = 4, complete_count = raidTaken }); foreach (int id in tasks.Keys) send(Task(id)); }
            switch (req)
            {
                case PKS_CZ_MAP_LOADING_DONE m:
                    if (m.mapId == PveStage) { send(StageDrops()); earn?.Invoke(3, 300); Earned?.Invoke(2 * StageExp); }
                    if (loaded) return false;
                    loaded = true;
                    send(Welfare());
                    send(Points());
                    // Back after an absence: one piece of offline experience per started hour, counted up to 6 hours.
                    if (world.LeftAt.Remove(character().uid, out DateTime left))
                    {
                        int minutes = (int)(DateTime.Now - left).TotalMinutes, total = Math.Min(minutes, 360);
                        offline = total / 60 + 1;
                        send(new PKS_ZC_OFFLINE_REWARD_INFO { rewardCount = offline, totalOfflineMinuntes = total, offlineMinutes = minutes });
                    }
                    return false;
                case PKS_CZ_GET_WELFARE _: send(Welfare()); return true;
                case PKS_CZ_GET_FIRST_SEVEN_DAILY _:
                    if (seven.ReceiveDay < seven.MaxDay) Pay(Days[++seven.ReceiveDay]);
                    send(seven); return true;
                case PKS_CZ_REPARATION_FIRST_SEVEN_DAILY _:
                    if (seven.ReparationDay > 0) { seven.ReparationDay--; Pay(Days[++seven.ReceiveDay]); }
                    send(seven); return true;
                case PKS_CZ_GET_SIGNING_DAILY _:
                    if (sign.ReceiveDay < sign.MaxDay) Sign();
                    send(sign); return true;
                case PKS_CZ_REPARATION_SIGNING_DAILY _:
                    if (sign.ReceiveDay >= sign.MaxDay && sign.ReparationDay > 0) { sign.ReparationDay--; Sign(); }
                    send(sign); return true;
                case PKS_CZ_GET_LEVEL_REWARD _:
                    foreach (var r in Levels.Values)
                        if ((int)r.Attribute("Level") > lvl.ReceiveLevel) { if ((int)r.Attribute("Level") <= level()) { lvl.ReceiveLevel = (int)r.Attribute("Level"); Pay(r); } break; }
                    send(lvl); return true;
                case PKS_CZ_GET_ONLINE_REWARD _:
                    if (online.ReceiveTime < Onlines.Count && DateTime.Now >= DateTime.Parse(online.GetTime).AddMinutes((int)Onlines[online.ReceiveTime + 1].Attribute("Time")))
                    {
                        Pay(Onlines[++online.ReceiveTime]);
                        online.GetTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    send(online); return true;
                case PKS_CZ_FACEBOOK_SHARE_REWARD _: // once a day
                    send(new PKS_ZC_FACEBOOK_SHARE_REWARD { result = shared == DateTime.Today ? 0 : 1 });
                    shared = DateTime.Today;
                    return true;
                case PKS_CZ_GET_CHRISMAS_DAILY _:
                    if (christmas.ReceiveDay < christmas.MaxDay) Pay(XmasDays[++christmas.ReceiveDay]);
                    send(christmas); return true;
                case PKS_CZ_GET_REDPACKET_WALL m:
                    var open = new PKS_ZC_GET_REDPACKET_WALL { Result = PKS_ZC_GET_REDPACKET_WALL.RESULT.ERROR };
                    int opened = Array.FindAll(stars, x => x > 0).Length;   // each open costs WelfareConfig's RedPackCost (10 diamonds) times those opened
                    if (m.index >= 0 && m.index < RedPacks && stars[m.index] == 0 && redDaily < RedPackDaily && (earn == null || earn(1, -10 * opened)))
                    {
                        stars[m.index] = random.Next(1, 4);
                        redDaily++; redHistory++;
                        open.Result = PKS_ZC_GET_REDPACKET_WALL.RESULT.SUCCESS;
                        earn?.Invoke(RedPrizes[stars[m.index]][0], RedPrizes[stars[m.index]][1]);
                    }
                    open.Info = Wall();
                    send(open); return true;
                case PKS_CZ_RESET_REDPACKET_WALL _:
                    Array.Clear(stars, 0, RedPacks);
                    redReset++;
                    send(new PKS_ZC_RESET_REDPACKET_WALL { Result = PKS_ZC_RESET_REDPACKET_WALL.RESULT.SUCCESS }); return true;
                case PKS_CZ_ACTIVATION_CODE m:
                    var code = new PKS_ZC_ACTIVATION_CODE { Result = PKS_ZC_ACTIVATION_CODE.RESULT.SUCCESS };
                    if (!string.Equals(m.CodeString, GiftCode, StringComparison.OrdinalIgnoreCase)) code.Result = PKS_ZC_ACTIVATION_CODE.RESULT.NOT_FIND;
                    else if (codeUsed) code.Result = PKS_ZC_ACTIVATION_CODE.RESULT.HAS_BEEN_USED;
                    else codeUsed = true;
                    send(code); return true;
                case PKS_CZ_GET_TURNTABLE_HISTORY m:
                    send(new PKS_ZC_TURNTABLE_HISTORY { Group = m.Group }); return true;
                case PKS_CZ_GET_TURNTABLE_REWARD m:   // the gold wheel: a spin held taken, its prize its group's TurntableExt rows in turn (gold, diamonds, gold)
                    if (!Turn(m.Group)) { send(new PKS_ZC_GET_TURNTABLE_REWARD { Result = 1, Group = m.Group }); return true; }
                    int prize = turns++ % 3;
                    earn?.Invoke(prize == 1 ? 1 : 3, GoldWheel[m.Group - 1][prize]);
                    send(new PKS_ZC_GET_TURNTABLE_REWARD { Group = m.Group, Id = 4 * m.Group - 3 + prize }); return true;
                case PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD m when m.IsTen || m.Group != 3:   // the single normal spin is ItemsArea's
                    // A ten spin comes as ten requests, the first paying the ten; its prize a TurntableExt row of the pool in turn (gold, diamonds, gold).
                    int price = m.IsTen ? 10 * (int)DiamondWheel.Attribute(m.Group == 3 ? "NormalDiamondDiscount" : "AdvancedDiamondDiscount") : (int)DiamondWheel.Attribute("AdvancedDiamondCost");
                    if ((!m.IsTen || tenLeft[m.Group] == 0) && !(earn == null || earn(1, -price))) { send(new PKS_ZC_GET_TURNTABLE_REWARD { Result = 1, Group = m.Group }); return true; }
                    if (m.IsTen) tenLeft[m.Group] = (tenLeft[m.Group] == 0 ? 10 : tenLeft[m.Group]) - 1;
                    var won = WheelPrizes[4 * m.Group - 3 + diamondTurns[m.Group]++ % 3];
                    earn?.Invoke((int)won.Attribute("ItemsID"), (int)won.Attribute("Num"));
                    send(new PKS_ZC_GET_TURNTABLE_REWARD { Group = m.Group, Id = (int)won.Attribute("ID") }); return true;
                case PKS_CZ_GET_OFFLINE_REWARD m:   // the diamond claim pays OfflineDiamonds a piece
                    int got = offline == 0 ? 63 : m.free || earn == null || earn(1, -OfflineDiamonds * offline) ? 1 : 25;
                    if (got == 1)
                    {
                        // Its exp and gold by the shared formula that the client shows (at the level claimed at, before the exp raises it).
                        var paid = MasterServerLib.IntegrationManager.Offline(level(), offline, !m.free, Vip());
                        Earned?.Invoke(paid[0]);
                        earn?.Invoke(3, paid[1]);
                        offline = 0;
                    }
                    send(new PKS_ZC_GET_OFFLINE_REWARD { result = got });
                    return true;
                case PKS_CZ_GET_GODDESS_POOL _:
                    // A put takes its row's PutNum of its CurrencyID (refused when too few are held); a collect pays back what it shows.
                    var get = new PKS_ZC_GET_GODDESS_POOL { Result = PKS_ZC_GET_GODDESS_POOL.RESULT.ERROR };
                    int poolCoin = pool > GoddessPools ? 0 : (int)Pools[pool].Attribute("CurrencyID");
                    if (pool > GoddessPools || poolBack == 0 && !(earn == null || earn(poolCoin, -(int)Pools[pool].Attribute("PutNum")))) { send(get); return true; }
                    get.Result = PKS_ZC_GET_GODDESS_POOL.RESULT.SUCCESS;
                    if (poolBack == 0) { poolBack = GoddessBack; get.Info = Pool(); }
                    else { earn?.Invoke(poolCoin, poolBack); poolBack = 0; get.Info = new PKS_ZC_GODDESS_POOL { State = "" }; }
                    send(get); return true;
                case PKS_CZ_CLOSE_GODDESS_POOL _:
                    if (pool <= GoddessPools && poolBack == 0 && ++pool <= GoddessPools) send(new PKS_ZC_OPEN_GODDESS_POOL { State = Pool().State });
                    return true;
                case PKS_CZ_CAMP_HONOR_BATTLE_RANK m:
                    var honor = new PKS_ZC_CAMP_HONOR_BATTLE_RANK { camp = m.camp, rankCount = 3, myRank = new PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo { name = "", job = "", rank = -1 } };
                    for (int i = 0; m.page == 0 && m.camp >= 1 && m.camp <= 2 && i < 3; i++)
                        honor.rankList.Add(new PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo { uid = 900 + i, name = HonorTop[m.camp - 1][i], job = "ChuXinZ", killCnt = 30 - 10 * i, killedCnt = i, score = 300 - 100 * i, rank = i + 1 });
                    send(honor); return true;
                case PKS_CZ_LOVER_SHOW_RANK _:
                    var lovers = new PKS_ZC_LOVER_SHOW_RANK { myRankInfo = Couple("", "", 0, -1) };
                    for (int i = 0; i < Couples.Length; i++) lovers.rank_info_list.Add(Couple(Couples[i][0], Couples[i][1], int.Parse(Couples[i][2]), i + 1));
                    send(lovers); return true;
                case PKS_CZ_GET_ACTIVITY_REWARD m when m.Type == PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.Box:
                    // The first box not yet claimed, once its points are reached: its rewards into the bag, then the boxes again.
                    // One not reached goes unanswered (the client reads no result: an empty reply would show its success).
                    var boxRow = Boxes.Values.First(r => level() >= (int)r.Attribute("MinLv") && level() <= (int)r.Attribute("MaxLv"));
                    int nextBox = Array.IndexOf(boxState, '0');
                    if (nextBox < 0 || points < (int)boxRow.Attribute("ActivityNode" + (nextBox + 1))) return true;
                    boxState[nextBox] = '1';
                    var boxPaid = new PKS_ZC_GET_ACTIVITY_REWARD { Type = PKS_ZC_GET_ACTIVITY_REWARD.ActivityType.Box };
                    foreach (var reward in ItemsArea.Goods((string)boxRow.Attribute("Reward" + (nextBox + 1))))
                    {
                        boxPaid.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = reward[0], Number = reward[1] });
                        earn?.Invoke(reward[0], reward[1]);
                    }
                    send(boxPaid);
                    send(Points());
                    return true;
                case PKS_CZ_GET_ACTIVITY_REWARD m when m.Type == PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.WipeOut:
                    var raid = new PKS_ZC_GET_ACTIVITY_REWARD { Type = PKS_ZC_GET_ACTIVITY_REWARD.ActivityType.WipeOut };
                    if (raidTaken == 0)
                    {
                        raidTaken = 1;
                        send(new PKS_ZC_QUEST { quest_id = RaidQuest, Tag = 4, complete_count = 1, is_complete = true });
                        raid.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 2, Number = RaidTickets });
                    }
                    send(raid); return true;
                case PKS_CZ_GET_FAMILY_DUNGEON_FIRST m:   // the family dungeon's first clears, any stage
                    var first = new PKS_ZC_FAMILY_DUNGEON_FIRST_WIN_LIST { DungeonId = m.Stage };
                    first.Infos.Add(new PKS_ZC_FAMILY_DUNGEON_FIRST_WIN { familyName = "Wolves", chiefName = "Aldo", time = "2026-12-01 20:00:00" });
                    first.Infos.Add(new PKS_ZC_FAMILY_DUNGEON_FIRST_WIN { familyName = "Ravens", chiefName = "Boris", time = "2026-12-02 21:30:00" });
                    send(first); return true;
                case PKS_CZ_GET_FAMILY_DUNGEON_SINGLE m:   // its best single hits
                    var single = new PKS_ZC_FAMILY_DUNGEON_SINGLE_DAMAGE_LIST { DungeonId = m.Stage };
                    single.Infos.Add(new PKS_ZC_FAMILY_SINGLE_DAMAGE { uid = 900, name = "Aldo", job = 1, singleDamage = 52000 });
                    single.Infos.Add(new PKS_ZC_FAMILY_SINGLE_DAMAGE { uid = 901, name = "Ceda", job = 2, singleDamage = 31000 });
                    send(single); return true;
                case PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE m:   // its total damage, one page of two; this player has none
                    var damage = new PKS_ZC_FAMILY_DUNGEON_ACCUMULATE_DAMAGE_LIST { DungeonId = m.Stage, rank = -1, totle = 2 };
                    damage.myself = new PKS_ZC_FAMILY_ACCUMULATE_DAMAGE { uid = character().uid, name = character().charName, job = 1 };
                    damage.Infos.Add(new PKS_ZC_FAMILY_ACCUMULATE_DAMAGE { uid = 901, name = "Ceda", job = 2, accumulateDamage = 184000 });
                    damage.Infos.Add(new PKS_ZC_FAMILY_ACCUMULATE_DAMAGE { uid = 900, name = "Aldo", job = 1, accumulateDamage = 96000 });
                    send(damage); return true;
            }
            return false;
        }
    }
}
