// Stand-in for the Yunva IM cloud service: a small TCP service on 127.0.0.1 (port from the
// environment variable YUNVA_IM_PORT, default 8010) that signs users in, keeps channels (wildcards)
// and delivers channel and person-to-person text and voice messages between connected clients.
// One JSON line a packet: {"c":command id,"f":{field key:[values]}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

namespace YunvaIM
{
    public class ImService
    {
        class Packet { public uint c { get; set; } public Dictionary<int, List<string>> f { get; set; } }

        class Client
        {
            public StreamWriter writer;
            public uint userId;
            public string nickName = "", iconUrl = "";
            public HashSet<string> wildcards = new HashSet<string>();
        }

        static ImService running;
        readonly TcpListener listener;
        readonly List<Client> clients = new List<Client>();
        readonly Dictionary<string, List<Dictionary<int, List<string>>>> channelHistory = new Dictionary<string, List<Dictionary<int, List<string>>>>();
        readonly Dictionary<uint, List<string>> p2pHistory = new Dictionary<uint, List<string>>();
        uint nextUser = 100000, nextCloudId;

        public static int Port
        {
            get { int p; return int.TryParse(Environment.GetEnvironmentVariable("YUNVA_IM_PORT"), out p) ? p : 8010; }
        }

        ImService(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread t = new Thread(AcceptLoop) { IsBackground = true };
            t.Start();
        }

        /// <summary>Starts the service in this process (once); a test or the first client calls it.</summary>
        public static void Start(int port)
        {
            if (running == null) running = new ImService(port);
        }

        public static void Stop()
        {
            if (running != null) { running.listener.Stop(); running = null; }
        }

        public static string Encode(uint cmd, Dictionary<int, List<string>> fields)
        {
            return JsonSerializer.Serialize(new Packet { c = cmd, f = fields });
        }

        public static Dictionary<int, List<string>> Decode(string line, out uint cmd)
        {
            Packet p = JsonSerializer.Deserialize<Packet>(line);
            cmd = p.c;
            return p.f ?? new Dictionary<int, List<string>>();
        }

        public static Dictionary<int, List<string>> F(params object[] kv)
        {
            Dictionary<int, List<string>> f = new Dictionary<int, List<string>>();
            for (int i = 0; i + 1 < kv.Length; i += 2)
            {
                List<string> l = new List<string>();
                if (kv[i + 1] is IEnumerable<string>) l.AddRange((IEnumerable<string>)kv[i + 1]);
                else l.Add(Convert.ToString(kv[i + 1]));
                f[(int)kv[i]] = l;
            }
            return f;
        }

        static string S(Dictionary<int, List<string>> f, int key, int index = 0)
        {
            List<string> l;
            return f.TryGetValue(key, out l) && index < l.Count ? l[index] : "";
        }

        static uint U(Dictionary<int, List<string>> f, int key) { uint v; uint.TryParse(S(f, key), out v); return v; }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient tc = listener.AcceptTcpClient();
                    Thread t = new Thread(() => Serve(tc)) { IsBackground = true };
                    t.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient tc)
        {
            NetworkStream ns = tc.GetStream();
            Client c = new Client { writer = new StreamWriter(ns) { AutoFlush = true } };
            lock (clients) clients.Add(c);
            try
            {
                StreamReader r = new StreamReader(ns);
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    uint cmd;
                    Dictionary<int, List<string>> f = Decode(line, out cmd);
                    lock (clients) Handle(c, (ProtocolEnum)cmd, f);
                }
            }
            catch (IOException) { }
            finally { lock (clients) clients.Remove(c); }
        }

        static void Send(Client c, ProtocolEnum cmd, Dictionary<int, List<string>> f)
        {
            try { c.writer.WriteLine(Encode((uint)cmd, f)); } catch (IOException) { }
        }

        void SignIn(Client c, uint userId, string nick, string icon)
        {
            c.userId = userId != 0 ? userId : ++nextUser;
            c.nickName = nick ?? "";
            c.iconUrl = icon ?? "";
        }

        void Handle(Client c, ProtocolEnum cmd, Dictionary<int, List<string>> f)
        {
            switch (cmd)
            {
                case ProtocolEnum.IM_LOGIN_REQ:
                    SignIn(c, U(f, 1), "", "");
                    if (S(f, 4) != "") c.wildcards.Add(S(f, 4));
                    Send(c, ProtocolEnum.IM_LOGIN_RESP, F(1, 0, 2, "", 3, c.nickName, 4, c.userId, 5, c.iconUrl));
                    break;
                case ProtocolEnum.IM_THIRD_LOGIN_REQ:
                    {
                        string tt = S(f, 1), nick = "", icon = "", uid = "";
                        try
                        {
                            using (JsonDocument d = JsonDocument.Parse(tt))
                            {
                                JsonElement e;
                                if (d.RootElement.TryGetProperty("nickname", out e)) nick = e.ToString();
                                if (d.RootElement.TryGetProperty("iconUrl", out e)) icon = e.ToString();
                                if (d.RootElement.TryGetProperty("uid", out e)) uid = e.ToString();
                            }
                        }
                        catch (JsonException) { }
                        uint id; uint.TryParse(uid, out id);
                        SignIn(c, id, nick, icon);
                        List<string> w;
                        if (f.TryGetValue(3, out w)) foreach (string s in w) c.wildcards.Add(s);
                        Send(c, ProtocolEnum.IM_THIRD_LOGIN_RESP, F(1, 0, 2, "", 3, c.userId, 4, c.nickName, 5, c.iconUrl, 6, uid, 7, c.nickName));
                        Send(c, ProtocolEnum.IM_CHANNEL_LOGIN_RESP, F(1, 0, 2, "", 3, c.wildcards));
                        break;
                    }
                case ProtocolEnum.IM_LOGOUT_REQ:
                    c.wildcards.Clear();
                    c.userId = 0;
                    break;
                case ProtocolEnum.IM_CHANNEL_MODIFY_REQ:
                    if (c.userId == 0) { Send(c, ProtocolEnum.IM_CHANNEL_MODIFY_RESP, F(1, 1, 2, "not logged in")); break; }
                    if (S(f, 1) == "1") c.wildcards.Remove(S(f, 2)); else c.wildcards.Add(S(f, 2));
                    Send(c, ProtocolEnum.IM_CHANNEL_MODIFY_RESP, F(1, 0, 2, "", 3, S(f, 1), 4, S(f, 2), 5, S(f, 3)));
                    break;
                case ProtocolEnum.IM_CHANNEL_TEXTMSG_REQ:
                case ProtocolEnum.IM_CHANNEL_VOICEMSG_REQ:
                    {
                        bool voice = cmd == ProtocolEnum.IM_CHANNEL_VOICEMSG_REQ;
                        string wildcard = S(f, 3);
                        if (c.userId == 0 || !c.wildcards.Contains(wildcard))
                        {
                            Send(c, ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP, F(1, 1, 2, "not in channel", 3, S(f, 5)));
                            break;
                        }
                        Dictionary<int, List<string>> n = F(1, c.userId, 2, S(f, 1), 3, c.nickName, 4, S(f, 4), 5, S(f, 5),
                            6, 0, 7, wildcard, 8, voice ? 1 : 2, 9, voice ? S(f, 2) : "0", 10, voice ? S(f, 6) : "", 11, 0);
                        List<Dictionary<int, List<string>>> h;
                        if (!channelHistory.TryGetValue(wildcard, out h)) channelHistory[wildcard] = h = new List<Dictionary<int, List<string>>>();
                        n[11] = new List<string> { (h.Count + 1).ToString() };
                        h.Add(n);
                        Send(c, ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP, F(1, 0, 2, "", 3, S(f, 5), 4, wildcard));
                        foreach (Client o in clients) if (o.wildcards.Contains(wildcard)) Send(o, ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, n);
                        break;
                    }
                case ProtocolEnum.IM_CHANNEL_HISTORY_MSG_REQ:
                    {
                        List<Dictionary<int, List<string>>> h;
                        channelHistory.TryGetValue(S(f, 3), out h);
                        h = h ?? new List<Dictionary<int, List<string>>>();
                        int count; int.TryParse(S(f, 2), out count);
                        List<string> items = new List<string>();
                        for (int i = Math.Max(0, h.Count - count); i < h.Count; i++) items.Add(JsonSerializer.Serialize(h[i]));
                        Send(c, ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP, F(1, 0, 2, "", 3, items));
                        break;
                    }
                case ProtocolEnum.IM_CHAT_FRIEND_TEXT_REQ:
                case ProtocolEnum.IM_CHAT_FRIEND_AUDIO_REQ:
                    {
                        bool voice = cmd == ProtocolEnum.IM_CHAT_FRIEND_AUDIO_REQ;
                        uint to = U(f, 1);
                        if (c.userId == 0) { Send(c, ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP, F(1, 1, 2, "not logged in", 3, to, 4, S(f, 6))); break; }
                        string msg = JsonSerializer.Serialize(F(1, c.userId, 2, c.nickName, 3, "", 4, c.iconUrl,
                            5, (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds, 6, voice ? 1 : 2, 7, S(f, 2), 8, "",
                            9, voice ? S(f, 3) : "0", 10, voice ? S(f, 4) : "", 11, S(f, 5), 12, ++nextCloudId, 13, "P2P"));
                        foreach (uint k in new[] { to, c.userId })
                        {
                            List<string> l;
                            if (!p2pHistory.TryGetValue(k, out l)) p2pHistory[k] = l = new List<string>();
                            l.Add(msg);
                        }
                        Send(c, ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP, F(1, 0, 2, "", 3, to, 4, S(f, 6)));
                        foreach (Client o in clients) if (o.userId == to) Send(o, ProtocolEnum.IM_CHATFRIEND_MESSAGE_NOTIFY, F(1, msg));
                        break;
                    }
                case ProtocolEnum.IM_CLOUDMSG_LIMIT_REQ:
                    {
                        uint other = U(f, 2);
                        int limit; int.TryParse(S(f, 4), out limit);
                        List<string> l, found = new List<string>();
                        if (p2pHistory.TryGetValue(c.userId, out l))
                            foreach (string m in l)
                            {
                                uint from; uint.TryParse(S(JsonSerializer.Deserialize<Dictionary<int, List<string>>>(m), 1), out from);
                                if (from == other || other == 0) found.Add(m);
                            }
                        if (limit > 0 && found.Count > limit) found = found.GetRange(found.Count - limit, limit);
                        Send(c, ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP, F(1, 0, 2, "", 3, S(f, 1), 4, other, 5, S(f, 3), 6, limit, 7, found.Count));
                        foreach (string m in found) Send(c, ProtocolEnum.IM_CLOUDMSG_MSGLIMIT_NOTIFY, F(1, S(f, 1), 2, other, 3, m));
                        break;
                    }
            }
        }
    }
}
