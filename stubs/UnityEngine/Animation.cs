// Stand-in for the Unity engine: Animator, Animation and their clips (state holders: a state runs for its clip's length).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Animator only records one state per layer and works out normalized time from Time.time;
    /// unlike Unity, it samples and blends nothing.
    /// </summary>
    public class RuntimeAnimatorController : Object { }

    public sealed class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get => clips.TryGetValue(name, out var c) ? c : null; set => clips[name] = value; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1;
    }

    public sealed class AnimationEvent { }

    [Serializable]
    public class AnimationCurve
    {
        /// <summary>
        /// Returns the time unchanged instead of evaluating a curve as Unity does, so every curve
        /// behaves like the line value = time.
        /// </summary>
        public float Evaluate(float time) => time;
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float len, norm;
        public int nameHash => hash;
        public float length => len;
        public float normalizedTime => norm;
    }

    public class Animator : Behaviour
    {
        class State { public int hash; public float started, length = 1; }
        readonly Dictionary<int, State> layers = new Dictionary<int, State>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (char c in name ?? "") h = (h ^ c) * 16777619; return h; }
        }
        float ClipLength(string name)
        {
            var clip = (runtimeAnimatorController as AnimatorOverrideController)?[name];
            return clip != null ? clip.length : 1;
        }
        void Enter(int hash, float length, int layer, float normalizedTime)
        {
            if (float.IsInfinity(normalizedTime) || float.IsNaN(normalizedTime)) normalizedTime = 0;
            layers[Math.Max(0, layer)] = new State { hash = hash, length = length, started = Time.time - normalizedTime * length };
        }
        public void Play(string stateName) => Enter(StringToHash(stateName), ClipLength(stateName), 0, 0);
        public void Play(int stateNameHash, int layer, float normalizedTime) => Enter(stateNameHash, 1, layer, normalizedTime);
        /// <summary>
        /// Jumps straight to the state instead of blending over transitionDuration as Unity does.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration, int layer) => CrossFade(stateName, transitionDuration, layer, float.NegativeInfinity);
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => Enter(StringToHash(stateName), ClipLength(stateName), layer, normalizedTime);
        public void ForceStateNormalizedTime(float normalizedTime)
        {
            if (layers.TryGetValue(0, out var s)) s.started = Time.time - normalizedTime * s.length;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!layers.TryGetValue(layerIndex, out var s)) return new AnimatorStateInfo { len = 1 };
            return new AnimatorStateInfo { hash = s.hash, len = s.length, norm = s.length > 0 ? (Time.time - s.started) * speed / s.length : 1 };
        }
        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
    }

    public sealed class AnimationState
    {
        internal AnimationClip clip;
        public float length => clip != null ? clip.length : 0;
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
        /// <summary>
        /// Starts nothing and only reports whether a clip was added, while Unity plays the default
        /// clip.
        /// </summary>
        public bool Play() => playing != null || states.Count > 0;
        public void CrossFade(string animation, float fadeLength) { if (states.ContainsKey(animation)) playing = animation; }
    }
}
