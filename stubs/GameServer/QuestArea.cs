// Stand-in for the game server's quests, dungeons and arena: the answers that keep state between requests
// (the quests held and their progress, the dungeon entered, its stars and the day's entries, the wonderland entries, the arena rank, challenges and fights). Rows mirror Resources/XML/Server.
using System;
using System.Collections.Generic;
using System.Linq;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class QuestArea
    {
        // quest id -> Tag, target of a TRIGGER quest (reached by walking to it), the quest that follows
        static readonly Dictionary<int, (int tag, string trigger, int next)> Quests = new Dictionary<int, (int, string, int)>
        {
            { 10001, (1, "Elder", 10002) }, { 10002, (1, null, 0) }, { 20001, (2, null, 0) }, { 20002, (2, null, 0) }, { 30001, (7, null, 0) }, { 50001, (5, null, 0) },
        };
        // quest id -> its row: its goal (prog_type1, prog_id1, prog_arg1: a KILL of a ZoneMonster, a COLLECT of a ZoneGoods, how many), its complete_trigger and reward
        static readonly Dictionary<int, System.Xml.Linq.XElement> Rows = ItemsArea.Rows("Quest");
        // ZoneMonster and ZoneGoods rows by Name: a kill in a monster's zone counts toward it; a goods stands in its zone (instance id Goods + its ID) while a quest to collect it is held
        static readonly Dictionary<string, System.Xml.Linq.XElement> ZoneMonsters = ItemsArea.Rows("ZoneMonster").Values.ToDictionary(r => (string)r.Attribute("Name")),
            ZoneGoods = ItemsArea.Rows("ZoneGoods").Values.ToDictionary(r => (string)r.Attribute("Name"));
        const int Goods = 7400;
        // dungeon id -> its zone (Stage Scene)
        static readonly Dictionary<int, int> Scenes = new Dictionary<int, int>
        {
            { 1001, 2001 }, { 1002, 2002 }, { 1003, 2003 }, { 2001, 2001 }, { 2002, 2002 }, { 6001, 2101 }, { 6002, 2101 }, { 6003, 2101 },
            { 7001, 2102 }, { 7002, 2102 }, { 7003, 2102 }, { 8001, 2103 }, { 8002, 2103 }, { 8003, 2103 }, { 9001, 2201 }, { 23001, 2301 },
            { 22001, 3 }, { 5001, 3001 }, { 5002, 3002 }, { 5003, 3003 },
        };

        // monster or goods name -> its zone and spot (ZoneMonster, ZoneGoods), where auto-pathing to a kill or collect target leads
        static readonly Dictionary<string, (int zone, float x, float y)> Monsters = ZoneMonsters.Values.Concat(ZoneGoods.Values).ToDictionary(r => (string)r.Attribute("Name"), r => ((int)r.Attribute("zone"), (float)r.Attribute("genPosX"), (float)r.Attribute("genPosZ")));
        // bonus dungeon -> the currency counting its type's day entries (32 gold, 31 exp, 33 treasure)
        static readonly Dictionary<int, int> BonusCoins = new Dictionary<int, int>
        {
            { 6001, 32 }, { 6002, 32 }, { 6003, 32 }, { 7001, 31 }, { 7002, 31 }, { 7003, 31 }, { 8001, 33 }, { 8002, 33 }, { 8003, 33 },
        };
        // normal team dungeon -> the currency counting its type's day entries (57-59 for types 9-11), spent by its win
        static readonly Dictionary<int, int> TeamCoins = new Dictionary<int, int> { { 9001, 57 } };
        // the diamonds of the day's n-th bought normal team dungeon entry (DungeonCost TeamNormal_1-3), by n
        static readonly Dictionary<int, System.Xml.Linq.XElement> TeamCosts = ItemsArea.Rows("DungeonCost");
        static readonly int[] Jackpot = { 3, 4, 1 };
        // single dungeon -> its area (Stage Map), whose box its stars open
        static readonly Dictionary<int, int> Areas = new Dictionary<int, int> { { 1001, 1 }, { 1002, 1 }, { 1003, 2 } };
        // single dungeon -> its entries a day (Stage MaxNumber), which its wins and sweeps spend
        static readonly Dictionary<int, int> Entries = new Dictionary<int, int> { { 1001, 5 }, { 1002, 5 }, { 1003, 5 }, { 2001, 3 }, { 2002, 3 } };
        readonly Dictionary<int, int> used = new Dictionary<int, int>(); // dungeon -> the day's entries spent
        bool cleared; // the dungeon's monster killed (or the dungeon quick-cleared): only then does its end win it
        readonly HashSet<int> boxes = new HashSet<int>(); // the areas whose box was opened
        const int FieldGate = 7101, WorldBoss = 7001, TowerWaves = 5; // the tower's waves (Zone MaxCount)
        readonly Action<object> send, sendAsIs;
        readonly Func<int, object> enterZone;
        readonly Func<int> startZone;
        readonly Dictionary<int, PKS_ZC_QUEST> held = new Dictionary<int, PKS_ZC_QUEST> { { 10001, Quest(10001) }, { 20001, Quest(20001) }, { 20002, Quest(20002) }, { 30001, Quest(30001) } }; // the first quests, made once with the character
        readonly Dictionary<int, int> bonusLeft = new Dictionary<int, int> { { 32, 2 }, { 31, 2 }, { 33, 2 }, { 57, 3 }, { 58, 3 }, { 59, 3 } }; // Stage MaxNumber; the normal team dungeons' 3
        readonly Dictionary<int, int> stars = new Dictionary<int, int> { { 6001, 3 } }; // the Gold Vault's boss beaten on an earlier day
        bool loaded;
        public void SignedIn() => loaded = false;   // a new sign-in: the quests held go again
        readonly int[] teamBought = new int[3]; // the day's bought entries of the normal team dungeons (types 9-11; currencies 60-62)
        int dungeon, dungeonUid = 1, rank = 100, hunter, deals = 3, wlEnter = 5, zone, tower = 1, wave, fought, boss = BossCount; // tower: the day's tower entries (ConstConfig TowerRewardCount); wave: the tower's; fought: the day's arena challenges; boss: the day's world boss entries
        static readonly int BossCount = (int)ItemsArea.Rows("Activity")[5].Attribute("CountMax"); // the world boss's entries a day (Activity WorldBoss)
        static readonly int[] TavernBox = { 3001, 2001, 2101 }; // the tavern box's cards, all back on a refresh
        List<int> tavern = new List<int>(TavernBox); // its cards left
        readonly List<PKS_ZC_JJC_SHOW_VS_RECORD.Record> fights = new List<PKS_ZC_JJC_SHOW_VS_RECORD.Record>(); // the arena fights, newest first
        string walkTo; // a monster auto-pathed to in another zone: the walk starts once that zone has loaded
        readonly WonderLandArea wonder;
        // Each character's quest area by uid, from its world entry (all sessions answer under one lock); the team members a captain brought into his team dungeon, whose win is theirs.
        static readonly Dictionary<int, QuestArea> Players = new Dictionary<int, QuestArea>();
        int uid;
        readonly List<QuestArea> brought = new List<QuestArea>();
        public Action<int> Earned; // a dungeon result's exp, added to the character's at the zone (WorldArea.Gain)
        public Action Won; // a dungeon won (the journal's task, WelfareArea.Done)
        public Func<int, int, bool> Earn = (coin, n) => true;   // gold, diamonds and cards, held by ItemsArea
        public Func<int> Dealt = () => 0;   // the hunter's deal: a monster card into the card list, held by PetArea

        public QuestArea(Action<object> send, Func<int, object> enterZone, Func<int> startZone)
        {
            this.send = m => send(Wire.Fill(m)); sendAsIs = send; this.enterZone = enterZone; this.startZone = startZone;
            wonder = new WonderLandArea(this.send, () => wlEnter) { Earned = n => Earned?.Invoke(n), Earn = (coin, n) => Earn(coin, n) };
        }

        static PKS_ZC_QUEST Quest(int id, int count = 0)
        {
            var q = new PKS_ZC_QUEST { quest_id = id, Tag = Quests[id].tag, is_complete = count >= (int)Rows[id].Attribute("prog_arg1"), complete_count = count };
            if (q.Tag == 7) q.Daily = new PKS_ZC_QUEST_DAILY { Stars = 3 };
            return q;
        }

        // The dungeon's last monster killed: it is won, in time and unhurt, as a client-run dungeon's end would tell.
        // In the tower a wave's monster: the next wave comes (true), with the countdown to the one after it; the last wave's wins it.
        public bool Cleared()
        {
            if (dungeon == 23001 && wave < TowerWaves)
            {
                send(new PKS_ZC_DUNGEON_COUNT_DOWN { Count = ++wave, Time = wave < TowerWaves ? 10000 : 0, Score = 100 });
                return true;
            }
            if (dungeon != 0 && !cleared) { cleared = true; Handle(new PKS_CZ_DUNGEON_END { DungeonId = dungeon, stars = 7 }); }
            return false;
        }

        // A kill in a zone (WorldArea.Killed), a goods collected: each held quest whose goal it is counts one more, done at prog_arg1. False: none counted.
        bool Count(string type, Func<string, bool> goal)
        {
            bool any = false;
            foreach (var q in held.Values)
                if (!q.is_complete && (string)Rows[q.quest_id].Attribute("prog_type1") == type && goal((string)Rows[q.quest_id].Attribute("prog_id1")))
                {
                    q.is_complete = ++q.complete_count >= (int)Rows[q.quest_id].Attribute("prog_arg1");
                    send(q); any = true;
                }
            return any;
        }

        public void Killed(int zone) => Count("KILL", name => ZoneMonsters.TryGetValue(name, out var at) && (int)at.Attribute("zone") == zone);

        // The player runs from where he entered toward the monster's spot.
        void Walk(string monster)
        {
            walkTo = null;
            var me = ((PKS_ZC_ENTER_ZONE)enterZone(zone)).myself.info;
            var at = Monsters[monster];
            send(new PKS_ZC_FieldObject_MOVE { instance_id = me.id, position = new PKS_ZC_VEC2 { x = me.posX, y = me.posY }, destination = new PKS_ZC_VEC2 { x = at.x, y = at.y }, speed_scale = 1 });
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            if (wonder.Handle(req)) return true;
            switch (req)
            {
                case PKS_CZ_ENTER_WORLD m:
                    Players[uid = m.character_uid] = this;
                    if (loaded) return false;
                    loaded = true;
                    var list = new PKS_ZC_QUEST_LIST();
                    foreach (var q in held.Values)
                        if (q.Tag == 5) list.Treasure = q; else (q.Tag == 1 ? list.MainList : q.Tag == 7 ? list.CampDailyList : list.BranchList).Add(q);
                    Wire.Fill(list);
                    list.AcquisitionManager = null; // none held: a present one is a camp build task whose reward the client shows
                    sendAsIs(list);
                    send(wonder.State());
                    send(new PKS_ZC_TAVERN_INFO { DealNum = deals, HunterId = hunter });
                    return false;
                case PKS_CZ_MAP_LOADING_DONE loadingDone:
                    zone = loadingDone.mapId;
                    if (walkTo != null && Monsters[walkTo].zone == zone) Walk(walkTo);
                    var counts = new PKS_ZC_Currencies(); // the day's world boss, tower, bonus and normal team dungeon entries: the zone entry's currencies don't hold them
                    counts.Currencies.Add(new PKS_ZC_Coin { CoinNum = 39, Count = boss });
                    counts.Currencies.Add(new PKS_ZC_Coin { CoinNum = 37, Count = tower });
                    foreach (var left in bonusLeft) counts.Currencies.Add(new PKS_ZC_Coin { CoinNum = left.Key, Count = left.Value });
                    send(counts);
                    var lying = new PKS_ZC_NPC_INFOList(); // the goods of the collect quests held, in their zone
                    foreach (var q in held.Values)
                        if (!q.is_complete && (string)Rows[q.quest_id].Attribute("prog_type1") == "COLLECT" && ZoneGoods.TryGetValue((string)Rows[q.quest_id].Attribute("prog_id1"), out var g) && (int)g.Attribute("zone") == zone)
                            lying.goods_list.Add(new PKS_ZC_GOODS_INFO { InstanceId = Goods + (int)g.Attribute("ID"), Name = (string)g.Attribute("Name"), X = (float)g.Attribute("genPosX"), Y = (float)g.Attribute("genPosZ") });
                    if (lying.goods_list.Count > 0) send(lying);
                    if (loadingDone.mapId == Scenes[22001] && dungeon != 22001) // the world boss stands on its map (in its dungeon it is the monster to fight)
                    {
                        var boss = new PKS_ZC_NPC_APPEAR();
                        boss.npcList.Add(new PKS_ZC_NPC_INFO { instance_id = WorldBoss, npcName = "OrcWarlord", x = 5, y = 5 });
                        send(boss);
                    }
                    if (loadingDone.mapId == startZone()) // the town's warps (NPC ZoneMove): to the field, one above the level, one to any zone
                    {
                        var gates = new PKS_ZC_NPC_INFOList();
                        gates.npc_list.Add(new PKS_ZC_NPC_INFO { instance_id = FieldGate, npcName = "FieldGate", x = -3, y = 8 });
                        gates.npc_list.Add(new PKS_ZC_NPC_INFO { instance_id = FieldGate + 1, npcName = "RuinsGate", x = 3, y = 8 });
                        gates.npc_list.Add(new PKS_ZC_NPC_INFO { instance_id = FieldGate + 2, npcName = "TravelGate", x = 0, y = 12 });
                        send(gates);
                    }
                    if (dungeon == 23001 && loadingDone.mapId == Scenes[23001]) send(new PKS_ZC_DUNGEON_COUNT_DOWN { Count = wave = 1, Time = 10000, Score = 100 }); // the tower's first wave
                    return false;
                case PKS_CZ_CHARACTER_TRIGGER m when m.target_instance_id == FieldGate:
                    send(enterZone(4));
                    return true;
                case PKS_CZ_CHARACTER_TRIGGER m when m.target_instance_id == FieldGate + 2: // the gate's zone list opens
                    send(new PKS_ZC_INTERACTION { sender_instance_id = m.target_instance_id, message = "ZoneMove" });
                    return true;
                case PKS_CZ_CHARACTER_TRIGGER m when m.target_instance_id == WorldBoss: // the boss's entry opens
                    send(new PKS_ZC_INTERACTION { sender_instance_id = m.target_instance_id });
                    return true;
                case PKS_CZ_CHARACTER_AUTOPATHFINDING m when (m.targetType == 2 || m.targetType == 3 && held.Values.Any(q => (string)Rows[q.quest_id].Attribute("prog_id1") == m.targetName)) && Monsters.ContainsKey(m.targetName):
                    if (Monsters[m.targetName].zone == zone) Walk(m.targetName);
                    else { walkTo = m.targetName; send(enterZone(Monsters[m.targetName].zone)); }
                    return true;
                case PKS_CZ_CHARACTER_AUTOPATHFINDING m: // a TRIGGER quest's target reached; a done quest's complete_trigger NPC reached takes it
                    foreach (var q in held.Values)
                        if (!q.is_complete && Quests[q.quest_id].trigger == m.targetName)
                            send(held[q.quest_id] = Quest(q.quest_id, 1));
                    foreach (var q in held.Values.ToList())
                        if (q.is_complete && m.targetType == 1 && (string)Rows[q.quest_id].Attribute("complete_trigger") == m.targetName) Handle(new PKS_CZ_QUEST_COMPLETE { quest_id = q.quest_id });
                    return false;
                case PKS_CZ_CHARACTER_COLLECT m:
                    return Count("COLLECT", name => ZoneGoods.TryGetValue(name, out var at) && Goods + (int)at.Attribute("ID") == m.TargetId);
                case PKS_CZ_QUEST_COMPLETE m when m.quest_id != 60001:   // the camp build task is FamilyArea's
                    if (!held.TryGetValue(m.quest_id, out var done) || !done.is_complete) return true;
                    held.Remove(m.quest_id);
                    var open = new PKS_ZC_INTERACTION_UIOPEN { id = m.quest_id };
                    if (Quests[m.quest_id].tag != 5) // its row's reward, shown and paid (1 exp); a treasure's reward came with its dig
                        foreach (int[] g in ItemsArea.Goods((string)Rows[m.quest_id].Attribute("reward"))) { open.RewardIds.Add(g[0]); open.RewardNums.Add(g[2]); }
                    send(open);
                    for (int i = 0; i < open.RewardIds.Count; i++) if (open.RewardIds[i] == 1) Earned?.Invoke(open.RewardNums[i]); else Earn(open.RewardIds[i], open.RewardNums[i]);
                    int next = Quests[m.quest_id].next;
                    if (next > 0) send(held[next] = Quest(next));
                    return true;
                case PKS_CZ_ADD_OPEN_RECHARGE_TASK _: // the top-up page opened: 20002 (RECHARGE) is done
                    if (held.TryGetValue(20002, out var look) && !look.is_complete) send(held[20002] = Quest(20002, 1));
                    return true;
                case PKS_CZ_GET_ACTIVITY_TREASURE_TASK _:
                    if (held.ContainsKey(50001)) return true;
                    send(held[50001] = Quest(50001));
                    send(new PKS_ZC_USE_TREASURE { ItemId = 50001, ZoneId = 2, PosX = 3, PosY = 3 }); // the dig spot, by the village
                    return true;
                case PKS_CZ_TREASURE_RANDOM_EVENT _:
                    if (!held.ContainsKey(50001)) return true;
                    var found = new PKS_ZC_TREASURE_EVENT_REWRD { Type = 1 };
                    found.Ids.Add(3); found.Nums.Add(500);
                    send(found);
                    send(held[50001] = Quest(50001, 1));
                    return true;
                case PKS_CZ_QUICK_REFRESH_DAILY_QUEST_STARS m:
                    if (!held.TryGetValue(m.TaskId, out var daily) || daily.Daily == null) return false;
                    daily.Daily.Stars = daily.Daily.Stars % 5 + 1;
                    send(daily);
                    return true;
                case PKS_CZ_OPEN_TAVERN_BOX _:
                case PKS_CZ_REFRESH_TAVERN_BOX _:
                    if (req is PKS_CZ_REFRESH_TAVERN_BOX) tavern = new List<int>(TavernBox);
                    var box = new PKS_ZC_TAVERN_BOX_INFO();
                    box.Cards.AddRange(tavern);
                    send(box);
                    return true;
                case PKS_CZ_GET_TAVERN_BOX _: // its first card, out of the box into the bag; an emptied box waits for a refresh
                    if (tavern.Count == 0) { send(new PKS_ZC_GET_TAVERN_BOX { Result = PKS_ZC_GET_TAVERN_BOX.RESULT.FAIL_NO_TIMES }); return true; }
                    send(new PKS_ZC_GET_TAVERN_BOX { CardId = tavern[0] });
                    Earn(tavern[0], 1); tavern.RemoveAt(0);
                    return true;
                case PKS_CZ_BUY_TEAM_DUNGEON_COUNT m: // a normal team dungeon's entry, at the price of the day's next purchase; none past DungeonCost's rows
                {
                    int n = m.dungeonType - 9;
                    if (!TeamCosts.TryGetValue(teamBought[n] + 1, out var cost)) { send(new PKS_ZC_BUY_TEAM_DUNGEON_COUNT { Result = PKS_ZC_BUY_TEAM_DUNGEON_COUNT.RESULT.FAIL_BUY_LIMIT }); return true; }
                    if (!Earn(1, -(int)cost.Attribute("TeamNormal_" + (n + 1)))) { send(new PKS_ZC_BUY_TEAM_DUNGEON_COUNT { Result = PKS_ZC_BUY_TEAM_DUNGEON_COUNT.RESULT.FAIL_NO_DIAMOND }); return true; }
                    var bought = new PKS_ZC_Currencies();
                    bought.Currencies.Add(new PKS_ZC_Coin { CoinNum = 57 + n, Count = ++bonusLeft[57 + n] });
                    bought.Currencies.Add(new PKS_ZC_Coin { CoinNum = 60 + n, Count = ++teamBought[n] });
                    send(bought);
                    send(new PKS_ZC_BUY_TEAM_DUNGEON_COUNT { type = m.dungeonType });
                    return true;
                }
                case PKS_CZ_INVITE_HUNTER _:
                    send(new PKS_ZC_INVITE_HUNTER { HunterId = hunter = 1 });
                    return true;
                case PKS_CZ_CARD_DEAL _:
                    if (hunter == 0 || deals == 0) send(new PKS_ZC_CARD_DEAL { Result = PKS_ZC_CARD_DEAL.RESULT.FAIL_NO_TIMES });
                    else { deals--; send(new PKS_ZC_CARD_DEAL { CardId = Dealt() }); }
                    return true;
                case PKS_CZ_ADD_DEALNUM _:
                    send(new PKS_ZC_ADD_DEALNUM { DealNum = ++deals });
                    return true;
                case PKS_CZ_ENTER_DUNGEON m:
                    bool wl = m.Type == PKS_CZ_ENTER_DUNGEON.DungeonIdType.Wonderland;
                    var enter = new PKS_ZC_ENTER_DUNGEON { DungeonId = m.DungeonId, DungeonUid = ++dungeonUid, Type = wl ? PKS_ZC_ENTER_DUNGEON.DungeonType.Wonderland : PKS_ZC_ENTER_DUNGEON.DungeonType.Dungeon,
                        canQuickFinish = stars.ContainsKey(m.DungeonId) }; // its boss beaten before
                    if (!Scenes.ContainsKey(m.DungeonId)) enter.Result = PKS_ZC_ENTER_DUNGEON.RESULT.FAIL_NO_DUNGEON;
                    else if (TeamCoins.TryGetValue(m.DungeonId, out int teamLeft) && bonusLeft[teamLeft] == 0) enter.Result = PKS_ZC_ENTER_DUNGEON.RESULT.FAIL_NO_NUMBER; // the captain with none of the day's entries left
                    send(enter);
                    if (enter.Result != PKS_ZC_ENTER_DUNGEON.RESULT.SUCCESS) return true;
                    dungeon = m.DungeonId; cleared = false;
                    if (BonusCoins.TryGetValue(dungeon, out int coin) && bonusLeft[coin] > 0) bonusLeft[coin]--;
                    if (wl) { wlEnter--; send(wonder.State()); } // a wonderland entry of the day spent
                    send(enterZone(Scenes[m.DungeonId]));
                    brought.Clear(); // a team dungeon entered by its captain: each member online with an entry left enters with him
                    if (TeamCoins.ContainsKey(dungeon) || dungeon == 23001)
                        foreach (int o in SocialArea.Led(uid))
                            if (Players.TryGetValue(o, out var p) && (TeamCoins.TryGetValue(dungeon, out int its) ? p.bonusLeft[its] : p.tower) > 0) try { p.Handle(m); brought.Add(p); } catch (Exception) { } // a connection gone meanwhile
                    return true;
                case PKS_CZ_ADD_WONDERLAND_C_NUMBER m:
                    send(new PKS_ZC_ADD_WONDERLAND_C_NUMBER { Number = wlEnter += m.Number });
                    return true;
                case PKS_CZ_ENTER_TEAM_BOSS_DUNGEON m: // the day's entry spent on entry, refused with none left; each member online with one left enters with the captain
                    if (boss == 0) { send(new PKS_ZC_ENTER_TEAM_BOSS_DUNGEON { result = 32, memberUid = uid }); return true; } // "has already fought today"
                    send(new PKS_ZC_ENTER_TEAM_BOSS_DUNGEON());
                    dungeon = m.dungeonId; cleared = false; boss--;
                    send(enterZone(Scenes.TryGetValue(m.dungeonId, out int bossZone) ? bossZone : startZone()));
                    brought.Clear();
                    foreach (int o in SocialArea.Led(uid))
                        if (Players.TryGetValue(o, out var p) && p.boss > 0) try { p.Handle(m); brought.Add(p); } catch (Exception) { } // a connection gone meanwhile
                    return true;
                case PKS_CZ_DUNGEON_END m when m.DungeonId == 22001: // the world boss beaten: its killer, first of the damage ranks, and the team's camp coins, to him and each member still in it
                    var me = ((PKS_ZC_ENTER_ZONE)enterZone(zone)).myself.info;
                    var beaten = new PKS_ZC_DUNGEON_REWARD { DungeonId = m.DungeonId, teamBossReward = new PKS_ZC_DUNGEON_REWARD.TeamBossReward { rank = 1, heroName = me.name } };
                    beaten.teamBossReward.rankList.Add(new PKS_ZC_DAMAGE_RANK { rank = 1, uid = me.uid, name = me.name, camp = me.camp, damage = 100 });
                    beaten.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 12, Number = 50 });
                    send(beaten);
                    foreach (var p in brought)
                        if (p.dungeon == m.DungeonId && !p.cleared) try { p.cleared = true; p.send(beaten); } catch (Exception) { }
                    return true;
                case PKS_CZ_DUNGEON_END m when !cleared: // ended before its monster died (a normal dungeon's leave): no stars, no rewards
                    send(new PKS_ZC_DUNGEON_REWARD { DungeonId = m.DungeonId });
                    return true;
                case PKS_CZ_DUNGEON_END m:
                    int got = 0;
                    for (int b = m.stars < 0 ? 7 : m.stars; b != 0; b >>= 1) got += b & 1;
                    stars[m.DungeonId] = Math.Max(got, stars.TryGetValue(m.DungeonId, out int had) ? had : 0);
                    used[m.DungeonId] = Used(m.DungeonId) + 1;
                    bool paid = m.DungeonId != 23001 || tower > 0; // with none left the tower is still entered, for no reward
                    if (m.DungeonId == 23001 && paid) tower--; // the day's tower entry is spent once won, so inside it the count still holds it
                    if (TeamCoins.TryGetValue(m.DungeonId, out int team) && bonusLeft[team] > 0) bonusLeft[team]--; // so is a normal team dungeon's
                    var res = new PKS_ZC_DUNGEON_REWARD { DungeonId = m.DungeonId, StarCount = got };
                    if (paid) { res.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 1, Number = 100 }); res.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 3, Number = 50 }); }
                    send(res);
                    if (paid) { Earned?.Invoke(100); Earn(3, 50); } // its exp and gold, as its result shows them
                    Won?.Invoke();
                    send(States());
                    wonder.Won(m.DungeonId, got);
                    foreach (var p in brought) // the members still in it win with him
                        if (p.dungeon == m.DungeonId && !p.cleared) try { p.cleared = true; p.Handle(new PKS_CZ_DUNGEON_END { DungeonId = m.DungeonId, stars = 7 }); } catch (Exception) { }
                    if (m.DungeonId == 1002) // the Bandit Camp holds a jackpot: cards over gold, diamonds, exp
                    {
                        var lottery = new PKS_ZC_DUNGEON_LOTTERY_LIST();
                        lottery.itemList.AddRange(Jackpot);
                        send(lottery);
                    }
                    return true;
                case PKS_CZ_DUNGEON_AREA_REWARD m: // an area's box: opened once, when its dungeons hold 3 stars
                    var area = new PKS_ZC_DUNGEON_AREA_REWARD { type = m.dungeonType, areaId = m.areaId, step = m.step };
                    int won = 0;
                    foreach (var d in Areas) if (d.Value == m.areaId && stars.TryGetValue(d.Key, out int n)) won += n;
                    if (won < 3) area.Result = PKS_ZC_DUNGEON_AREA_REWARD.RESULT.FAIL_NO_STAR;
                    else if (!boxes.Add(m.areaId)) area.Result = PKS_ZC_DUNGEON_AREA_REWARD.RESULT.FAIL_TAKEN;
                    else { area.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 1, Number = 200 }); area.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 3, Number = 300 }); Earned?.Invoke(200); Earn(3, 300); }
                    send(area);
                    return true;
                case PKS_CZ_DUNGEON_LOTTERY m:
                    send(new PKS_ZC_DUNGEON_LOTTERY_REWARD { step = m.step, itemId = Jackpot[(Math.Max(1, m.step) - 1) % 3] });
                    return true;
                case PKS_CZ_ACTIVATION_BOSS _:
                    send(new PKS_ZC_PVE_EXP_BOSS { bossId = 3 }); // the stage boss of ZoneMonster
                    return true;
                case PKS_CZ_QUICK_FINISH_DUNGEON _:
                    cleared = true;
                    return Handle(new PKS_CZ_DUNGEON_END { DungeonId = dungeon, stars = 7 });
                case PKS_CZ_LEAVE_DUNGEON _:
                    dungeon = 0;
                    send(enterZone(startZone()));
                    return true;
                case PKS_CZ_RESET_DUNGEON_NUMBER m: // the day's entries back: the generic reply tells none spent
                    used.Remove(m.DungeonId);
                    return false;
                case PKS_CZ_DUNGEON_RAIDS m:
                    if (Refused(m)) return true;
                    var raids = new PKS_ZC_DUNGEON_RAIDS { DungeonId = m.DungeonId };
                    used[m.DungeonId] = Used(m.DungeonId) + Math.Max(1, m.Count);
                    for (int i = 0; i < Math.Max(1, m.Count); i++)
                    {
                        var r = new PKS_ZC_DUNGEON_RAIDS.Raid();
                        r.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 1, Number = 100 });
                        r.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 3, Number = 50 });
                        raids.Raids.Add(r);
                    }
                    send(raids);
                    Earned?.Invoke(100 * raids.Raids.Count); // each sweep's exp and gold, as its rewards show them
                    Earn(3, 50 * raids.Raids.Count);
                    return true;
                case PKS_CZ_JJC_ENTER _:
                    var jjc = new PKS_ZC_JJC_ENTER { rank = rank, yesterdayRank = rank, highestRank = rank, challengedTime = fought };
                    for (int i = 1; i <= 3; i++)
                    {
                        jjc.topList.Add(Challenger(i));
                        jjc.challengerList.Add(Challenger(rank - i));
                    }
                    send(jjc);
                    return true;
                case PKS_CZ_BATTLE_ENTER _:
                    send(new PKS_ZC_BATTLE_ENTER { rank = rank });
                    return true;
                case PKS_CZ_JJC_ENABLE _:
                    send(new PKS_ZC_JJC_ENABLE { Rank = rank });
                    return true;
                case PKS_CZ_JJC_REFRESH_CHALLENGER _:
                    var fresh = new PKS_ZC_JJC_REFRESH_CHALLENGER();
                    for (int i = 4; i <= 6; i++) fresh.challengerList.Add(Challenger(rank - i));
                    send(fresh);
                    return true;
                case PKS_CZ_JJC_CHALLENGE_PC m:
                    send(new PKS_ZC_JJC_CHALLENGE_RESULT { isWin = 1 });
                    rank = Math.Max(1, rank - 1);
                    fights.Insert(0, new PKS_ZC_JJC_SHOW_VS_RECORD.Record { uid = m.challenge_uid, index = fought++, name = "Fighter" + (m.challenge_uid - 9000), level = 20,
                        time = DateTime.Now.ToString("HH:mm"), rankChange = 1, jobId = "ChuXinZ" });
                    send(Video(m.challenge_uid));
                    return true;
                case PKS_CZ_JJC_SHOW_VS_RECORD _:
                    var vs = new PKS_ZC_JJC_SHOW_VS_RECORD();
                    vs.recordList.AddRange(fights);
                    send(vs);
                    return true;
                case PKS_CZ_JJC_VIDEO m: // a fight's replay, from its record
                    var fight = fights.Find(f => f.index == m.index);
                    if (fight != null) send(Video(fight.uid));
                    return true;
                case PKS_CZ_JJC_BUY_CHALLENGE _: // a bought challenge costs diamonds, and the stand-in's account holds none
                    send(new PKS_ZC_JJC_BUY_CHALLENGE { result = PKS_ZC_JJC_BUY_CHALLENGE.RESULT.NOT_ENOUGH_DIAMOND });
                    return true;
                case PKS_CZ_JJC_CHALLENGE_FINISH _:
                    send(enterZone(startZone())); // back from the fight's stage, as the player himself
                    return true;
                case PKS_CZ_JJC_SHOW_RANK _:
                    var ranks = new PKS_ZC_JJC_SHOW_RANK();
                    for (int i = 1; i <= 5; i++) ranks.rank_info_list.Add(new PKS_ZC_JJC_PC_RANK_INFO { pc_uid = 9000 + i, name = "Fighter" + i, level = 30 - i, Job = "ChuXinZ" });
                    send(ranks);
                    return true;
            }
            return false;
        }

        int Used(int id) => used.TryGetValue(id, out int n) ? n : 0;

        /// <summary>A sweep of a dungeon not won with three stars, or of more runs than its entries left, is refused (before its stamina is spent).</summary>
        public bool Refused(PKS_CZ_DUNGEON_RAIDS m)
        {
            var no = !stars.TryGetValue(m.DungeonId, out int s) || s < 3 ? PKS_ZC_DUNGEON_RAIDS.RESULT.FAIL_NO_STAR
                : Entries.TryGetValue(m.DungeonId, out int max) && Used(m.DungeonId) + Math.Max(1, m.Count) > max ? PKS_ZC_DUNGEON_RAIDS.RESULT.FAIL_NO_NUMBER : PKS_ZC_DUNGEON_RAIDS.RESULT.SUCCESS;
            if (no != PKS_ZC_DUNGEON_RAIDS.RESULT.SUCCESS) send(new PKS_ZC_DUNGEON_RAIDS { DungeonId = m.DungeonId, Result = no });
            return no != PKS_ZC_DUNGEON_RAIDS.RESULT.SUCCESS;
        }

        PKS_ZC_DUNGEONSTATES States()
        {
            var st = new PKS_ZC_DUNGEONSTATES();
            foreach (var kv in stars) st.DungeonStates.Add(new PKS_ZC_DUNGEON_STATE { DungeonUid = kv.Key, StarCount = kv.Value, StarState = "0111", CurrentNumber = Used(kv.Key) });
            return st;
        }

        static PKS_ZC_JJC_VIDEO Video(int rival)
        {
            return new PKS_ZC_JJC_VIDEO { info1 = "0,Me,ChuXinZ,10", info2 = rival + ",Rival,ChuXinZ,10", script1 = string.Empty, script2 = string.Empty };
        }

        static CHALLENGER_INFO Challenger(int rank)
        {
            return new CHALLENGER_INFO { uid = 9000 + rank, name = "Fighter" + rank, rank = rank, level = 20, jobId = "ChuXinZ" };
        }
    }
}
