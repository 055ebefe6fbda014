// Stand-in for the game's servers: the frame format and the id <-> message class tables of the Protocol assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;

namespace GameServer
{
    public static class Wire
    {
        public static readonly Dictionary<uint, List<Type>> Types = new Dictionary<uint, List<Type>>();
        public static readonly Dictionary<string, Type> ByName = new Dictionary<string, Type>();

        static Wire()
        {
            Message.Server.Barrack.Protocol.Client.Api.GenerateId();
            Message.Server.Game.Protocol.CZ.Api.GenerateId();
            Message.Server.Game.Protocol.ZC.Api.GenerateId();
            foreach (Type t in typeof(Message.Server.Game.Protocol.ZC.Api).Assembly.GetTypes())
            {
                if (!t.IsClass || t.IsGenericTypeDefinition || !typeof(ProtoBuf.IExtensible).IsAssignableFrom(t)) continue;
                uint id = IdOf(t);
                if (id == 0) continue;
                if (!Types.TryGetValue(id, out var list)) Types[id] = list = new List<Type>();
                list.Add(t);
                ByName[t.Name] = t;
            }
        }

        public static uint IdOf(Type t) =>
            (uint)typeof(Engine.Foundation.Id<>).MakeGenericType(t).GetField("Value").GetValue(null);

        // The request type of an id: a client-sent class (CB/CZ/CC) before any other of that id.
        public static Type RequestType(uint id)
        {
            if (!Types.TryGetValue(id, out var list)) return null;
            return list.FirstOrDefault(t => t.Name.StartsWith("PKS_CB_") || t.Name.StartsWith("PKS_CZ_") || t.Name.StartsWith("PKS_CC_")) ?? list[0];
        }

        public static object Read(Type t, byte[] body) =>
            ProtoBuf.Serializer.NonGeneric.Deserialize(t, new MemoryStream(body));

        public static byte[] Frame(object msg)
        {
            var ms = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            byte[] body = ms.ToArray();
            byte[] frame = new byte[6 + body.Length];
            BitConverter.GetBytes((ushort)body.Length).CopyTo(frame, 0);
            BitConverter.GetBytes(IdOf(msg.GetType())).CopyTo(frame, 2);
            body.CopyTo(frame, 6);
            return frame;
        }

        // Reads one frame; false when the peer closed.
        public static bool ReadFrame(NetworkStream s, out uint id, out byte[] body)
        {
            id = 0; body = null;
            byte[] head = new byte[6];
            if (!Fill(s, head)) return false;
            id = BitConverter.ToUInt32(head, 2);
            body = new byte[BitConverter.ToUInt16(head, 0)];
            return Fill(s, body);
        }

        static bool Fill(NetworkStream s, byte[] buf)
        {
            int n = 0;
            while (n < buf.Length)
            {
                int r = s.Read(buf, n, buf.Length - n);
                if (r <= 0) return false;
                n += r;
            }
            return true;
        }

        // Strings "" and nested messages present where a built reply left them null, as New makes them.
        public static object Fill(object o, int depth = 0)
        {
            foreach (var p in o.GetType().GetProperties())
            {
                if (p.GetIndexParameters().Length > 0 || depth > 4) continue;
                object v = p.GetValue(o);
                if (v == null && p.CanWrite && p.PropertyType == typeof(string)) p.SetValue(o, "");
                else if (v == null && p.CanWrite && typeof(ProtoBuf.IExtensible).IsAssignableFrom(p.PropertyType)) p.SetValue(o, Wire.New(p.PropertyType, depth + 1));
                else if (v is ProtoBuf.IExtensible) Fill(v, depth + 1);
                else if (v is System.Collections.IList list)
                    foreach (object e in list) if (e is ProtoBuf.IExtensible) Fill(e, depth + 1);
            }
            return o;
        }

        // A reply as the client reads it: strings "", nested messages present, lists empty.
        public static object New(Type t, int depth = 0)
        {
            object o = Activator.CreateInstance(t);
            foreach (PropertyInfo p in t.GetProperties())
            {
                if (!p.CanWrite || !p.CanRead || p.GetIndexParameters().Length > 0) continue;
                if (p.PropertyType == typeof(string)) p.SetValue(o, "");
                else if (depth < 4 && p.PropertyType.IsClass && typeof(ProtoBuf.IExtensible).IsAssignableFrom(p.PropertyType) && !p.PropertyType.IsAbstract)
                    p.SetValue(o, New(p.PropertyType, depth + 1));
            }
            return o;
        }

        // Copies the fields of the same name and type from one message to another.
        public static void CopySameNames(object from, object to)
        {
            foreach (PropertyInfo p in from.GetType().GetProperties())
            {
                PropertyInfo q = to.GetType().GetProperty(p.Name);
                if (q == null || !q.CanWrite || q.PropertyType != p.PropertyType || p.GetIndexParameters().Length > 0) continue;
                object v = p.GetValue(from);
                if (v != null) q.SetValue(to, v);
            }
        }

        public static void Set(object o, string name, object v)
        {
            PropertyInfo p = o.GetType().GetProperty(name);
            if (p != null && p.CanWrite) p.SetValue(o, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, v) : Convert.ChangeType(v, p.PropertyType));
        }

        public static string Show(object msg)
        {
            var parts = new List<string>();
            foreach (PropertyInfo p in msg.GetType().GetProperties())
            {
                if (p.GetIndexParameters().Length > 0) continue;
                object v = p.GetValue(msg);
                if (v is string || (v != null && v.GetType().IsPrimitive) || v is Enum) parts.Add(p.Name + "=" + v);
            }
            return msg.GetType().Name + " {" + string.Join(", ", parts) + "}";
        }
    }
}
