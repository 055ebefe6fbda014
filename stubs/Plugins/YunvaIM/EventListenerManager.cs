// Stand-in for the Yunva IM SDK's event plumbing: EventListenerManager, InvokeEventClass, YunvaLogPrint.
using System;
using System.Collections.Generic;

namespace YunvaIM
{
    public class InvokeEventClass
    {
        public ProtocolEnum eventType;
        public object dataObj;
        public InvokeEventClass(ProtocolEnum eventType, object dataObj) { this.eventType = eventType; this.dataObj = dataObj; }
    }

    public static class EventListenerManager
    {
        static readonly Dictionary<ProtocolEnum, List<Action<object>>> listeners = new Dictionary<ProtocolEnum, List<Action<object>>>();

        public static void AddListener(ProtocolEnum type, Action<object> listener)
        {
            List<Action<object>> list;
            if (!listeners.TryGetValue(type, out list)) listeners[type] = list = new List<Action<object>>();
            if (!list.Contains(listener)) list.Add(listener);
        }

        public static void RemoveListener(ProtocolEnum type, Action<object> listener)
        {
            List<Action<object>> list;
            if (listeners.TryGetValue(type, out list)) list.Remove(listener);
        }

        public static void Invoke(ProtocolEnum type, object data)
        {
            List<Action<object>> list;
            if (!listeners.TryGetValue(type, out list)) return;
            foreach (Action<object> a in list.ToArray()) a(data);
        }
    }

    public static class YunvaLogPrint
    {
        public static bool enabled;
        public static void YvDebugLog(string tag, string msg) { if (enabled) Console.WriteLine("[YunvaIM] " + tag + ": " + msg); }
    }
}
