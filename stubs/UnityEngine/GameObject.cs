// Stand-in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;
using UnityEngine.Internal;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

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

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Host.AddComponent(this, type);

        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // On a blank object, asking for a missing concrete component type creates and adds
            // one, unlike Unity, whose GetComponent returns null when none is attached.
            if (blank && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => Host.Collect<T>(this, false, false, true);
        public Component[] GetComponents(Type type) => Host.Collect(this, type, false, false, true).ToArray();
        /// <summary>
        /// When nothing matches, a blank object falls back to GetComponent, which can add the
        /// component to the object itself; Unity's GetComponentInChildren never adds anything.
        /// </summary>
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

        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, options, false);
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, options, true);

        public static GameObject Find(string name) => Host.Find(name);
    }
}
