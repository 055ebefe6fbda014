// Stand-in for the game's barrack (lobby) server: version check, login, server list, character create/delete/select,
// and the login queue while the zone is full.
using System.Net.Sockets;
using Message.Server.Barrack.Protocol.Client;

namespace GameServer
{
    public class Barrack : Session
    {
        Account account;
        bool announced;

        public Barrack(TcpClient c, World w) : base(c, w, "barrack") { }

        protected override void Handle(uint id, object req)
        {
            switch (req)
            {
                case PKS_CB_CHECK_VERSION _:
                    Send(new PKS_BC_CHECK_VERSION { Result = PKS_BC_CHECK_VERSION.RESULT.SUCCESS, Message = "", Http = "" });
                    if (!announced) { announced = true; Send(new PKS_BC_ANNOUNCEMENT()); }
                    break;
                case PKS_CB_USER_LOGIN m: Login(m); break;
                case PKS_CB_LAST_MAIN_IDS _:
                    var ids = new PKS_BC_LAST_MAIN_IDS();
                    if (account != null) ids.lastMainIds.AddRange(account.RecentServers);
                    Send(ids);
                    break;
                case PKS_CB_SERVER_LIST _:
                    var list = new PKS_BC_SERVER_LIST { recommendMainId = 1 };
                    list.list.Add(new PKS_BC_SERVER_LIST.ServerInfo { mainid = 1, state = 0 });
                    Send(list);
                    break;
                case PKS_CB_CREATE_CHARACTER m: Create(m); break;
                case PKS_CB_DELETE_CHARACTER m:
                    var del = new PKS_BC_DELETE_CHARACTER { deleted_char_uid = m.char_uid };
                    var c = account?.Characters.Find(x => x.uid == m.char_uid);
                    if (c == null) del.result = PKS_BC_DELETE_CHARACTER.Result.FAILED_NOTFOUND_UID;
                    else account.Characters.Remove(c);
                    Send(del);
                    break;
                case PKS_CB_TO_ZONE m:
                    var to = new PKS_BC_TO_ZONE { ip = World.Host, port = World.ZonePort };
                    if (account == null || account.Characters.Find(x => x.uid == m.character_uid) == null)
                        to.result = PKS_BC_TO_ZONE.RESULT.SERVER_CLOSE;
                    else if (InWorld() >= World.ZoneCapacity)
                    {
                        // The zone is full: the character waits in the queue and is told its place.
                        if (!World.Queue.Contains(this)) World.Queue.Add(this);
                        to.result = PKS_BC_TO_ZONE.RESULT.FULL;
                        to.currentlinenum = World.Queue.IndexOf(this) + 1;
                    }
                    else
                    {
                        to.tempmima = World.NextToken++;
                        World.Tokens[to.tempmima] = account;
                        if (!account.RecentServers.Contains(1)) account.RecentServers.Add(1);
                    }
                    Send(to);
                    break;
                default: Log("   (no answer)"); break;
            }
        }

        int InWorld()
        {
            int n = 0;
            foreach (int uid in World.Zones.Keys) if (!World.LeftAt.ContainsKey(uid)) n++;
            return n;
        }

        // One who waited gave up (its connection closed): those behind it are told their new place.
        protected override void Closed()
        {
            if (!World.Queue.Remove(this)) return;
            for (int i = 0; i < World.Queue.Count; i++)
                try { World.Queue[i].Send(new PKS_BC_WAIT_QUEUE { num = i + 1 }); } catch (System.Exception) { }
        }

        void Login(PKS_CB_USER_LOGIN m)
        {
            var r = new PKS_BC_USER_LOGIN { account_id = m.account_id ?? "" };
            if (string.IsNullOrEmpty(m.account_id)) r.result = PKS_BC_USER_LOGIN.RESULT.FAILED_NOTFOUND_ID;
            else
            {
                if (!World.Accounts.TryGetValue(m.account_id, out Account a))
                    World.Accounts[m.account_id] = a = new Account { Uid = World.NextUid++, Id = m.account_id, Password = m.password };
                bool byToken = m.token != 0 && World.Tokens.TryGetValue(m.token, out Account t) && t == a;
                if (!byToken && !string.IsNullOrEmpty(a.Password) && !string.IsNullOrEmpty(m.password) && a.Password != m.password)
                    r.result = PKS_BC_USER_LOGIN.RESULT.FAILED_NOTFOUND_ID;
                else
                {
                    account = a;
                    r.account_uid = a.Uid;
                    r.character_list.AddRange(a.Characters);
                }
            }
            Send(r);
        }

        void Create(PKS_CB_CREATE_CHARACTER m)
        {
            var r = new PKS_BC_CREATE_CHARACTER();
            if (account == null) r.result = PKS_BC_CREATE_CHARACTER.Result.FAILED_UNKNOWN;
            else if (string.IsNullOrEmpty(m.charName) || World.NameTaken(m.charName)) r.result = PKS_BC_CREATE_CHARACTER.Result.FAILED_EXIST_ID;
            else
            {
                r.character = new PKS_BC_CHARACTER_INFO { uid = World.NextUid++, charName = m.charName, jobID = m.jobID ?? "", level = World.StartLevel, exp = 100 * (World.StartLevel - 1) * (World.StartLevel - 1) };
                account.Characters.Add(r.character);
                World.Looks[r.character.uid] = m;
            }
            if (r.character == null) r.character = new PKS_BC_CHARACTER_INFO { charName = "", jobID = "" };
            Send(r);
        }
    }
}
