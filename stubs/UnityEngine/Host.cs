// Stand-in for the Unity engine: the host side (object registry, messages, frames) that the player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Internal
{
    public static partial class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void Register(GameObject g) => objects.Add(g);

        // ---- messages ----
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, bool oneArg)
        {
            if (methods.TryGetValue((type, name, oneArg), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
                if (m == null && oneArg) m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 1);
                if (m != null) break;
            }
            methods[(type, name, oneArg)] = m;
            return m;
        }

        internal static bool Call(Component target, string name, object arg = null, bool oneArg = false)
        {
            var m = FindMethod(target.GetType(), name, oneArg);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                var r = m.Invoke(target, args);
                // Any message whose method returns IEnumerator is started as a coroutine here,
                // Awake included, whereas Unity never runs Awake as a coroutine.
                if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, null);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (Exception ex) { Debug.LogException(ex); }
            return true;
        }

        internal static void Send(GameObject g, string name, object value, SendMessageOptions options, bool broadcast)
        {
            bool found = false;
            if (!g.activeInHierarchy) return;
            foreach (var o in broadcast ? Subtree(g).Where(x => x.activeInHierarchy) : new[] { g })
                foreach (var c in o.comps.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, value, value != null)) found = true;
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- components and the active state ----
        internal static Component AddComponent(GameObject g, Type type)
        {
            if (type == typeof(Transform)) return g.tr;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = g;
            g.comps.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            // Unity's AddComponent only creates the component; on a blank placeholder this stub
            // also calls FillBlankFields and AddBlankWidgets, and AddBlankWidgets adds a named
            // child carrying a widget for each key that the script's IL maps.
            if (g.blank) { FillBlankFields(c); AddBlankWidgets(c); }
            if (c is MonoBehaviour m2) Refresh(m2);
            return c;
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.go == null) return;
            if (!mb.awoken && mb.go.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
            }
            bool active = mb.go.activeInHierarchy;
            bool live = active && mb.enabledFlag && mb.awoken;
            if (live && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
            else if (!live && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
            if (!active) StopCoroutines(mb, c => true);
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (var o in Subtree(g).ToArray())
                foreach (var c in o.comps.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject g)
        {
            yield return g;
            foreach (var k in g.tr.kids.ToArray())
                foreach (var x in Subtree(k.go)) yield return x;
        }

        internal static void Attach(Transform t, Transform p)
        {
            t.par?.kids.Remove(t);
            t.par = p;
            p?.kids.Add(t);
        }

        internal static List<Component> Collect(GameObject g, Type type, bool children, bool includeInactive, bool selfOnly)
        {
            var l = new List<Component>();
            // An empty blank asked for its widgets: those its parent's script maps (the root it maps them from);
            // for a tab group, the toggles its prefab held, eight blank ones named 1 to 8.
            if (g.blank && children && !selfOnly && g.tr.par != null && type.Assembly.GetName().Name == "Plugins")
            {
                // Unity's GetComponentsInChildren never changes the hierarchy, but here a blank
                // asked for a type from the Plugins assembly may gain children before the search
                // runs.
                if (g.tr.kids.Count == 0) LendBlankWidgets(g.tr.par.go, g);
                if (type.Name == "UIToggle" && !Subtree(g).Any(o => o.comps.Any(c => !c.destroyed && type.IsInstanceOfType(c))))
                    for (int i = 1; i <= 8; i++) BlankChild(g, i.ToString(), 3).AddComponent(type);
            }
            foreach (var o in selfOnly ? new[] { g } : Subtree(g))
            {
                if (!selfOnly && !includeInactive && !o.ActiveChain) continue;
                foreach (var c in o.comps) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
            }
            return l;
        }
        internal static T[] Collect<T>(GameObject g, bool children, bool includeInactive, bool selfOnly)
            => Collect(g, typeof(T), children, includeInactive, selfOnly).Select(c => (T)(object)c).ToArray();

        // ---- finding ----
        internal static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (var g in objects.ToArray())
            {
                if (g.destroyed || g.name != first || !g.activeInHierarchy) continue;
                if (name.StartsWith("/") && g.tr.par != null) continue;
                if (slash < 0) return g;
                var t = g.tr.Find(path.Substring(slash + 1));
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
        internal static Object[] FindObjectsOfType(Type type)
        {
            var l = new List<Object>();
            foreach (var g in objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) l.Add(g);
                foreach (var c in g.comps) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
            }
            return l.ToArray();
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        // A type by its name in the loaded assemblies (the game's scripts first).
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a == typeof(Host).Assembly ? 1 : 0))
            {
                if (a.IsDynamic) continue;
                var n = a.GetName().Name;
                if (n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard") continue;
                try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericTypeDefinition); }
                catch (ReflectionTypeLoadException e) { t = e.Types.FirstOrDefault(x => x != null && x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract); }
                if (t != null) break;
            }
            types[name] = t;
            return t;
        }
    }
}
