// Stand-in for the game server's announcements: the lines it pushes to every player in the zone, one at a time
// (PKS_ZC_ANNOUNCEMENT) or as a list (PKS_ZC_BROADCAST_LIST). type is the Announce row, list the line's values.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public static class NoticeArea
    {
        static readonly Dictionary<int, Action<object>> Online = new Dictionary<int, Action<object>>();

        /// <summary>The zone registers each character that enters the world with its connection.</summary>
        public static void Join(int uid, Action<object> send) { lock (Online) Online[uid] = send; }

        public static PKS_ZC_ANNOUNCEMENT Line(int type, params string[] list)
        {
            var m = new PKS_ZC_ANNOUNCEMENT { type = type };
            m.list.AddRange(list);
            return m;
        }

        public static void Announce(int type, params string[] list) => Push(Line(type, list));

        public static void Broadcast(params PKS_ZC_ANNOUNCEMENT[] lines)
        {
            var m = new PKS_ZC_BROADCAST_LIST();
            m.List.AddRange(lines);
            Push(m);
        }

        // A player whose connection has closed is taken off the list.
        static void Push(object msg)
        {
            lock (Online)
                foreach (var p in new List<KeyValuePair<int, Action<object>>>(Online))
                {
                    try { p.Value(msg); }
                    catch (Exception) { Online.Remove(p.Key); }
                }
        }
    }
}
