// Stand-in for the Unity engine: cloning, destroying and the blank placeholders of the host side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Internal
{
    public static partial class Host
    {
        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src == null)
            {
                var o = original.ShallowClone();
                o.destroyed = false;
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, null, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component a && !(a is Transform)) CopyFields(a, (Component)pair.Value, map);
            root.name = src.name + "(Clone)";
            if (src.tr.par != null) { root.tr.position = src.tr.position; root.tr.rotation = src.tr.rotation; }
            if (position.HasValue) root.tr.position = position.Value;
            if (rotation.HasValue) root.tr.rotation = rotation.Value;
            RefreshTree(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            g.activeSelfFlag = src.activeSelfFlag; g.blank = src.blank; g.fieldDepth = src.fieldDepth;
            map[src] = g; map[src.tr] = g.tr;
            g.tr.localPosition = src.tr.localPosition; g.tr.localRotation = src.tr.localRotation; g.tr.localScale = src.tr.localScale;
            if (parent != null) Attach(g.tr, parent);
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                if (n is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
                if (n is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = n;
            }
            foreach (var k in src.tr.kids) CloneTree(k.go, g.tr, map);
            return g;
        }

        static readonly Type[] baseTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && !baseTypes.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(All)) yield return f;
        }

        internal static bool IsSerialized(FieldInfo f)
            => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && SerializableType(f.FieldType);

        static bool SerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t == typeof(object)) return false;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract && !t.IsArray) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (t.IsGenericType) return false;
            // Here every struct counts as serializable, while Unity serializes a custom struct
            // field only when the struct is marked [Serializable].
            return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Host).Assembly;
            foreach (var f in Fields(from.GetType()))
                if (engine ? !f.IsInitOnly && !f.IsStatic : IsSerialized(f)) f.SetValue(to, Remap(f.GetValue(from), map, 0));
        }

        static object Remap(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                // A null field whose type is a serializable class stays null in the clone here,
                // whereas Unity's serializer keeps no null for such fields and gives the clone a
                // new instance.
                case null: return null;
                case string _: return v;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map, depth), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map, depth));
                    return nl;
            }
            var t = v.GetType();
            // Beyond five nested levels a serializable class instance is shared with the original
            // here rather than copied, unlike Unity, which copies such instances down to a deeper
            // nesting limit.
            if (t.IsValueType || depth > 4 || t.Assembly == typeof(object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false)) return v;
            try
            {
                var c = Activator.CreateInstance(t, true);
                foreach (var f in Fields(t)) if (IsSerialized(f)) f.SetValue(c, Remap(f.GetValue(v), map, depth + 1));
                return c;
            }
            catch (MissingMethodException) { return v; }
        }

        // ---- Destroy ----
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        internal static void Destroy(Object obj, float t)
        {
            if ((object)obj == null || obj.destroyed) return;
            pendingDestroy.Add((obj, Time.time + t));
        }

        static void RunDestroys()
        {
            var due = pendingDestroy.Where(p => p.at <= Time.time).ToList();
            pendingDestroy.RemoveAll(p => p.at <= Time.time);
            foreach (var p in due) DestroyNow(p.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                var all = Subtree(g).ToArray();
                foreach (var o in all)
                    foreach (var c in o.comps.ToArray())
                        if (c is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                foreach (var o in all)
                    foreach (var c in o.comps.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) { mb.awoken = false; Call(mb, "OnDestroy"); }
                if (g.destroyed) return;
                Attach(g.tr, null);
                foreach (var o in all)
                {
                    o.destroyed = true;
                    foreach (var c in o.comps) Forget(c);
                }
            }
            else if (obj is Component c)
            {
                // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses
                // to destroy a Transform and logs an error instead.
                if (c is Transform) { DestroyNow(c.go); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) { mb.awoken = false; Call(mb, "OnDestroy"); }
                }
                c.go?.comps.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.go;
            // The root of any object is marked here, while Unity honours DontDestroyOnLoad only
            // for root GameObjects or components on them and warns about the rest.
            if (g != null) g.tr.root.go.dontDestroy = true;
        }

        // ---- blank placeholders for art that is not shipped ----
        // A blank prefab asset: a GameObject named like the path's last part, with the game's component of that name.
        public static GameObject BlankPrefab(string name)
        {
            var g = new GameObject(name) { blank = true, isAsset = true };
            var t = FindType(name);
            if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t)) g.AddComponent(t);
            return g;
        }

        internal static GameObject BlankChild(GameObject parent, string name, int depth)
        {
            var g = new GameObject(name) { blank = true, fieldDepth = depth, layer = parent.layer };
            Attach(g.tr, parent.tr);
            return g;
        }

        static readonly string[] engineAssemblies = { "UnityEngine", "Plugins" };
        // A blank's serialized fields as its prefab held them; object fields that the script's own code sets are left to it.
        static void FillBlankFields(Component c)
        {
            var g = c.go;
            foreach (var f in Fields(c.GetType()))
            {
                if (f.IsStatic || engineAssemblies.Contains(f.DeclaringType.Assembly.GetName().Name) || !IsSerialized(f) || f.GetValue(c) != null) continue;
                var t = f.FieldType;
                object v = null;
                if (t == typeof(string)) v = "";
                else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
                else if (g.fieldDepth < 3 && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && !CalledInCode(c.GetType(), f))
                {
                    var child = g.tr.kids.FirstOrDefault(k => k.go.name == f.Name)?.go ?? BlankChild(g, f.Name, g.fieldDepth + 1);
                    v = t == typeof(GameObject) ? child : (object)child.GetComponent(t);
                }
                if (v != null) f.SetValue(c, v);
            }
        }
    }
}
