// Stand-in for the Unity engine: the named widgets of a blank placeholder, as its script maps them (UI.GetUIElement<T>), read from the script's IL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace UnityEngine.Internal
{
    public static partial class Host
    {
        static readonly Dictionary<Type, (Type[] widgets, Type[] named, string[] keys)> widgetMaps = new Dictionary<Type, (Type[], Type[], string[])>();
        static readonly Regex fullName = new Regex("^[A-Za-z]{2,12}_[A-Za-z0-9_]{1,40}$");
        static readonly Dictionary<int, OpCode> opCodes = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => (int)(ushort)o.Value);
        static readonly Regex keyLike = new Regex("^[A-Za-z0-9]{1,40}[+-]?$");

        // A blank gets a child "<Widget>_<key>" carrying that widget for each key its script names, for each widget type it
        // maps (GetUIElement<T>), and a child for each full name "<Widget>_<name>" that its script names, for each widget
        // type it looks for among its children by name (GetComponentsInChildren<T>).
        static void AddBlankWidgets(Component c, GameObject g = null)
        {
            g ??= c.go;
            var (widgets, named, keys) = WidgetMap(c.GetType());
            foreach (var w in widgets.Concat(named))
            {
                var prefix = (w.Name.StartsWith("UI") ? w.Name.Substring(2) : w.Name) + "_";
                foreach (var k in keys)
                {
                    var name = k.StartsWith("#") ? k.Substring(1) : prefix + k;
                    bool wanted = k.StartsWith("#") ? named.Contains(w) && name.StartsWith(prefix) : widgets.Contains(w);
                    if (wanted && !g.tr.kids.Any(x => x.go.name == name)) BlankChild(g, name, 3).AddComponent(w);
                }
            }
        }

        // A blank child that a script finds by name under its own object may be the root it maps its widgets from.
        internal static void LendBlankWidgets(GameObject from, GameObject to)
        {
            foreach (var c in from.comps.OfType<MonoBehaviour>().ToArray()) AddBlankWidgets(c, to);
        }

        static (Type[], Type[], string[]) WidgetMap(Type type)
        {
            if (widgetMaps.TryGetValue(type, out var r)) return r;
            var widgets = new HashSet<Type>();
            var named = new HashSet<Type>();
            var keys = new HashSet<string>();
            if (!engineAssemblies.Contains(type.Assembly.GetName().Name))
                for (var t = type; t != null && t.Assembly == type.Assembly; t = t.BaseType)
                    foreach (var n in ScriptTypes(t.IsGenericType ? t.GetGenericTypeDefinition() : t))
                        foreach (var m in n.GetMethods(All).Cast<MethodBase>().Concat(n.GetConstructors(All))) ScanIL(m, widgets, keys, named);
            r = widgets.Count + named.Count == 0 ? (Type.EmptyTypes, Type.EmptyTypes, new string[0]) : (widgets.ToArray(), named.ToArray(), keys.ToArray());
            return widgetMaps[type] = r;
        }

        public static bool IsBlank(GameObject go) => go != null && go.blank;

        // The prefab's button wiring, which a blank lacks: a click on a blank "Button_X" calls the public
        // parameterless OnX, OnButton_X or OnClickX of the nearest script above it that its code never calls itself.
        public static bool ClickPrefabWiring(GameObject go)
        {
            if (go == null || !go.blank || !go.name.StartsWith("Button_")) return false;
            string x = go.name.Substring(7);
            for (var t = go.tr.parent; t != null; t = t.parent)
                foreach (var c in t.go.GetComponents<MonoBehaviour>())
                    foreach (var name in new[] { "On" + x, "OnButton_" + x, "OnClick" + x })
                    {
                        var mi = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                        if (mi == null || CalledInCode(c.GetType(), mi)) continue;
                        try { mi.Invoke(c, null); }
                        catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
                        return true;
                    }
            return false;
        }

        static readonly Dictionary<Type, HashSet<MemberInfo>> calledMethods = new Dictionary<Type, HashSet<MemberInfo>>();
        static bool CalledInCode(Type type, MemberInfo mi)
        {
            if (!calledMethods.TryGetValue(type, out var refs))
            {
                refs = new HashSet<MemberInfo>();
                for (var t = type; t != null && t.Assembly == type.Assembly; t = t.BaseType)
                    foreach (var n in ScriptTypes(t.IsGenericType ? t.GetGenericTypeDefinition() : t))
                        foreach (var m in n.GetMethods(All).Cast<MethodBase>().Concat(n.GetConstructors(All))) ScanIL(m, new HashSet<Type>(), new HashSet<string>(), new HashSet<Type>(), refs);
                calledMethods[type] = refs;
            }
            return refs.Any(r => r.Name == mi.Name && r.MemberType == mi.MemberType && r.DeclaringType.IsAssignableFrom(mi.DeclaringType));
        }

        static IEnumerable<Type> ScriptTypes(Type t)
        {
            yield return t;
            foreach (var n in t.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                if (n.IsDefined(typeof(CompilerGeneratedAttribute), false))
                    foreach (var x in ScriptTypes(n)) yield return x;
        }

        // String literals (ldstr) and the widget types of GetUIElement<T> calls in a method's IL.
        static void ScanIL(MethodBase m, HashSet<Type> widgets, HashSet<string> keys, HashSet<Type> named, HashSet<MemberInfo> refs = null)
        {
            byte[] il;
            try { il = m.GetMethodBody()?.GetILAsByteArray(); } catch (Exception) { return; }
            if (il == null) return;
            var ta = m.DeclaringType.IsGenericType ? m.DeclaringType.GetGenericArguments() : null;
            var ma = m.IsGenericMethod ? m.GetGenericArguments() : null;
            OpCode op = OpCodes.Nop, prev;
            var parts = new List<string>();
            List<string> concat = null;
            for (int i = 0; i < il.Length;)
            {
                prev = op;
                if (!opCodes.TryGetValue(il[i] == 0xFE && i + 1 < il.Length ? 0xFE00 | il[i + 1] : il[i], out op)) return;
                i += op.Size;
                int size = op.OperandType switch
                {
                    OperandType.InlineNone => 0,
                    OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                    OperandType.InlineVar => 2,
                    OperandType.InlineI8 or OperandType.InlineR => 8,
                    OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, i),
                    _ => 4
                };
                if (op == OpCodes.Ldstr)
                {
                    var s = m.Module.ResolveString(BitConverter.ToInt32(il, i));
                    if (keyLike.IsMatch(s)) { keys.Add(s); parts.Add(s); }
                    else if (fullName.IsMatch(s)) keys.Add("#" + s);
                }
                else if (op == OpCodes.Stfld && prev != OpCodes.Ldnull && refs != null)
                {
                    try { refs.Add(m.Module.ResolveField(BitConverter.ToInt32(il, i), ta, ma)); } catch (Exception) { }
                }
                else if (op == OpCodes.Call || op == OpCodes.Callvirt || op == OpCodes.Ldftn || op == OpCodes.Ldvirtftn)
                {
                    try
                    {
                        var called = m.Module.ResolveMethod(BitConverter.ToInt32(il, i), ta, ma);
                        refs?.Add(called);
                        // A key built at run time, map["Energy" + i + "Fg"] (or handed first to a method of the script's own that maps it): its forms for i from 0 to 9.
                        if (concat != null && concat.Count is 1 or 2 && (called.Name == "get_Item" && called.DeclaringType.IsGenericType
                            && called.DeclaringType.GetGenericTypeDefinition() == typeof(Dictionary<,>) && called.DeclaringType.GetGenericArguments()[0] == typeof(string)
                            || called.DeclaringType == m.DeclaringType && called.GetParameters().FirstOrDefault()?.ParameterType == typeof(string)))
                            for (int n = 0; n < 10; n++) keys.Add(concat[0] + n + (concat.Count == 2 ? concat[1] : ""));
                        concat = called.Name == "Concat" && called.DeclaringType == typeof(string) ? parts : null;
                        if (called.Name != "ToString") parts = new List<string>();
                        if (called is MethodInfo mi && (mi.Name == "GetUIElement" || mi.Name == "GetComponentsInChildren") && mi.IsGenericMethod
                            && mi.GetGenericArguments()[0] is Type w && !w.IsGenericParameter && typeof(Component).IsAssignableFrom(w))
                        {
                            if (mi.Name == "GetUIElement") widgets.Add(w);
                            else if (w.Name.StartsWith("UI")) named.Add(w);
                        }
                    }
                    catch (Exception) { }
                }
                i += size;
            }
        }
    }
}
