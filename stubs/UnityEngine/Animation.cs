// Stand-in for the Unity engine: Animator, Animation and their clips (state holders: a state plays for its clip's length).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimatorCullingMode { AlwaysAnimate, BasedOnRenderers, CullCompletely = 2 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public sealed class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get => clips.TryGetValue(name, out var c) ? c : null; set => clips[name] = value; }
        public AnimationClip this[AnimationClip clip] { get => clip == null ? null : this[clip.name]; set { if (clip != null) this[clip.name] = value; } }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1;
        public float frameRate { get; set; } = 30;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public void AddEvent(AnimationEvent evt) { }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public string stringParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length => keys.Length;
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
        {
            float s = (v1 - v0) / (t1 - t0);
            return new AnimationCurve(new Keyframe(t0, v0, 0, s), new Keyframe(t1, v1, s, 0));
        }
        public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }
        public int AddKey(float time, float value) { var l = new List<Keyframe>(keys) { new Keyframe(time, value) }; l.Sort((x, y) => x.time.CompareTo(y.time)); keys = l.ToArray(); return l.FindIndex(k => k.time == time); }
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float len, norm;
        public int nameHash => hash;
        public int fullPathHash => hash;
        public int shortNameHash => hash;
        public float length => len;
        public float normalizedTime => norm;
        public bool loop => false;
        public bool IsName(string name) => Animator.StringToHash(name) == hash || Animator.StringToHash("Base Layer." + name) == hash;
        public bool IsTag(string tag) => false;
    }

    public class Animator : Behaviour
    {
        class State { public int hash; public float started, length = 1; }
        readonly Dictionary<int, State> layers = new Dictionary<int, State>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public int layerCount => Math.Max(1, layers.Count);
        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (char c in name ?? "") h = (h ^ c) * 16777619; return h; }
        }
        float ClipLength(string name)
        {
            var c = runtimeAnimatorController;
            if (c is AnimatorOverrideController o) { var clip = o[name]; if (clip != null) return clip.length; c = o.runtimeAnimatorController; }
            if (c != null) foreach (var clip in c.animationClips) if (clip != null && clip.name == name) return clip.length;
            return 1;
        }
        void Enter(int hash, float length, int layer, float normalizedTime)
        {
            if (layer < 0) layer = 0;
            if (float.IsNegativeInfinity(normalizedTime) || float.IsNaN(normalizedTime)) normalizedTime = 0;
            layers[layer] = new State { hash = hash, length = length, started = Time.time - normalizedTime * length };
        }
        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime) => Enter(StringToHash(stateName), ClipLength(stateName), layer, normalizedTime);
        public void Play(int stateNameHash, int layer, float normalizedTime) => Enter(stateNameHash, 1, layer, normalizedTime);
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);
        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) => Play(stateNameHash, layer, normalizedTime);
        public void ForceStateNormalizedTime(float normalizedTime)
        {
            if (layers.TryGetValue(0, out var s)) s.started = Time.time - normalizedTime * s.length;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!layers.TryGetValue(layerIndex, out var s)) return new AnimatorStateInfo { len = 1 };
            return new AnimatorStateInfo { hash = s.hash, len = s.length, norm = s.length > 0 ? (Time.time - s.started) * speed / s.length : 1 };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
        public bool IsInTransition(int layerIndex) => false;
        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => weights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1 : 0;
        T Param<T>(string n) => parameters.TryGetValue(n, out var v) && v is T t ? t : default;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => Param<bool>(name);
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => Param<float>(name);
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => Param<int>(name);
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public void Rebind() => layers.Clear();
    }

    public sealed class AnimationState
    {
        internal AnimationClip clip;
        public string name { get; internal set; }
        public float length => clip != null ? clip.length : 0;
        public float time { get; set; }
        public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }
        public float speed { get; set; } = 1;
        public float weight { get; set; }
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;
        float playStarted;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => playing != null && (playing.wrapMode == WrapMode.Loop || Time.time - playStarted < playing.length / Math.Max(1e-5f, playing.speed));
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public int GetClipCount() => states.Count;
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip, name = newName, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default };
        public void RemoveClip(string name) => states.Remove(name);
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public bool Play() => clip != null ? Play(clip.name) : playing != null;
        public bool Play(string animation)
        {
            if (!states.TryGetValue(animation, out var s))
            {
                if (clip == null || clip.name != animation) return false;
                AddClip(clip, animation); s = states[animation];
            }
            playing = s; s.enabled = true; s.time = 0; playStarted = Time.time;
            return true;
        }
        public bool Play(string animation, PlayMode mode) => Play(animation);
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        public bool IsPlaying(string name) => isPlaying && playing.name == name;
        public void Stop() { if (playing != null) playing.enabled = false; playing = null; }
        public void Stop(string name) { if (playing != null && playing.name == name) Stop(); }
        public void Sample() { }
        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }
}
