// Stand-in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;
using UnityEngine.Internal;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal readonly Transform tr;
        internal bool activeSelfFlag = true, isAsset, blank, dontDestroy;
        internal int fieldDepth;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform { go = this };
            comps.Add(tr);
            Host.Register(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string t) => tag == t;
        public bool isStatic { get; set; }

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => ActiveChain && !tr.root.go.isAsset;
        internal bool ActiveChain
        {
            get
            {
                for (Transform t = tr; t != null; t = t.par)
                    if (!t.go.activeSelfFlag || t.go.destroyed) return false;
                return true;
            }
        }
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            activeSelfFlag = value;
            Host.RefreshTree(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in tr) t.go.SetActiveRecursively(state);
            SetActive(state);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Host.AddComponent(this, type);
        public Component AddComponent(string className) { var t = Host.FindType(className); return t == null ? null : AddComponent(t); }

        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            if (blank && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type)
        {
            foreach (var c in comps) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() => Host.Collect<T>(this, false, false, true);
        public Component[] GetComponents(Type type) => Host.Collect(this, type, false, false, true).ToArray();
        public T GetComponentInChildren<T>() { var a = Host.Collect(this, typeof(T), true, false, false); return a.Count > 0 ? (T)(object)a[0] : blank ? (T)(object)GetComponent(typeof(T)) : default; }
        public Component GetComponentInChildren(Type type) { var a = Host.Collect(this, type, true, false, false); return a.Count > 0 ? a[0] : blank ? GetComponent(type) : null; }
        public T[] GetComponentsInChildren<T>() => Host.Collect<T>(this, true, false, false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Host.Collect<T>(this, true, includeInactive, false);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => Host.Collect(this, type, true, includeInactive, false).ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.par)
                foreach (var c in t.go.comps) if (c is T r && !c.destroyed) return r;
            return default;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            for (Transform t = tr; t != null; t = t.par)
                if (includeInactive || t.go.activeInHierarchy)
                    foreach (var c in t.go.comps) if (c is T r && !c.destroyed) l.Add(r);
            return l.ToArray();
        }

        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, options, false);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = tr; t != null; t = t.par) Host.Send(t.go, methodName, value, SendMessageOptions.DontRequireReceiver, false);
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, options, true);

        public static GameObject Find(string name) => Host.Find(name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) { var a = FindGameObjectsWithTag(tag); return a.Length > 0 ? a[0] : null; }
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.FindWithTag(tag);
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            g.AddComponent<MeshFilter>(); g.AddComponent<MeshRenderer>(); g.AddComponent<BoxCollider>();
            return g;
        }
    }
}
