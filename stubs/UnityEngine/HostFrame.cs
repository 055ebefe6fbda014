// Stand-in for the Unity engine: frames, coroutines, invokes and level loads of the host side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Internal
{
    public static partial class Host
    {
        // ---- coroutines ----
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            if (routine == null) { c.done = true; return c; }
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value)
        {
            var m = FindMethod(owner.GetType(), methodName, true);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return new Coroutine { done = true }; }
            IEnumerator e;
            try { e = m.Invoke(owner, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator; }
            catch (System.Reflection.TargetInvocationException ex) { Debug.LogException(ex.InnerException); return new Coroutine { done = true }; }
            return StartCoroutine(owner, e, methodName);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines)
                if (c.owner == owner && !c.done && which(c)) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is WWW)) { c.stack.Push(nested); continue; }
                c.wait = y;
                c.frame = frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            switch (c.wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.time >= c.resumeAt;
                case Coroutine other: return !endOfFrame && other.done;
                case WWW w: return !endOfFrame && w.isDone;
                case AsyncOperation a: return !endOfFrame && a.isDone;
                default: return !endOfFrame && frameCount > c.frame;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && (object)c.owner != null && !c.owner.destroyed && Ready(c, endOfFrame)) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Invoke ----
        class Invocation { public MonoBehaviour owner; public string name; public float at, repeat; }
        static readonly List<Invocation> invokes = new List<Invocation>();
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
            => invokes.Add(new Invocation { owner = owner, name = name, at = Time.time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour owner, string name) => invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour owner, string name) => invokes.Any(i => i.owner == owner && (name == null || i.name == name));
        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (!i.owner.destroyed && !Call(i.owner, i.name))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
            }
        }

        // ---- frames ----
        internal static int frameCount;
        internal static float time, deltaTime, unscaledTime, fixedTime, timeScale0 = 1, unscaledDeltaTime;
        /// <summary>Runs one frame: Start, FixedUpdate, Update, invokes, coroutines, LateUpdate, end of frame, destroys.</summary>
        public static void Step(float dt)
        {
            if (pendingLevel != null) LoadPendingLevel();
            frameCount++;
            unscaledTime += dt;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale0;
            time += deltaTime;
            // fixedTime simply equals time here, unlike Unity, where it advances in fixed timestep
            // increments.
            fixedTime = time;
            foreach (var mb in behaviours.ToArray())
                if (mb.live && !mb.started && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate runs exactly once per Step whatever dt is, unlike Unity, which runs it
            // zero or more times per frame to keep pace with the fixed timestep.
            Broadcast("FixedUpdate");
            Broadcast("Update");
            RunInvokes();
            RunCoroutines(false);
            Broadcast("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            // The destroyed leave the registry once a frame: a removal each, in lists this long, would cost a scan each.
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(mb => mb.destroyed);
            Input.EndFrame();
        }

        static void Broadcast(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.live && mb.started && !mb.destroyed && FindMethod(mb.GetType(), message, false) != null) Call(mb, message);
        }

        /// <summary>The objects in the scene that have no parent.</summary>
        public static GameObject[] Roots => objects.Where(g => !g.destroyed && !g.isAsset && g.tr.par == null).ToArray();

        // ---- levels ----
        /// <summary>The scene names in build order (index = level number).</summary>
        public static readonly List<string> Scenes = new List<string>();
        /// <summary>Raised after a level was loaded (old objects gone), with its name and index, so the player creates what the scene holds.</summary>
        public static event Action<string, int> LevelLoaded;
        internal static string loadedLevelName = "";
        internal static int loadedLevel = -1;
        static string pendingLevel;
        static AsyncOperation pendingOp;

        internal static AsyncOperation RequestLevel(string name)
        {
            pendingLevel = name;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }
        internal static string SceneName(int index) => index >= 0 && index < Scenes.Count ? Scenes[index] : index.ToString();

        /// <summary>Loads the level now (what LoadLevel does at the start of the next frame).</summary>
        public static void LoadPendingLevel()
        {
            string name = pendingLevel; var op = pendingOp;
            pendingLevel = null; pendingOp = null;
            if (name == null) return;
            foreach (var g in Roots.Where(g => !g.dontDestroy)) DestroyNow(g);
            loadedLevelName = name;
            loadedLevel = Scenes.IndexOf(name);
            LevelLoaded?.Invoke(name, loadedLevel);
            foreach (var mb in behaviours.ToArray())
                if (mb.live && FindMethod(mb.GetType(), "OnLevelWasLoaded", true) != null) Call(mb, "OnLevelWasLoaded", loadedLevel, true);
            if (op != null) op.done = true;
        }

        /// <summary>Destroys every scene object and forgets coroutines, invokes, loaded resources and level handlers (between tests).</summary>
        public static void Reset()
        {
            foreach (var g in Roots) DestroyNow(g);
            coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            pendingLevel = null; pendingOp = null; loadedLevelName = ""; loadedLevel = -1;
            LevelLoaded = null; QuitRequested = false;
            Resources.Clear(); PlayerPrefs.Reload();
        }

        /// <summary>What the engine does when the program ends: OnApplicationQuit to every running script.</summary>
        public static void ApplicationQuit() => Broadcast("OnApplicationQuit");

        // ---- the player's other settings ----
        /// <summary>Set when the game called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
    }
}
