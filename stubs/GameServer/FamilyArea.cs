// Stand-in for the game server's camps, families and marriage proposals: what a later request or another
// connected player must see again (the camp joined, the families, their members and applicants,
// contributions and blessings, camp build tasks, a proposal).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class FamilyArea
    {
        class Family
        {
            public int Id, Level = 1, Contribution;   // what its members' blessings earned
            public string Name, Declaration = "", Announcement = "";
            public Dictionary<int, int> Titles = new Dictionary<int, int>();   // uid -> title (1 leader .. 4 normal)
            public List<int> Applicants = new List<int>();
            public List<int> Roster = new List<int>();   // the war's fighters the leader saved
            public readonly DateTime Founded = DateTime.Now;
        }

        static readonly Dictionary<int, FamilyArea> Online = new Dictionary<int, FamilyArea>();
        static readonly Dictionary<int, Family> Families = new Dictionary<int, Family>();
        static readonly Dictionary<int, int> Camps = new Dictionary<int, int>();
        static int nextFamily = 1;

        readonly Action<object> send;
        readonly Func<PKS_BC_CHARACTER_INFO> me;
        readonly Func<int, object> enterZone;
        readonly Func<int> town;
        public Func<int, int, bool> Pay = (coin, n) => false;   // gold and diamonds, held by ItemsArea
        public Action<int> Earned;   // exp earned, added to the character's at the zone (WorldArea.Gain)

        public void SignedIn() => Online.Remove(me().uid);   // a new sign-in: the family and the tasks held go again
        public FamilyArea(Action<object> send, Func<PKS_BC_CHARACTER_INFO> me, Func<int, object> enterZone, Func<int> town = null) { this.send = send; this.me = me; this.enterZone = enterZone; this.town = town; }

        public static int CampOf(int uid) => Camps.TryGetValue(uid, out int c) ? c : 0;
        public static int Totem(int uid, int totem) => Totems.TryGetValue(Tuple.Create(uid, totem), out int e) ? e : 0;   // a totem's energy (the zone entry's Totem1..4)

        static void To(int uid, object msg)
        {
            if (!Online.TryGetValue(uid, out var s)) return;
            try { s.send(msg); }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { Online.Remove(uid); }   // that player has left
        }
        static Family FamilyOf(int uid) { foreach (var f in Families.Values) if (f.Titles.ContainsKey(uid)) return f; return null; }
        static PKS_BC_CHARACTER_INFO Info(int uid) => Online.TryGetValue(uid, out var s) ? s.me() : new PKS_BC_CHARACTER_INFO { uid = uid, charName = "", jobID = "1" };
        static int Job(PKS_BC_CHARACTER_INFO c) => int.TryParse(c.jobID, out int j) ? j : 1;

        static PKS_ZC_FAMILY_SIMPLE_INFO Simple(Family f, int viewer)
        {
            int chief = Chief(f);
            var c = Info(chief);
            return new PKS_ZC_FAMILY_SIMPLE_INFO
            {
                fid = f.Id, familyName = f.Name, level = f.Level, mamberCount = f.Titles.Count, applied = f.Applicants.Contains(viewer),
                declaration = f.Declaration, rank = Place(f), contribution = f.Contribution, weekContribution = 0, chiefUid = chief, chiefName = c.charName,
                chiefJob = Job(c), sort = f.Id, uid = chief,
            };
        }

        static int Chief(Family f) { foreach (var kv in f.Titles) if (kv.Value == 1) return kv.Key; return 0; }

        // A family's place on its camp's board (the weekly board's when weekly), as the client orders it: by contribution
        // (the weekly boards by the week's, none counted here), then by founding.
        static int Place(Family f, bool weekly = false)
        {
            int place = 1;
            foreach (var x in Families.Values)
                if (CampOf(Chief(x)) == CampOf(Chief(f)) && (weekly || x.Contribution == f.Contribution ? x.Id < f.Id : x.Contribution > f.Contribution)) place++;
            return place;
        }

        static PKS_ZC_FAMILY_MEMBER_INFO Member(int uid, int title)
        {
            var c = Info(uid);
            return new PKS_ZC_FAMILY_MEMBER_INFO
            {
                uid = uid, name = c.charName, level = Math.Max(1, c.level), job = Job(c), title = title, contributed = 0,
                lastLoginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), isOnline = Online.ContainsKey(uid),
            };
        }

        static void Notify(int uid) => To(uid, NotifyOf(uid));
        static PKS_ZC_FAMILY_NOTIFY NotifyOf(int uid)
        {
            var f = FamilyOf(uid);
            return new PKS_ZC_FAMILY_NOTIFY { fild = f?.Id ?? -1, title = f != null ? f.Titles[uid] : 0, level = f?.Level ?? 0, hasApplication = f != null && f.Applicants.Count > 0 && f.Titles[uid] <= 2 };
        }

        // GAME_FAMILY_WAR: the family war's day and its semi-final's start, "D" or "D|HH:mm" (D the weekday from Sunday 0);
        // by default today at FamilyConfig's own time. The stand-in serves FamilyConfig's war week moved by as much.
        public static string WarWeek(string xml)
        {
            const int Week = 7 * 1440;
            Func<string, string, int> minutes = (d, t) => int.Parse(d) * 1440 + (int)TimeSpan.Parse(t).TotalMinutes;
            var semi = Regex.Match(xml, "SemiFinalsStart=\"(\\d)\\|([\\d:]+)\"");
            string[] at = (Environment.GetEnvironmentVariable("GAME_FAMILY_WAR") ?? ((int)DateTime.Now.DayOfWeek).ToString()).Split('|');
            int shift = minutes(at[0], at.Length > 1 ? at[1] : semi.Groups[2].Value) - minutes(semi.Groups[1].Value, semi.Groups[2].Value);
            return Regex.Replace(xml, "=\"(\\d)\\|([\\d:]+)\"", m =>
            {
                int t = ((minutes(m.Groups[1].Value, m.Groups[2].Value) + shift) % Week + Week) % Week;
                return "=\"" + t / 1440 + "|" + (t % 1440 / 60).ToString("00") + ":" + (t % 60).ToString("00") + ":00\"";
            });
        }

        // FamilyLevel's Contribution: the family's total at which each level rises to the next (the last rises no more).
        static readonly int[] LevelUp = { 20, 60, 120, 200, 0 };

        // What a member's blessing earns the family; each level its total reaches raises it, and its members hear of it.
        static void Earn(Family f, int add)
        {
            f.Contribution += add;
            int was = f.Level;
            while (LevelUp[f.Level - 1] > 0 && f.Contribution >= LevelUp[f.Level - 1]) f.Level++;
            if (f.Level != was) foreach (int u in f.Titles.Keys) Notify(u);
        }

        void SendInfo(int my)
        {
            var f = FamilyOf(my);
            if (f == null)
            {
                var list = new PKS_ZC_FAMILY_LIST();
                foreach (var x in Families.Values) list.list.Add(Simple(x, my));
                send(list);
                return;
            }
            var d = new PKS_ZC_FAMILY_DETAIL_INFO { info = Simple(f, my), announcement = f.Announcement, nextLevelContribution = LevelUp[f.Level - 1] };
            foreach (var kv in f.Titles)
            {
                d.memberList.Add(Member(kv.Key, kv.Value));
                if (Online.ContainsKey(kv.Key)) d.onlineCount++;
            }
            send(d);
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            var c = me();
            if (c == null) return false;
            int my = c.uid;
            bool first = !Online.TryGetValue(my, out var was) || was != this;
            Online[my] = this;
            var fam = FamilyOf(my);
            if (first && fam != null) Notify(my);   // a family kept from an earlier session
            if (first && CampOf(my) != 0) SendBuilds(my);
            if (first && Building.Contains(my)) send(new PKS_ZC_QUEST { quest_id = 60001, Tag = 6, is_complete = Gems.Contains(my), complete_count = Gems.Contains(my) ? 1 : 0 });   // the camp build task held, after the world entry's quests; done once its crystal is collected
            if (first) Party(my);
            if (first) send(Engaged.TryGetValue(my, out int loved) ? Lover(loved) : new PKS_ZC_LOVER_CHAR_INFO { charName = "", jobId = "" });   // the lover, or none (the client keeps an earlier character's)
            switch (req)
            {
                case PKS_CZ_JOININ_CAMP m:
                    int camp = m.CampId == 0 ? new Random().Next(1, 3) : m.CampId;
                    Camps[my] = camp;
                    if (m.CampId == 0) Pay(1, (int)CampConfig.Attribute("RandomReward"));   // a random join's diamonds, before the reply that names them
                    send(new PKS_ZC_JOININ_CAMP { Result = camp == 1 || camp == 2, CampId = camp });
                    SendBuilds(my);
                    return true;
                case PKS_CZ_REPLACE_CAMP m:
                    var rep = new PKS_ZC_REPLACE_CAMP { CampId = m.CampId };
                    if (fam != null) rep.Result = PKS_ZC_REPLACE_CAMP.RESULT.IN_FAMILY;
                    else if (!Pay(1, -100)) rep.Result = PKS_ZC_REPLACE_CAMP.RESULT.NO_DIAMOND;   // CampConfig's ReplaceCost
                    else Camps[my] = m.CampId;
                    send(rep);
                    return true;
                case PKS_CZ_FAMILY_INFO _:
                    SendInfo(my);
                    SendCoins(my);
                    return true;
                case PKS_CZ_FAMILY_BLESS m:   // the day's n-th bless, the FamilyBlessRest row that the page shows: its contribution for its gold or diamonds
                    int[] k = CoinsOf(my);
                    int b = m.useDiamond ? 3 : 2;
                    var bless = fam == null || k[b] == 0 ? null : Blesses[Blesses.Count + 1 - k[b]];
                    if (bless == null || !Pay(m.useDiamond ? 1 : 3, -(int)bless.Attribute(m.useDiamond ? "diamond" : "gold"))) { send(new PKS_ZC_FAMILY_BLESS()); return true; }
                    int add = (int)bless.Attribute(m.useDiamond ? "diamondContributeAdd" : "goldContributeAdd");
                    k[b]--; k[0] += add;
                    Earn(fam, add);
                    send(new PKS_ZC_FAMILY_BLESS { result = 1, contribution = add });
                    SendCoins(my);
                    return true;
                case PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION _:   // FamilyBlessUnlock's diamonds: the first row whose range passes the frozen amount, else the last; 25: too few
                    k = CoinsOf(my);
                    var unlock = Unlocks[Unlocks.Count];
                    foreach (var r in Unlocks.Values) if ((int)r.Attribute("range") > k[1]) { unlock = r; break; }
                    if (!Pay(1, -(int)unlock.Attribute("cost"))) { send(new PKS_ZC_UNFREEZE_FAMILY_CONTRIBUTION { result = 25 }); return true; }
                    k[0] += k[1]; k[1] = 0;
                    send(new PKS_ZC_UNFREEZE_FAMILY_CONTRIBUTION { result = 1 });
                    SendCoins(my);
                    return true;
                case PKS_CZ_ENTER_FAMILY_BAR _:   // during the party its members enter the bar (Stage 13001), where a drink is handed round
                    if (fam == null || !PartyOn(fam)) { send(new PKS_ZC_ENTER_FAMILY_BAR()); return true; }
                    send(new PKS_ZC_ENTER_FAMILY_BAR { result = 1 });
                    send(new PKS_ZC_ENTER_DUNGEON { DungeonId = 13001, DungeonUid = my });
                    send(enterZone(2601));
                    send(new PKS_ZC_FAMILY_BAR_ITEM { itemId = 3001, count = 1 });
                    return true;
                case PKS_CZ_SEARCH_FAMILY m:
                    var found = new PKS_ZC_SEARCH_FAMILY { result = 1 };
                    foreach (var x in Families.Values) if (x.Name.Contains(m.name ?? "")) found.list.Add(Simple(x, my));
                    send(found);
                    return true;
                case PKS_CZ_CREATE_FAMILY m:
                    bool taken = string.IsNullOrEmpty(m.name) || fam != null;
                    foreach (var x in Families.Values) taken |= x.Name == m.name;
                    if (taken) { send(new PKS_ZC_CREATE_FAMILY { result = 0 }); return true; }
                    if (!Pay(3, -CreateCost)) { send(new PKS_ZC_CREATE_FAMILY { result = 25 }); return true; }   // FamilyConfig's CreateCost in gold; 25: too little
                    var nf = new Family { Id = nextFamily++, Name = m.name, Declaration = m.declaration ?? "" };
                    nf.Titles[my] = 1;
                    Families[nf.Id] = nf;
                    send(new PKS_ZC_CREATE_FAMILY { result = 1, fid = nf.Id });
                    Notify(my);
                    Party(my);
                    return true;
                case PKS_CZ_JOIN_FAMILY m:
                    if (fam != null || !Families.TryGetValue(m.fid, out var jf)) { send(new PKS_ZC_JOIN_FAMILY { result = 0, fid = m.fid }); return true; }
                    if (!jf.Applicants.Contains(my)) jf.Applicants.Add(my);
                    send(new PKS_ZC_JOIN_FAMILY { result = 1, fid = m.fid });
                    foreach (var kv in jf.Titles) if (kv.Value <= 2) To(kv.Key, new PKS_ZC_NEW_FAMILY_APPLICANT { uid = my });
                    return true;
                case PKS_CZ_FAMILY_APPLY_LIST _:
                    var al = new PKS_ZC_FAMILY_APPLY_LIST();
                    if (fam != null)
                        foreach (int a in fam.Applicants)
                        {
                            var ai = Info(a);
                            al.list.Add(new PKS_ZC_FAMILY_APPLICATION_INFO { uid = a, name = ai.charName, level = Math.Max(1, ai.level), job = Job(ai), power = 100, time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                        }
                    send(al);
                    return true;
                case PKS_CZ_FAMILY_APPLICATION_AGREE m:
                    var agree = new PKS_ZC_FAMILY_APPLICATION_AGREE();
                    if (fam == null || !fam.Applicants.Contains(m.applyUid)) { send(agree); return true; }
                    fam.Applicants.Remove(m.applyUid);
                    agree.removeApplyList.Add(m.applyUid);
                    if (FamilyOf(m.applyUid) != null) agree.result = 37;
                    else if (fam.Titles.Count >= 10 + fam.Level * 5) agree.result = 38;
                    else if (m.agree)
                    {
                        fam.Titles[m.applyUid] = 4;
                        agree.result = 1;
                        agree.newMemberList.Add(Member(m.applyUid, 4));
                        Notify(m.applyUid);
                        Party(m.applyUid);
                    }
                    send(agree);
                    return true;
                case PKS_CZ_QUIT_FAMILY _:
                    if (fam == null) { send(new PKS_ZC_QUIT_FAMILY { result = 0 }); return true; }
                    fam.Titles.Remove(my);
                    k = CoinsOf(my); k[1] += k[0]; k[0] = 0;   // a leaver's contribution is frozen
                    SendCoins(my);
                    if (fam.Titles.Count == 0) Families.Remove(fam.Id);
                    else if (!fam.Titles.ContainsValue(1)) { foreach (int u in new List<int>(fam.Titles.Keys)) { fam.Titles[u] = 1; break; } }
                    send(new PKS_ZC_QUIT_FAMILY { result = 1 });
                    Notify(my);
                    return true;
                case PKS_CZ_KICK_FAMILY_MEMBER m:
                    bool canKick = fam != null && fam.Titles[my] <= 2 && fam.Titles.ContainsKey(m.memberUid) && m.memberUid != my;
                    if (canKick) { fam.Titles.Remove(m.memberUid); Notify(m.memberUid); }
                    send(new PKS_ZC_KICK_FAMILY_MEMBER { result = canKick ? 1 : 0, memberUid = m.memberUid });
                    return true;
                case PKS_CZ_ASSIGN_FAMILY_TITLE m:
                    if (fam == null || fam.Titles[my] != 1 || !fam.Titles.ContainsKey(m.memberUid)) { send(new PKS_ZC_ASSIGN_FAMILY_TITLE { result = 0 }); return true; }
                    if (m.title == 1) fam.Titles[my] = 4;
                    fam.Titles[m.memberUid] = m.title;
                    send(new PKS_ZC_ASSIGN_FAMILY_TITLE { result = 1, memberUid = m.memberUid, memberTitle = m.title, myTitle = fam.Titles[my] });
                    return true;
                case PKS_CZ_FAMILY_CONTENT_EDIT m:
                    if (fam == null) { send(new PKS_ZC_FAMILY_CONTENT_EDIT { result = 0 }); return true; }
                    if (m.type == 1) fam.Declaration = m.content; else fam.Announcement = m.content;
                    send(new PKS_ZC_FAMILY_CONTENT_EDIT { result = 1, type = m.type, content = m.content });
                    return true;
                case PKS_CZ_TOTEM_CHARGED m:
                    var key = Tuple.Create(my, m.TotemId);
                    Totems[key] = Math.Min(9, (Totems.TryGetValue(key, out int e) ? e : 0) + 1);   // the CampTotemCharged rows shipped
                    send(new PKS_ZC_TOTEM_CHARGED { TotemId = m.TotemId, Num = Totems[key] });
                    return true;
                case PKS_CZ_FAMILY_RANK m:
                    var rank = new PKS_ZC_FAMILY_RANK { type = m.camp, myFamily = fam != null ? Simple(fam, my) : new PKS_ZC_FAMILY_SIMPLE_INFO { level = 1, familyName = "", declaration = "", chiefName = "" } };
                    if (fam != null) rank.myFamily.rank = Place(fam, m.camp > 2);   // its place on its camp's board, also below the other camp's
                    var ranked = new List<Family>(Families.Values);
                    ranked.Sort((a, z) => Place(a, m.camp > 2) - Place(z, m.camp > 2));   // by place, as the client orders the board
                    foreach (var x in ranked)
                    {
                        var sx = Simple(x, my);
                        if (CampOf(sx.chiefUid) != (m.camp > 2 ? m.camp - 2 : m.camp)) continue;   // the weekly boards (3, 4) by camp as 1, 2
                        rank.list.Add(sx);
                        sx.rank = rank.list.Count;   // its place
                    }
                    send(rank);
                    return true;
                case PKS_CZ_CAMP_RUNFOR _:
                    var run = new PKS_ZC_CAMP_RUNFOR();
                    if (Votes.ContainsKey(my)) run.Result = PKS_ZC_CAMP_RUNFOR.RESULT.NO_TIMES;
                    else Votes[my] = 0;
                    send(run);
                    return true;
                case PKS_CZ_OPEN_ELECTION m:
                    var el = new PKS_ZC_OPEN_ELECTION();
                    int myCamp = Camps.TryGetValue(my, out int mc) ? mc : 0;
                    var cands = new List<int>();
                    foreach (int u in Votes.Keys) if ((Camps.TryGetValue(u, out int uc) ? uc : 0) == myCamp) cands.Add(u);
                    el.Count = cands.Count;
                    for (int i = Math.Max(0, m.page - 1) * 10; i < cands.Count && i < m.page * 10; i++) el.PcList.Add(Candidate(cands[i]));
                    send(el);
                    return true;
                case PKS_CZ_CAMP_VOTE m:
                    var vote = new PKS_ZC_CAMP_VOTE { PcUid = m.PcUid };
                    if (Voted.Contains(my)) vote.Result = PKS_ZC_CAMP_VOTE.RESULT.NO_TIMES;
                    else if (!Votes.ContainsKey(m.PcUid)) vote.Result = PKS_ZC_CAMP_VOTE.RESULT.FAIL;
                    else { Voted.Add(my); vote.VoteCnt = ++Votes[m.PcUid]; }
                    send(vote);
                    return true;
                case PKS_CZ_CAMP_HONOR_BATTLE_REWARD _:   // no honour battle is fought here: nobody is ranked
                    send(new PKS_ZC_CAMP_HONOR_BATTLE_REWARD { result = (int)PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RESULT.NO_RANK });
                    return true;
                case PKS_CZ_GET_FAMILY_WAR_INFO _:   // the four newest families contest: sort 1..4
                    var war = new PKS_ZC_FAMILY_WAR_LIST { uid = my };
                    foreach (var x in Families.Values)
                        if (x.Id > nextFamily - 5) { var sx = Simple(x, my); sx.sort = war.familyList.Count + 1; war.familyList.Add(sx); war.CanWar |= x == fam; }
                    for (int i = 0; i < 2 && i < war.familyList.Count; i++) { var w = Simple(Families[war.familyList[i].fid], my); w.sort = 5 + i; war.familyList.Add(w); }   // the two in the final (sort 5, 6): the entry reads them in the final's phases
                    war.familyCnt = war.familyList.Count;
                    send(war);
                    return true;
                case PKS_CZ_OPEN_FAMILY_WAR_MEMBER m:   // the roster to pick from: the family's members, ten a page
                    var wm = new PKS_ZC_FAMILY_WAR_MEMVER_LIST { uid = my, fid = fam?.Id ?? 0, Page = Math.Max(1, m.Page), MaxCount = fam?.Titles.Count ?? 0 };
                    if (fam != null)
                        foreach (var kv in fam.Titles)
                            if (wm.AllMembers.Count < 10) { var mi = Member(kv.Key, kv.Value); wm.AllMembers.Add(new PKS_ZC_FAMILY_WAR_MEMBER_INFO { uid = mi.uid, name = mi.name, power = 100, isOnline = mi.isOnline, lastLoginTime = mi.lastLoginTime }); }
                    foreach (var w in wm.AllMembers) if (fam.Roster.Contains(w.uid)) wm.WarMembers.Add(w);   // the saved roster (its members on this page)
                    send(wm);
                    return true;
                case PKS_CZ_SAVE_FAMILY_WAR_MEMBER m:   // the leader or second saves the roster
                    bool head = fam != null && fam.Titles[my] <= 2;
                    if (head) fam.Roster = new List<int>(m.Uids);
                    send(new PKS_ZC_SAVE_FAMILY_WAR_MEMBER { uid = my, Result = head ? PKS_ZC_SAVE_FAMILY_WAR_MEMBER.RESULT.SUCCESS : PKS_ZC_SAVE_FAMILY_WAR_MEMBER.RESULT.ERROR });
                    return true;
                case PKS_CZ_ENTER_FAMILY_WAR m:   // FamilyConfig's war maps: Stage 801-803, its Scene
                    if (fam == null || m.DungeonId < 801 || m.DungeonId > 803) { send(new PKS_ZC_ENTER_FAMILY_WAR { Result = PKS_ZC_ENTER_FAMILY_WAR.RESULT.IS_CREATE }); return true; }   // not SUCCESS
                    send(new PKS_ZC_ENTER_FAMILY_WAR());
                    send(new PKS_ZC_ENTER_DUNGEON { DungeonId = m.DungeonId, DungeonUid = my });
                    var arena = (PKS_ZC_ENTER_ZONE)enterZone(2501);
                    arena.myself.info.posX = 8;   // by the centre where members score (FamilyConfig CollectPositionX/Y, Length 5)
                    send(arena);
                    return true;
                case PKS_CZ_MAP_LOADING_DONE m when m.mapId == 1101 && CampOf(my) != 0:   // the camp field: the day's flag task (Quest 30002) and its flag, the build task's crystal
                    if (FlagTasks.Add(my)) send(new PKS_ZC_QUEST { quest_id = 30002, Tag = 7, Daily = new PKS_ZC_QUEST_DAILY { Stars = 3 } });
                    var goods = new PKS_ZC_NPC_INFOList();
                    goods.goods_list.Add(new PKS_ZC_GOODS_INFO { InstanceId = Flag, Name = "XianFengQ1", X = 10, Y = 12 });
                    if (Building.Contains(my)) goods.goods_list.Add(CrystalGoods);
                    send(goods);
                    send(NotifyOf(my));   // a family notice: the HUD checks its camp buttons again (CHECK_FAMILY), the task now held
                    return false;
                case PKS_CZ_MAP_LOADING_DONE m when m.mapId == 1201 && InHall.TryGetValue(my, out int wedding) && wedding == my:   // in the hall the ceremony begins: the parties pick host gifts
                    send(Parties(my));
                    return false;
                case PKS_CZ_MAP_LOADING_DONE m when town != null && m.mapId == town():   // the town's priest (NPC Priest)
                    var priest = new PKS_ZC_NPC_INFOList();
                    priest.npc_list.Add(new PKS_ZC_NPC_INFO { instance_id = Priest, npcName = "Priest", x = 6, y = 12 });
                    send(priest);
                    return false;
                case PKS_CZ_CHARACTER_TRIGGER m when m.target_instance_id == Priest:   // talking to him: the registry (LOVER_GET_ENGAGEMENT)
                    send(new PKS_ZC_INTERACTION { sender_instance_id = Priest, message = "Priest" });
                    return true;
                case PKS_CZ_LOVER_GET_ENGAGEMENT _:   // the priest registers those in a team; his panel checks the partner, the time and the pair
                    bool teamed = SocialArea.InTeam(my);
                    send(new PKS_ZC_LOVER_GET_ENGAGEMENT { uid = my, Result = teamed ? PKS_ZC_LOVER_GET_ENGAGEMENT.RESULT.SUCCESS : PKS_ZC_LOVER_GET_ENGAGEMENT.RESULT.FAIL, ErrorCode = PKS_ZC_LOVER_GET_ENGAGEMENT.ERRORCODE.ANOTHERERROR });
                    return true;
                case PKS_CZ_CHARACTER_COLLECT m when m.TargetId == Flag && FlagTasks.Contains(my):
                    var planted = new PKS_ZC_QUEST { quest_id = 30002, Tag = 7, is_complete = true, complete_count = 1, Daily = new PKS_ZC_QUEST_DAILY { Stars = 3 } };
                    send(planted);
                    var done = new PKS_ZC_UPDATE_QUESTS();   // done for the day: it leaves the list
                    done.RemoveList.Add(planted);
                    send(done);
                    return true;
                case PKS_CZ_CHARACTER_COLLECT m when m.TargetId == Crystal && Building.Contains(my):   // the crystal collected: the build task's one gem (Quest 60001 prog_arg1)
                    Gems.Add(my);
                    send(new PKS_ZC_QUEST { quest_id = 60001, Tag = 6, is_complete = true, complete_count = 1 });
                    return true;
                case PKS_CZ_CHARACTER_AUTOPATHFINDING m when m.targetName == "Gem" && Building.Contains(my):   // the tracker (hidden in the camp field) to the build task's crystal (ZoneGoods Gem): into the field beside it
                    var toCrystal = (PKS_ZC_ENTER_ZONE)enterZone(1101);
                    toCrystal.myself.info.posX = CrystalGoods.X - 1; toCrystal.myself.info.posY = CrystalGoods.Y;
                    send(toCrystal);
                    return true;
                case PKS_CZ_FINISH_ACQUISITION_TASK _:   // the build task handed in, by the build panel's Commit or the tracker: Quest 60001's 300 exp and 100 gold for its white gem
                case PKS_CZ_QUEST_COMPLETE q when q.quest_id == 60001:
                    if (!Gems.Remove(my)) return true;
                    Building.Remove(my);
                    Pay(3, 100);
                    Earned?.Invoke(300);
                    send(new PKS_ZC_ACQUISITION_TASK { AcquisitionCount = Builds[my], IsDeleteTask = 1, Reward = new PKS_ZC_ACQUISITION_TASK_REWARD { Exp1 = 300, GemId = 1 } });
                    return true;
                case PKS_CZ_GET_ACQUISITION_TASK _:   // a camp build task (Quest 60001) while none is held; six a week
                    int left = Builds.TryGetValue(my, out int bl) ? bl : 6;
                    if (left == 0 || Building.Contains(my)) { send(new PKS_ZC_GET_ACQUISITION_TASK { Result = PKS_ZC_GET_ACQUISITION_TASK.RESULT.NO_TIMES }); return true; }
                    Builds[my] = left - 1;
                    Building.Add(my);
                    send(new PKS_ZC_GET_ACQUISITION_TASK());
                    send(new PKS_ZC_QUEST { quest_id = 60001, Tag = 6 });
                    send(new PKS_ZC_ACQUISITION_TASK { AcquisitionCount = left - 1 });
                    return true;
                case PKS_CZ_GET_FAMILY_DUNGEON_INFO _:   // the stages (Stage 21001, 21002) in the family notice, the boss at full blood
                    var dn = NotifyOf(my);
                    if (fam != null)
                        foreach (int id in new[] { 21001, 21002 })
                            dn.dungeons.Add(new PKS_ZC_FAMILY_DUNGEON_STATE { DungeonId = id, CurrentHp = 1000, MaxHp = 1000, AccumulateDamage = "", SingleDamage = "", FirstWin = "" });
                    send(dn);
                    return true;
                case PKS_CZ_ENTER_FAMILY_DUNGEON m:   // FamilyDungeonConfig's OpenLevel; the stage's Scene
                    if (fam == null || fam.Level < 3) { send(new PKS_ZC_ENTER_FAMILY_DUNGEON { Result = PKS_ZC_ENTER_FAMILY_DUNGEON.RESULT.DUNGEON_ERROR }); return true; }
                    send(new PKS_ZC_ENTER_DUNGEON { DungeonId = m.DungeonId, DungeonUid = my });
                    send(enterZone(2401));
                    return true;
                case PKS_CZ_LEAVE_FAMILY_DUNGEON _:
                    send(new PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD { PcUid = my });
                    return true;
                case PKS_CZ_ENTER_MARRIAGE_DUNGEON _:   // the engaged, or a guest whom their invitation reached, enter the wedding hall: Stage 24001, WeddingConfig's MapID
                    if (Guests.Remove(my, out int lover)) InHall[my] = lover;
                    else if (Engaged.ContainsKey(my)) InHall[my] = my;
                    else { send(new PKS_ZC_ENTER_MARRIAGE_DUNGEON()); return true; }
                    send(new PKS_ZC_ENTER_MARRIAGE_DUNGEON { result = 1 });
                    send(new PKS_ZC_ENTER_DUNGEON { DungeonId = 24001, DungeonUid = my });
                    send(enterZone(1201));
                    return true;
                case PKS_CZ_LOVER_GET_CURRENT_IDENTITY _:   // the couple of the hall
                    var couple = new PKS_ZC_LOVER_GET_CURRENT_IDENTITY { Name1 = "", Name2 = "", Sex1 = "", Sex2 = "" };
                    if (InHall.TryGetValue(my, out int h) && Engaged.TryGetValue(h, out int mate)) { couple.Uid1 = h; couple.Name1 = Info(h).charName; couple.Uid2 = mate; couple.Name2 = Info(mate).charName; }
                    send(couple);
                    return true;
                case PKS_CZ_LOVER_SEND_WEDDINGINVITATION _:   // 79: no wedding; the friends online are asked in
                    send(new PKS_ZC_LOVER_SEND_WEDDINGINVITATION { result = Engaged.ContainsKey(my) ? 1 : 79 });
                    if (Engaged.ContainsKey(my))
                        foreach (int f in SocialArea.Friends(my))
                            if (Online.ContainsKey(f) && f != Engaged[my]) { Guests[f] = my; To(f, Parties(my)); }
                    return true;
                case PKS_CZ_LOVER_USE_WEDDINGSPEAKER _:   // WeddingConfig's TrumpetCost (coin:amount); once paid, the wedding announced to every player online
                    bool trumpeted = Engaged.ContainsKey(my) && Pay(Trumpet[0], -Trumpet[1]);
                    send(new PKS_ZC_LOVER_USE_WEDDINGSPEAKER { result = !Engaged.ContainsKey(my) ? 79 : trumpeted ? 1 : 0 });
                    if (trumpeted) NoticeArea.Announce(109, "%M0" + CampOf(my), c.charName, WeddingAt[my]);   // Announce WeddingTrumpet: camp, name, time
                    return true;
                case PKS_CZ_LOVER_SELECT m when Engaged.TryGetValue(my, out int host):   // a host gift of the first stage (WeddingConfig's HostGiftCost1), told to the couple by its name on the gift page
                    int gift = Math.Clamp(m.SelectIndex, 0, 2), giftCost = int.Parse(HostGift("HostGiftCost1", gift));
                    if (!Pay(1, -giftCost)) return true;
                    Gifts[my] = (Gifts.TryGetValue(my, out int given) ? given : 0) + giftCost;
                    var pick = new PKS_ZC_LOVER_SELECT { Uid = my, Name = c.charName, Identity = 1, State = 1, SelectIndex = m.SelectIndex, Camp = CampOf(my), TotalDiamond = Gifts[my] };
                    pick.Args.Add(HostGift(Jobs.TryGetValue(Job(c), out var job) && (string)job.Attribute("Gender") == "w" ? "BrideGift1" : "GroomGift1", gift));   // as the page picks by the Job's Gender
                    send(pick);
                    To(host, pick);
                    return true;
                case PKS_CZ_LOVER_SEND_BULLET_SCREEN m:   // to the couple
                    var line = new PKS_ZC_LOVER_SEND_BULLET_SCREEN { Name = c.charName, BulletScreen = m.BulletScreen, Camp = CampOf(my) };
                    send(line);
                    if (Engaged.TryGetValue(my, out mate)) To(mate, line);
                    return true;
                case PKS_CZ_LOVER_SEND_FIREWORKS m:   // to the couple, as the barrage
                    var fireworks = new PKS_ZC_LOVER_SEND_FIREWORKS { Name = c.charName, SelectIndex = m.SelectIndex, Camp = CampOf(my) };
                    send(fireworks);
                    if (Engaged.TryGetValue(my, out mate)) To(mate, fireworks);
                    return true;
                case PKS_CZ_CAMP_LEADERBOARD m:
                    var board = new PKS_ZC_CAMP_LEADERBOARD { Ranking = new PKS_ZC_CAMP_RANKING { CampId = m.CampId } };
                    foreach (var kv in Camps) if (kv.Value == m.CampId) board.Ranking.PcList.Add(Candidate(kv.Key));
                    send(board);
                    return true;
                case PKS_CZ_CAMP_WORSHIP m:   // CampConfig's DiamondCost or GoldCost (the leader's own: LeaderCost), up to its CampDiamondWorshipCount or CampWorshipCount (coin 49, 48); its MemberDiamondReward, MemberGoldReward or LeaderReward paid
                    k = CoinsOf(my);
                    int times = m.IsDiamond ? 5 : 4;
                    bool own = Leader(CampOf(my)) == my;
                    var homage = new PKS_ZC_CAMP_WORSHIP { IsDiamond = m.IsDiamond };
                    if (k[times] >= (int)CampConfig.Attribute(m.IsDiamond ? "CampDiamondWorshipCount" : "CampWorshipCount")) homage.Result = PKS_ZC_CAMP_WORSHIP.RESULT.NO_TIMES;
                    else if (!Pay(m.IsDiamond ? 1 : 3, -(int)CampConfig.Attribute(own ? "LeaderCost" : m.IsDiamond ? "DiamondCost" : "GoldCost"))) homage.Result = PKS_ZC_CAMP_WORSHIP.RESULT.NO_DIAMOND;
                    else
                    {
                        k[times]++;
                        foreach (int[] g in ItemsArea.Goods((string)CampConfig.Attribute(own ? "LeaderReward" : m.IsDiamond ? "MemberDiamondReward" : "MemberGoldReward"))) Pay(g[0], g[2]);
                    }
                    SendCoins(my);
                    send(homage);
                    return true;
                case PKS_CZ_OPEN_CAMP_CELEBRITY _:   // the player's place on the camp's leaderboard (0 without a camp), the claims counted (coin 51)
                    SendCoins(my);
                    send(new PKS_ZC_OPEN_CAMP_CELEBRITY { Rank = CampRank(my) });
                    return true;
                case PKS_CZ_CAMP_CELEBRITY _:   // CampConfig's FamousReward for a place under its CelebrityRank, CampCelebrityCount times
                    k = CoinsOf(my);
                    var fame = new PKS_ZC_CAMP_CELEBRITY { Result = PKS_ZC_CAMP_CELEBRITY.RESULT.FAIL };
                    if (k[6] >= (int)CampConfig.Attribute("CampCelebrityCount")) fame.Result = PKS_ZC_CAMP_CELEBRITY.RESULT.NO_TIMES;
                    else if (CampRank(my) > 0 && CampRank(my) < (int)CampConfig.Attribute("CelebrityRank"))
                    {
                        k[6]++;
                        foreach (int[] g in ItemsArea.Goods((string)CampConfig.Attribute("FamousReward"))) Pay(g[0], g[2]);
                        fame.Result = PKS_ZC_CAMP_CELEBRITY.RESULT.SUCCESS;
                    }
                    SendCoins(my);
                    send(fame);
                    return true;
                case PKS_CZ_OPEN_CAMP_WORSHIP _:
                    SendCoins(my);   // the homages paid (coin 48, 49), which the panel reads
                    int lead = Leader(CampOf(my));
                    var li = Info(lead);
                    send(new PKS_ZC_OPEN_CAMP_WORSHIP { Info = lead == 0 ? null : new PKS_ZC_OPEN_CAMP_WORSHIP.LeaderInfo { uid = lead, name = li.charName, level = Math.Max(1, li.level), jobId = li.jobID } });
                    return true;
                case PKS_CZ_FAMILY_PRACTICE m:
                    if (fam == null) { send(new PKS_ZC_FAMILY_PRACTICE { result = 0 }); return true; }
                    var pk = Tuple.Create(my, m.id);
                    Practice[pk] = (Practice.TryGetValue(pk, out int px) ? px : 0) + (m.single ? 10 : 100);
                    send(new PKS_ZC_FAMILY_PRACTICE { result = 1, exp = Practice[pk], multiple = 1 });
                    return true;
                case PKS_CZ_FAMILY_PRACTICE_INFO _:
                    var pi = new PKS_ZC_FAMILY_PRACTICE_INFO();
                    foreach (var kv in Practice) if (kv.Key.Item1 == my) pi.list.Add(new MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice { id = kv.Key.Item2, exp = kv.Value });
                    send(pi);
                    return true;
                case PKS_CZ_LOVER_GET_WEDDINGTIMES _:
                    send(new PKS_ZC_LOVER_GET_WEDDINGTIMES { weddingTimes = "20:00|20:30|21:00" });
                    return true;
                case PKS_CZ_LOVER_GET_MARRIED_REQUSET m:
                    if (!Online.ContainsKey(m.loverUid)) { send(new PKS_ZC_LOVER_GET_MARRIED_REQUSET { Result = PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT.NOTATEAM, name = "", weddingTime = m.weddingTime }); return true; }
                    send(new PKS_ZC_LOVER_GET_MARRIED_REQUSET { Result = PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT.SUCCESS, name = "", weddingTime = m.weddingTime });
                    To(m.loverUid, new PKS_ZC_LOVER_GET_MARRIED_REQUSET { Result = PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT.SUCCESS, name = c.charName, weddingTime = m.weddingTime });
                    Proposals[m.loverUid] = my;
                    return true;
                case PKS_CZ_LOVER_GET_MARRIED_ANSWER m:
                    if (!Proposals.TryGetValue(my, out int asker)) return false;
                    Proposals.Remove(my);
                    var ans = m.Answer == PKS_CZ_LOVER_GET_MARRIED_ANSWER.ANSWER.AGREE ? PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.AGREE : PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.REFUSE;
                    To(asker, new PKS_ZC_LOVER_GET_MARRIED_ANSWER { Result = ans, name = c.charName, weddingTime = m.weddingTime });
                    send(new PKS_ZC_LOVER_GET_MARRIED_ANSWER { Result = ans, name = Info(asker).charName, weddingTime = m.weddingTime });
                    if (ans == PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.AGREE) { To(asker, Lover(my)); send(Lover(asker)); Engaged[my] = asker; Engaged[asker] = my; WeddingAt[my] = WeddingAt[asker] = m.weddingTime; }   // now each other's lover
                    if (ans == PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.AGREE) { To(asker, Parties(asker)); send(Parties(my)); }   // the wedding begins (the stand-in keeps no clock: at once)
                    return true;
            }
            return false;
        }

        // candidates of the camp leader election -> votes; who has voted
        static readonly Dictionary<int, int> Votes = new Dictionary<int, int>();
        static readonly HashSet<int> Voted = new HashSet<int>();
        static readonly Dictionary<Tuple<int, int>, int> Totems = new Dictionary<Tuple<int, int>, int>();
        static readonly Dictionary<Tuple<int, int>, int> Practice = new Dictionary<Tuple<int, int>, int>();   // (uid, practice) -> exp

        static readonly System.Xml.Linq.XElement CampConfig = ItemsArea.Rows("CampConfig")[1];
        static readonly int CreateCost = (int)ItemsArea.Rows("FamilyConfig")[1].Attribute("CreateCost");
        static readonly Dictionary<int, System.Xml.Linq.XElement> Blesses = ItemsArea.Rows("FamilyBlessRest");   // the n-th bless of the day
        static readonly Dictionary<int, System.Xml.Linq.XElement> Unlocks = ItemsArea.Rows("FamilyBlessUnlock");   // an unfreeze's cost by the frozen amount
        // The camp's leader: its candidate with the most votes (0 without one).
        static int Leader(int camp)
        {
            int lead = 0;
            foreach (var kv in Votes) if (kv.Value > 0 && CampOf(kv.Key) == camp && (lead == 0 || kv.Value > Votes[lead])) lead = kv.Key;
            return lead;
        }
        // The player's place on the camp's leaderboard (its order), 0 without a camp.
        static int CampRank(int uid)
        {
            int place = 0;
            foreach (var kv in Camps)
                if (kv.Value == CampOf(uid)) { place++; if (kv.Key == uid) return place; }
            return 0;
        }

        static PKS_ZC_CAMP_CANDIDATES Candidate(int uid)
        {
            var c = Info(uid);
            var f = FamilyOf(uid);
            return new PKS_ZC_CAMP_CANDIDATES { Uid = uid, Name = c.charName, Job = Job(c), Power = 100, VoteCnt = Votes.TryGetValue(uid, out int v) ? v : 0, Family = f?.Name ?? "", Prestige = 0 };
        }

        // The family party: daily from GAME_FAMILY_PARTY (HH:mm; by default from the family's founding) for GameManager's
        // partySeconds (30 minutes). A member in a family hears of it once while it runs: on entering the world,
        // founding the family or being accepted into it.
        static DateTime PartyStart(Family f) => DateTime.Parse(Environment.GetEnvironmentVariable("GAME_FAMILY_PARTY") ?? f.Founded.ToString("HH:mm"));
        static bool PartyOn(Family f) => DateTime.Now >= PartyStart(f) && DateTime.Now <= PartyStart(f).AddMinutes(30);
        static readonly HashSet<Tuple<int, int>> Heard = new HashSet<Tuple<int, int>>();   // (uid, family) told of the party
        static void Party(int uid)
        {
            var f = FamilyOf(uid);
            if (f != null && PartyOn(f) && Heard.Add(Tuple.Create(uid, f.Id))) To(uid, NoticeArea.Line(100, PartyStart(f).ToString("HH:mm")));   // Announce FamilyParty
        }

        const int Priest = 7301;   // the town's priest
        const int Flag = 110101;   // the camp field's flag (Goods XianFengQ1)
        static readonly HashSet<int> FlagTasks = new HashSet<int>();   // who holds the day's flag task
        const int Crystal = 110102;   // the camp field's crystal (Goods BanZhuan1), there while a camp build task is held
        static PKS_ZC_GOODS_INFO CrystalGoods => new PKS_ZC_GOODS_INFO { InstanceId = Crystal, Name = "BanZhuan1", X = 14, Y = 12 };

        static readonly Dictionary<int, int> Builds = new Dictionary<int, int>();   // uid -> camp build tasks left
        static readonly HashSet<int> Building = new HashSet<int>();   // who holds one
        static readonly HashSet<int> Gems = new HashSet<int>();   // who holds one with its crystal collected
        void SendBuilds(int uid) => send(new PKS_ZC_ACQUISITION_TASK { AcquisitionCount = Builds.TryGetValue(uid, out int left) ? left : 6 });   // the tasks left this week

        // uid -> family contribution, frozen contribution, gold and diamond blesses left today, gold and diamond homages paid, fame rewards claimed
        static readonly Dictionary<int, int[]> Coins = new Dictionary<int, int[]>();
        static int[] CoinsOf(int uid) => Coins.TryGetValue(uid, out var k) ? k : Coins[uid] = new[] { 0, 0, 3, 3, 0, 0, 0 };
        void SendCoins(int uid)
        {
            var c = new PKS_ZC_Currencies();
            int[] k = CoinsOf(uid), ids = { 8, 43, 44, 45, 48, 49, 51 };
            for (int i = 0; i < ids.Length; i++) c.Currencies.Add(new PKS_ZC_Coin { CoinNum = ids[i], Count = k[i] });
            send(c);
        }

        static PKS_ZC_LOVER_CHAR_INFO Lover(int uid)
        {
            var c = Info(uid);
            return new PKS_ZC_LOVER_CHAR_INFO { loverUid = uid, charName = c.charName, jobId = c.jobID, charLevel = Math.Max(1, c.level), isOnline = Online.ContainsKey(uid) };
        }

        static readonly Dictionary<int, int> Engaged = new Dictionary<int, int>();   // uid -> lover
        static readonly Dictionary<int, string> WeddingAt = new Dictionary<int, string>();   // uid -> the wedding's time (HH:mm)
        static readonly Dictionary<int, int> Gifts = new Dictionary<int, int>();   // uid -> diamonds of the host gifts chosen
        static readonly System.Xml.Linq.XElement Wedding = ItemsArea.Rows("WeddingConfig")[1];
        static readonly int[] Trumpet = Array.ConvertAll(((string)Wedding.Attribute("TrumpetCost")).Split(':'), int.Parse);
        static readonly Dictionary<int, System.Xml.Linq.XElement> Jobs = ItemsArea.Rows("Job");
        static string HostGift(string list, int i) => ((string)Wedding.Attribute(list)).Split('|')[i];   // the i-th of a WeddingConfig list
        static readonly Dictionary<int, int> Guests = new Dictionary<int, int>();   // an invited guest -> the lover who invited
        static readonly Dictionary<int, int> InHall = new Dictionary<int, int>();   // who entered the hall -> the lover whose wedding it is
        static PKS_ZC_LOVER_NOTIFY_PARTIES Parties(int uid) => new PKS_ZC_LOVER_NOTIFY_PARTIES { Uid1 = uid, Name1 = Info(uid).charName, Uid2 = Engaged[uid], Name2 = Info(Engaged[uid]).charName };

        // the one asked -> the one asking
        static readonly Dictionary<int, int> Proposals = new Dictionary<int, int>();
    }
}
