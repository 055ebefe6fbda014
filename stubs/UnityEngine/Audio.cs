// Stand-in for the Unity engine: audio, particles and the Android bridge (state holders; nothing sounds, renders or calls Java).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float startedAt = -1;
        bool paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public float minDistance { get; set; } = 1;
        public bool isPlaying => startedAt >= 0 && !paused && (loop || clip == null || Time.time - startedAt < clip.length);
        public void Play() { startedAt = Time.time; paused = false; }
        public void Pause() => paused = true;
        public void Stop() { startedAt = -1; paused = false; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public sealed class ParticleSystem : Component
    {
        public float startRotation { get; set; }
        public float startSize { get; set; } = 1;
        public float startSpeed { get; set; } = 5;
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        /// <summary>
        /// Returns default(T) without calling Java, unlike Unity; GetStatic gives a new empty
        /// object only when T is AndroidJavaObject.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => default;
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
