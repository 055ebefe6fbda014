// Stand-in for HOTween (Holoville.HOTween): HOTween.To tweens the named properties/fields of a
// target (Vector3, Vector2, Color or numbers) and reaches the end values after the duration,
// driven once a frame by a hidden runner object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();

        public TweenParms Prop(string p_propName, object p_endVal)
        {
            props.Add(new KeyValuePair<string, object>(p_propName, p_endVal));
            return this;
        }
    }

    public class Tweener
    {
        class Channel { public Func<object> get; public Action<object> set; public Type type; public object from, to; }

        readonly List<Channel> channels = new List<Channel>();
        readonly float duration;
        float elapsed;
        public object target;
        public bool isComplete;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            Type t = target.GetType();
            foreach (KeyValuePair<string, object> kv in parms.props)
            {
                PropertyInfo pi = t.GetProperty(kv.Key, BindingFlags.Public | BindingFlags.Instance);
                FieldInfo fi = pi == null ? t.GetField(kv.Key, BindingFlags.Public | BindingFlags.Instance) : null;
                if (pi == null && fi == null) continue;
                Channel c = new Channel();
                if (pi != null) { c.get = () => pi.GetValue(target, null); c.set = v => pi.SetValue(target, v, null); c.type = pi.PropertyType; }
                else { c.get = () => fi.GetValue(target); c.set = v => fi.SetValue(target, v); c.type = fi.FieldType; }
                c.from = c.get();
                c.to = kv.Value is IConvertible && c.type.IsPrimitive ? Convert.ChangeType(kv.Value, c.type) : kv.Value;
                channels.Add(c);
            }
        }

        internal void Update(float dt)
        {
            elapsed += dt;
            // Progress here is linear in elapsed time, whereas HOTween shapes it with an ease
            // curve by default.
            float k = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            foreach (Channel c in channels) c.set(Lerp(c, k));
            if (k >= 1f) isComplete = true;
        }

        static object Lerp(Channel c, float k)
        {
            if (c.type == typeof(Vector3)) return Vector3.Lerp((Vector3)c.from, (Vector3)c.to, k);
            if (c.type == typeof(Vector2)) return (Vector2)c.from + ((Vector2)c.to - (Vector2)c.from) * k;
            if (c.type == typeof(Color))
            {
                Color a = (Color)c.from, b = (Color)c.to;
                return new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k);
            }
            if (c.type == typeof(float)) return Mathf.Lerp((float)c.from, (float)c.to, k);
            if (c.type == typeof(int)) return (int)Mathf.Lerp((int)c.from, (int)c.to, k);
            // Other types, such as Quaternion or Rect, jump to their end value only at completion
            // here, while HOTween interpolates them through its plugins.
            return k >= 1f ? c.to : c.from;
        }
    }

    public class HOTween : MonoBehaviour
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static HOTween runner;

        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            Tweener t = new Tweener(p_target, p_duration, p_parms);
            tweens.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject("HOTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<HOTween>();
            }
            return t;
        }

        void Update()
        {
            foreach (Tweener t in tweens.ToArray())
            {
                UnityEngine.Object o = t.target as UnityEngine.Object;
                if (t.target is UnityEngine.Object && o == null) { tweens.Remove(t); continue; }
                t.Update(Time.deltaTime);
                if (t.isComplete) tweens.Remove(t);
            }
        }
    }
}
