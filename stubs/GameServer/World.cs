// Stand-in for the game server's memory: accounts, characters and the tokens that carry a character into the zone.
using System.Collections.Generic;
using Message.Server.Barrack.Protocol.Client;

namespace GameServer
{
    public class Account
    {
        public int Uid;
        public string Id, Password;
        public int Token;
        public List<PKS_BC_CHARACTER_INFO> Characters = new List<PKS_BC_CHARACTER_INFO>();
        public List<int> RecentServers = new List<int>();
    }

    public class World
    {
        // A player's max HP: no table holds it, so every part of the stand-in gives this one.
        public const int MaxHp = 100;
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<int, Account> Tokens = new Dictionary<int, Account>();
        public readonly Dictionary<int, PKS_CB_CREATE_CHARACTER> Looks = new Dictionary<int, PKS_CB_CREATE_CHARACTER>();
        public readonly Dictionary<int, System.DateTime> LeftAt = new Dictionary<int, System.DateTime>();   // when each character last left the world
        public readonly Dictionary<int, Zone> Zones = new Dictionary<int, Zone>();   // the zone that answers for each character, with its areas, kept for its next sign-in
        public readonly Dictionary<int, int> Guides = new Dictionary<int, int>();   // each character's last saved guide step
        // How many characters the zone takes (GAME_ZONE_CAPACITY; no limit by default); those past it wait in the queue.
        public int ZoneCapacity = int.TryParse(System.Environment.GetEnvironmentVariable("GAME_ZONE_CAPACITY"), out int n) ? n : int.MaxValue;
        // The level that a new character starts at, with that level's first exp (GAME_START_LEVEL; 1 by default).
        public int StartLevel = int.TryParse(System.Environment.GetEnvironmentVariable("GAME_START_LEVEL"), out int l) ? l : 1;
        public readonly List<Barrack> Queue = new List<Barrack>();
        public int NextUid = 1000, NextToken = 5000;
        public string Host = "127.0.0.1";
        public int ZonePort = 8002, StartZone = 2;
        public float StartX = 0.492f, StartY = 3.169f;

        public Account FindByCharacter(int uid, out PKS_BC_CHARACTER_INFO info)
        {
            foreach (var a in Accounts.Values)
                foreach (var c in a.Characters)
                    if (c.uid == uid) { info = c; return a; }
            info = null;
            return null;
        }

        public bool NameTaken(string name)
        {
            foreach (var a in Accounts.Values)
                foreach (var c in a.Characters)
                    if (c.charName == name) return true;
            return false;
        }
    }
}
