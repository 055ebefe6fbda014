// Stand-in for the game server's friends and teams: friend lists, hearts and teams kept between requests and
// between the connected players (each zone session's character is registered here on its requests).
using System;
using System.Collections.Generic;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class SocialArea
    {
        class Team { public int Id, Type, Captain; public List<int> Members = new List<int>(); }

        static readonly Dictionary<int, SocialArea> Online = new Dictionary<int, SocialArea>();
        static readonly Dictionary<int, HashSet<int>> FriendsOf = new Dictionary<int, HashSet<int>>();
        // receiver -> sender -> received
        static readonly Dictionary<int, Dictionary<int, bool>> Hearts = new Dictionary<int, Dictionary<int, bool>>();
        static readonly Dictionary<int, Team> Teams = new Dictionary<int, Team>();
        // helper -> the team whose call for help reached them
        static readonly Dictionary<int, int> HelpCalls = new Dictionary<int, int>();
        static int nextTeam = 1;

        readonly Action<object> send;
        readonly World w;
        readonly Func<PKS_BC_CHARACTER_INFO> character;
        PKS_BC_CHARACTER_INFO me;
        bool captaincyPassed;   // told once her HUD is made, at the map's loading done

        public SocialArea(Action<object> send, World world, Func<PKS_BC_CHARACTER_INFO> character)
        {
            this.send = send; w = world; this.character = character;
        }

        // A player whose connection has closed is taken off the list.
        static void To(int uid, object msg)
        {
            if (!Online.TryGetValue(uid, out var s)) return;
            try { s.send(msg); }
            catch (Exception) { Online.Remove(uid); }
        }
        static HashSet<int> Set<T>(Dictionary<int, HashSet<int>> d, int uid) { if (!d.TryGetValue(uid, out var s)) d[uid] = s = new HashSet<int>(); return s; }
        static Dictionary<int, bool> HeartsOf(int uid) { if (!Hearts.TryGetValue(uid, out var h)) Hearts[uid] = h = new Dictionary<int, bool>(); return h; }
        static Team TeamOf(int uid) { foreach (var t in Teams.Values) if (t.Members.Contains(uid)) return t; return null; }
        public static bool InTeam(int uid) => TeamOf(uid) != null;
        public static IEnumerable<int> Friends(int uid) => Set<int>(FriendsOf, uid);
        // The other members of the team a captain leads who are online (a team dungeon's entry brings them in); none for anyone else.
        public static List<int> Led(int uid) { var t = TeamOf(uid); return t != null && t.Captain == uid ? t.Members.FindAll(o => o != uid && Online.ContainsKey(o)) : new List<int>(); }

        static PKS_BC_CHARACTER_INFO Info(World w, int uid)
        {
            if (Online.TryGetValue(uid, out var s)) return s.me;
            w.FindByCharacter(uid, out var info);
            return info;
        }

        static PKS_ZC_TEAM_MEMBER Member(World w, int uid)
        {
            var c = Info(w, uid);
            return new PKS_ZC_TEAM_MEMBER { uid = uid, charName = c.charName, job = c.jobID, level = Math.Max(1, c.level), hp = World.MaxHp, maxHp = World.MaxHp, isOnline = Online.ContainsKey(uid) };
        }

        // The team as its members see it: all of them in memberList.
        static PKS_ZC_CREATE_TEAM TeamFor(World w, Team t)
        {
            var m = new PKS_ZC_CREATE_TEAM { result = 1, teamID = t.Id, teamType = t.Type, captainUid = t.Captain };
            foreach (int o in t.Members) m.memberList.Add(Member(w, o));
            return m;
        }

        // The day's guard team dungeon entries: nothing here spends them. The normal team dungeons' and the tower's are the quest area's, spent by their wins.
        static PKS_ZC_Currencies Entries()
        {
            var counts = new PKS_ZC_Currencies();
            counts.Currencies.Add(new PKS_ZC_Coin { CoinNum = 38, Count = 3 });
            return counts;
        }

        static string Duelist(World w, int uid)
        {
            var c = Info(w, uid);
            return uid + "," + c.charName + "," + c.jobID + "," + Math.Max(1, c.level);
        }

        static void Join(World w, Team t, int uid)
        {
            foreach (int o in t.Members) To(o, Member(w, uid));
            t.Members.Add(uid);
            To(uid, TeamFor(w, t));
        }

        // A member's hp changed (a hit or a revive in WorldArea): the rest of the team is told.
        public static void Hp(int uid, int hp)
        {
            var t = TeamOf(uid);
            if (t != null) foreach (int o in t.Members) if (o != uid) To(o, new PKS_ZC_TEAM_MEMBER_HP { memberUid = uid, hp = hp, maxHp = World.MaxHp });
        }

        // A member going back to the barrack or whose connection dropped is offline to the team (the captaincy passes on), once.
        public void Offline()
        {
            var team = TeamOf(me.uid);
            if (!Online.Remove(me.uid) || team == null) return;
            if (team.Captain == me.uid) team.Captain = team.Members.Find(Online.ContainsKey);
            foreach (int o in team.Members) To(o, new PKS_ZC_TEAM_MEMBER_OFFLINE { memberUid = me.uid, captainUid = team.Captain });
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            me = character();
            if (me == null) return false;
            int my = me.uid;
            var team = TeamOf(my);
            if (req is PKS_CZ_BACK_TO_BARRACK) { Offline(); return false; }
            // Any request after is back online: a team led by no one online is hers.
            bool back = team != null && (!Online.TryGetValue(my, out var known) || known != this);
            Online[my] = this;
            if (back)
            {
                if (!Online.ContainsKey(team.Captain)) team.Captain = my;
                foreach (int o in team.Members) if (o != my) To(o, new PKS_ZC_TEAM_MEMBER_ONLINE { memberUid = my });
                send(TeamFor(w, team));   // and the member back gets her team, herself online in it
                captaincyPassed = team.Captain != my;   // a captaincy passed on meanwhile: her client stops leading
            }
            switch (req)
            {
                case PKS_CZ_MAP_LOADING_DONE _:   // a zone entry's currencies hold no team entries and its HUD no team: the member gets both again (the entries first: the team checks them)
                    send(Entries());
                    if (team != null && !back) send(TeamFor(w, team));
                    if (team != null && captaincyPassed) send(new PKS_ZC_TRANSFER_CAPTAIN { result = 0, newCaptainUid = team.Captain });
                    captaincyPassed = false;
                    return false;
                case PKS_CZ_FRIEND_LIST _:
                    var list = new PKS_ZC_FRIEND_LIST { uid = my };
                    foreach (int f in Set<int>(FriendsOf, my))
                    {
                        var c = Info(w, f);
                        if (c == null) continue;
                        bool sent = HeartsOf(f).ContainsKey(my);
                        if (sent) list.sentHeart++;
                        list.friendList.Add(new FRIEND_SIMPLE_INFO { uid = f, name = c.charName, jobId = c.jobID, level = Math.Max(1, c.level), alreadySent = sent, lastLogin = "", isOnline = Online.ContainsKey(f) });
                    }
                    send(list);
                    return true;
                case PKS_CZ_PLAYER_NEARBY _:
                    var near = new PKS_ZC_PLAYER_NEARBY();
                    foreach (var s in Online.Values)
                        if (s.me.uid != my && !Set<int>(FriendsOf, my).Contains(s.me.uid))
                            near.strangeList.Add(new STRANGE_SIMPLE_INFO { uid = s.me.uid, name = s.me.charName, jobId = s.me.jobID, level = Math.Max(1, s.me.level) });
                    send(near);
                    return true;
                case PKS_CZ_SEARCH_FRIEND m:
                    var found = new PKS_ZC_SEARCH_FRIEND_INFO { uid = my, result = PKS_ZC_SEARCH_FRIEND_INFO.Result.FAILED };
                    foreach (var s in Online.Values)
                        if (s.me.charName == m.Name && s.me.uid != my)
                        {
                            found.result = PKS_ZC_SEARCH_FRIEND_INFO.Result.SUCCESS;
                            found.info = new STRANGE_SIMPLE_INFO { uid = s.me.uid, name = s.me.charName, jobId = s.me.jobID, level = Math.Max(1, s.me.level) };
                        }
                    send(found);
                    return true;
                case PKS_CZ_ADD_FRIEND m:
                    bool ok = m.friend_uid != my && Info(w, m.friend_uid) != null && Set<int>(FriendsOf, my).Count < 50;
                    if (ok) Set<int>(FriendsOf, my).Add(m.friend_uid);
                    send(new PKS_ZC_ADD_FRIEND { result = ok ? PKS_ZC_ADD_FRIEND.Result.SUCCESS : PKS_ZC_ADD_FRIEND.Result.FAILED, friendUid = m.friend_uid, lastLogin = "" });
                    return true;
                case PKS_CZ_REMOVE_FRIEND m:
                    bool removed = Set<int>(FriendsOf, my).Remove(m.friend_uid);
                    send(new PKS_ZC_REMOVE_FRIEND { result = removed ? PKS_ZC_REMOVE_FRIEND.Result.SUCCESS : PKS_ZC_REMOVE_FRIEND.Result.FAILED, friendUid = m.friend_uid });
                    return true;
                case PKS_CZ_SEND_HEART m:
                    bool give = Set<int>(FriendsOf, my).Contains(m.friend_uid) && !HeartsOf(m.friend_uid).ContainsKey(my);
                    if (give) HeartsOf(m.friend_uid)[my] = false;
                    send(new PKS_ZC_SEND_HEART { result = give ? PKS_ZC_SEND_HEART.RESULT.SUCCESS : PKS_ZC_SEND_HEART.RESULT.FAILED, friendUid = m.friend_uid, points = 1 });
                    if (give) To(m.friend_uid, new PKS_ZC_NOTIFY_HEART { senderUid = my, pointsToMe = 1 });
                    return true;
                case PKS_CZ_HEART_LIST _:
                    var hl = new PKS_ZC_HEART_LIST { uid = my };
                    foreach (var h in HeartsOf(my))
                    {
                        var c = Info(w, h.Key);
                        if (h.Value) hl.receivedHeart++;
                        hl.heartList.Add(new PKS_ZC_HEART_LIST.HeartInfo { uid = h.Key, name = c == null ? "" : c.charName, received = h.Value, sentBack = HeartsOf(h.Key).ContainsKey(my) });
                    }
                    send(hl);
                    return true;
                case PKS_CZ_RECEIVE_HEART m:
                    bool got = HeartsOf(my).TryGetValue(m.friend_uid, out bool was) && !was;
                    if (got) HeartsOf(my)[m.friend_uid] = true;
                    send(new PKS_ZC_RECEIVE_HEART { result = got ? PKS_ZC_RECEIVE_HEART.RESULT.SUCCESS : PKS_ZC_RECEIVE_HEART.RESULT.FAILED, friendUid = m.friend_uid });
                    return true;
                case PKS_CZ_PLAYER_DETAIL_INFO m:
                    var d = Info(w, m.uid);
                    send(new PKS_ZC_PLAYER_DETAIL_INFO { uid = m.uid, name = d == null ? "" : d.charName, jobId = d == null ? "" : d.jobID, level = d == null ? 1 : Math.Max(1, d.level) });
                    return true;
                case PKS_CZ_STRANGER_LIST m:
                    var sl = new PKS_ZC_STREANGER_LIST { uid = my };
                    foreach (int u in m.uidList)
                    {
                        var c = Info(w, u);
                        sl.strangerList.Add(new PKS_ZC_STREANGER_LIST.STRANGER_INFO { uid = u, level = c == null ? 1 : Math.Max(1, c.level), online = Online.ContainsKey(u) });
                    }
                    send(sl);
                    return true;
                case PKS_CZ_USE_SPEAKER m:
                    // A horn line goes to everyone online as the Speaker announcement (type 0): camp, uid, name, level, head, text.
                    send(new PKS_ZC_USE_SPEAKER { result = 1 });
                    var horn = new PKS_ZC_ANNOUNCEMENT { type = 0 };
                    horn.list.AddRange(new[] { "%M0" + FamilyArea.CampOf(my), my.ToString(), me.charName, Math.Max(1, me.level).ToString(), m.hardFace ?? "", m.content ?? "" });
                    foreach (int u in new List<int>(Online.Keys)) To(u, horn);
                    return true;
                case PKS_CZ_PVP_CHALLENGE m:
                    var foe = Info(w, m.destUid);
                    if (m.destUid == my || !Online.ContainsKey(m.destUid)) send(new PKS_ZC_PVP_CHALLENGE { agree = false, destName = foe == null ? "" : foe.charName });
                    else To(m.destUid, new PKS_ZC_ASK_PVP_CHALLENGE { sourceUid = my, sourceName = me.charName });
                    return true;
                case PKS_CZ_ANSWER_PVP_CHALLENGE m:
                    To(m.sourceUid, new PKS_ZC_PVP_CHALLENGE { agree = m.agree, destName = me.charName });
                    if (!m.agree) return true;
                    // Both fighters as the duel replay reads them (uid,name,job,level); the fight itself has no script here.
                    var duel = new PKS_ZC_FRIEND_CHALLENGE { info1 = Duelist(w, m.sourceUid), info2 = Duelist(w, my), script1 = "", script2 = "" };
                    To(m.sourceUid, duel);
                    send(duel);
                    return true;
                case PKS_CZ_CREATE_TEAM m:
                    if (TeamOf(my) != null) { send(new PKS_ZC_CREATE_TEAM { result = 0 }); return true; }
                    var t = new Team { Id = nextTeam++, Type = m.teamType, Captain = my };
                    Teams[t.Id] = t;
                    t.Members.Add(my);
                    send(new PKS_ZC_CREATE_TEAM { result = 1, teamID = t.Id, teamType = t.Type, captainUid = my });   // no members: the creator's client puts itself first (Team's AddSelf)
                    return true;
                case PKS_CZ_INVITE_JOIN_TEAM m:
                    var mine = TeamOf(my);
                    int res = !Online.ContainsKey(m.inviteUid) ? 7 : TeamOf(m.inviteUid) != null ? 8 : mine != null && mine.Members.Count >= 4 ? 6 : 0;
                    send(new PKS_ZC_INVITE_JOIN_TEAM { result = res });
                    if (res == 0) To(m.inviteUid, new PKS_ZC_ASK_INVITE_JOIN_TEAM { captainUid = my, captainName = me.charName, captainLevel = Math.Max(1, me.level) });
                    return true;
                case PKS_CZ_ANSWER_INVITE_JOIN_TEAM m:
                    if (!m.agree || TeamOf(my) != null) { To(m.captainUid, new PKS_ZC_ANSWER_INVITE_JOIN_TEAM { inviterName = me.charName }); return true; }
                    var ct = TeamOf(m.captainUid);
                    if (ct == null)
                    {
                        // A new team goes to both whole: the captain's client takes members only once its team is built.
                        ct = new Team { Id = nextTeam++, Captain = m.captainUid };
                        Teams[ct.Id] = ct;
                        ct.Members.AddRange(new[] { m.captainUid, my });
                        foreach (int o in ct.Members) To(o, TeamFor(w, ct));
                        return true;
                    }
                    if (ct.Members.Count < 4) Join(w, ct, my);
                    return true;
                case PKS_CZ_JOIN_TEAM m:
                    Team jt = null;
                    if (m.teamID > 0) Teams.TryGetValue(m.teamID, out jt);
                    else if (m.memberUid > 0) jt = TeamOf(m.memberUid);
                    else if (m.help && HelpCalls.TryGetValue(my, out int called)) Teams.TryGetValue(called, out jt);
                    int jr = jt == null ? 3 : jt.Members.Count >= 4 ? 6 : 1;
                    send(new PKS_ZC_JOIN_TEAM { result = jr });
                    // A helper answering the team's call joins at once; anyone else waits for the captain's answer.
                    if (jr == 1 && m.help && HelpCalls.Remove(my)) Join(w, jt, my);
                    else if (jr == 1) To(jt.Captain, new PKS_ZC_ASK_JOIN_TEAM { applyUid = my, applyName = me.charName, applyLevel = Math.Max(1, me.level) });
                    return true;
                case PKS_CZ_ANSWER_JOIN_TEAM m:
                    var at = TeamOf(my);
                    var applicant = Info(w, m.applyUid);
                    bool can = at != null && at.Captain == my && applicant != null && TeamOf(m.applyUid) == null;
                    send(new PKS_ZC_ANSWER_JOIN_TEAM { result = can ? 1 : 19, applyName = applicant == null ? "" : applicant.charName });
                    if (!can) return true;
                    if (m.agree) Join(w, at, m.applyUid);
                    else To(m.applyUid, new PKS_ZC_ANSWER_ASK_JOIN_TEAM { captainName = me.charName });
                    return true;
                case PKS_CZ_NEED_TEAM_HELP m:
                    // A team's call for help goes to every online player in no team.
                    if (team != null)
                        foreach (int u in new List<int>(Online.Keys))
                            if (TeamOf(u) == null) { HelpCalls[u] = team.Id; To(u, new PKS_ZC_NEED_TEAM_HELP { step = m.step }); }
                    return true;
                case PKS_CZ_IGNORE_TEAM_HELP _:
                    HelpCalls.Remove(my);
                    return true;
                case PKS_CZ_QUIT_TEAM _:
                    var qt = TeamOf(my);
                    send(new PKS_ZC_QUIT_TEAM { result = qt == null ? 3 : 1 });
                    if (qt == null) return true;
                    qt.Members.Remove(my);
                    if (qt.Members.Count == 0) { Teams.Remove(qt.Id); return true; }
                    if (qt.Captain == my) qt.Captain = qt.Members[0];
                    foreach (int o in qt.Members) To(o, new PKS_ZC_MEMBER_QUIT_TEAM { quitUid = my, captainUid = qt.Captain });
                    return true;
                case PKS_CZ_KICK_TEAM_MEMBER m:
                    var kt = TeamOf(my);
                    if (kt == null || kt.Captain != my || !kt.Members.Contains(m.kickUid) || m.kickUid == my) return true;
                    foreach (int o in kt.Members) To(o, new PKS_ZC_KICK_TEAM_MEMBER { result = 1, kickUid = m.kickUid });
                    kt.Members.Remove(m.kickUid);
                    return true;
                case PKS_CZ_PUBLISH_TEAM m:
                    bool lead = team != null && team.Captain == my;
                    if (lead) team.Type = m.teamType;
                    send(new PKS_ZC_PUBLISH_TEAM { result = lead ? 1 : 0, teamType = m.teamType });
                    return true;
                case PKS_CZ_UNPUBLISH_TEAM _:
                    lead = team != null && team.Captain == my;
                    if (lead) team.Type = 0;
                    send(new PKS_ZC_UNPUBLISH_TEAM { result = lead ? 1 : 0 });
                    return true;
                case PKS_CZ_TEAM_TYPE_LIST m:
                    send(Entries());
                    var types = new PKS_ZC_TEAM_TYPE_LIST();
                    foreach (var pt in Teams.Values)
                        if (pt.Type > 0 && pt.Type == m.teamType)
                        {
                            var ti = new PKS_ZC_TEAM_INFO { teamID = pt.Id, teamType = pt.Type, captainUid = pt.Captain, captainCamp = FamilyArea.CampOf(pt.Captain) };
                            foreach (int o in pt.Members) ti.memberList.Add(Member(w, o));
                            types.teamList.Add(ti);
                        }
                    send(types);
                    return true;
                case PKS_CZ_FOLLOW_CAPTAIN m:
                    send(new PKS_ZC_FOLLOW_CAPTAIN { result = team != null && team.Captain == m.captainUid && m.captainUid != my && Online.ContainsKey(m.captainUid) ? 1 : 0 });
                    return true;
                case PKS_CZ_TRANSFER_CAPTAIN m:
                    var tt = TeamOf(my);
                    if (tt == null || tt.Captain != my || !tt.Members.Contains(m.memberUid)) { send(new PKS_ZC_TRANSFER_CAPTAIN { result = 15 }); return true; }
                    To(m.memberUid, new PKS_ZC_ASK_TRANSFER_CAPTAIN());
                    return true;
                case PKS_CZ_ANSWER_TRANSFER_CAPTAIN m:
                    var nt = TeamOf(my);
                    if (nt == null || !m.agree) return true;
                    nt.Captain = my;
                    foreach (int o in nt.Members) To(o, new PKS_ZC_TRANSFER_CAPTAIN { result = 0, newCaptainUid = my });
                    return true;
            }
            return false;
        }
    }
}
