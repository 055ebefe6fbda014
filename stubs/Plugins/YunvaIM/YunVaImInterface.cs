// Stand-in for the Yunva IM SDK's native bridge (YunVaImInterface over the native library): field
// parsers, YV_SendCmd to the IM service stand-in (ImService) on 127.0.0.1, and the event queue that
// the main thread drains each frame (Dispatch).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text.Json;

namespace YunvaIM
{
    public class YunVaImInterface : ChatSingleton<YunVaImInterface>
    {
        public static Queue<InvokeEventClass> eventQueue = new Queue<InvokeEventClass>();
        /// <summary>Builds the typed reply for (command id, parser): the SDK's C# side sets it (YunvaMsgBase.GetMsg).</summary>
        public static Action<uint, object> responseHandler;

        static readonly Dictionary<uint, Dictionary<int, List<string>>> parsers = new Dictionary<uint, Dictionary<int, List<string>>>();
        static uint nextParser;
        static readonly ConcurrentQueue<string> incoming = new ConcurrentQueue<string>();
        static TcpClient client;
        static StreamWriter writer;

        public static uint NewParser(Dictionary<int, List<string>> fields = null)
        {
            lock (parsers) { parsers[++nextParser] = fields ?? new Dictionary<int, List<string>>(); return nextParser; }
        }

        static Dictionary<int, List<string>> Fields(uint parser)
        {
            lock (parsers) { Dictionary<int, List<string>> f; return parsers.TryGetValue(parser, out f) ? f : new Dictionary<int, List<string>>(); }
        }

        static string Get(uint parser, int key, int index)
        {
            List<string> l;
            return Fields(parser).TryGetValue(key, out l) && index < l.Count ? l[index] : null;
        }

        static void Set(uint parser, int key, string v)
        {
            Dictionary<int, List<string>> f = Fields(parser);
            List<string> l;
            if (!f.TryGetValue(key, out l)) f[key] = l = new List<string>();
            l.Add(v);
        }

        public uint YVpacket_get_parser() { return NewParser(); }
        public void YVparser_set_integer(uint parser, int key, int value) { Set(parser, key, value.ToString()); }
        public void YVparser_set_uint32(uint parser, int key, uint value) { Set(parser, key, value.ToString()); }
        public void YVparser_set_string(uint parser, int key, string value) { Set(parser, key, value ?? ""); }
        public void YVparser_set_object(uint parser, int key, uint obj) { Set(parser, key, JsonSerializer.Serialize(Fields(obj))); }

        public static int parser_get_integer(uint parser, int key, int index) { int v; int.TryParse(Get(parser, key, index), out v); return v; }
        public static uint parser_get_uint32(uint parser, int key, int index) { uint v; uint.TryParse(Get(parser, key, index), out v); return v; }
        public static string parser_get_string(uint parser, int key, int index) { return Get(parser, key, index); }
        public static bool parser_is_empty(uint parser, int key, int index) { return Get(parser, key, index) == null; }
        public static uint parser_get_object(uint parser, int key, int index)
        {
            string s = Get(parser, key, index);
            return NewParser(s == null ? null : JsonSerializer.Deserialize<Dictionary<int, List<string>>>(s));
        }
        public static string IntPtrToString(string value, bool free) { return value ?? string.Empty; }

        /// <summary>Sends a command to the IM service; its replies come back through Dispatch.</summary>
        public int YV_SendCmd(CmdChannel type, int cmdid, uint parser)
        {
            string line = ImService.Encode((uint)cmdid, Fields(parser));
            lock (parsers) parsers.Remove(parser);
            try
            {
                Connect();
                lock (writer) writer.WriteLine(line);
                return 0;
            }
            catch (Exception e)
            {
                YunvaLogPrint.YvDebugLog("YV_SendCmd", e.Message);
                return -1;
            }
        }

        /// <summary>Queues a reply made on this side (recording, playback) as if the native library sent it.</summary>
        public static void LocalReply(ProtocolEnum cmd, Dictionary<int, List<string>> fields)
        {
            incoming.Enqueue(ImService.Encode((uint)cmd, fields));
            YunvaIMDispatcher.Ensure();
        }

        static void Connect()
        {
            if (client != null && client.Connected) return;
            int port = ImService.Port;
            TcpClient c = new TcpClient();
            try { c.Connect("127.0.0.1", port); }
            catch (SocketException)
            {
                ImService.Start(port);
                c = new TcpClient();
                c.Connect("127.0.0.1", port);
            }
            client = c;
            NetworkStream ns = c.GetStream();
            writer = new StreamWriter(ns) { AutoFlush = true };
            StreamReader reader = new StreamReader(ns);
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                try { string l; while ((l = reader.ReadLine()) != null) incoming.Enqueue(l); } catch (IOException) { }
                incoming.Enqueue(ImService.Encode((uint)ProtocolEnum.IM_NET_STATE_NOTIFY, ImService.F(1, 0)));
            });
            t.IsBackground = true;
            t.Start();
            LocalReply(ProtocolEnum.IM_NET_STATE_NOTIFY, ImService.F(1, 1));
        }

        /// <summary>Runs on the main thread: turns the service's replies into typed events and hands them to the listeners.</summary>
        public static void Dispatch()
        {
            string line;
            while (incoming.TryDequeue(out line))
            {
                uint cmd;
                Dictionary<int, List<string>> f = ImService.Decode(line, out cmd);
                uint p = NewParser(f);
                if (responseHandler != null) responseHandler(cmd, p);
                lock (parsers) parsers.Remove(p);
            }
            while (eventQueue.Count > 0)
            {
                InvokeEventClass e = eventQueue.Dequeue();
                EventListenerManager.Invoke(e.eventType, e.dataObj);
            }
        }
    }
}
