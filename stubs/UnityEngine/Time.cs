// Stand-in for the Unity engine: Time, Debug.
using System;
using UnityEngine.Internal;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => Host.time;
        public static float deltaTime => Host.deltaTime;
        public static float realtimeSinceStartup => Host.unscaledTime;
        public static float timeScale { get => Host.timeScale0; set => Host.timeScale0 = value; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => Host.fixedTime;
        public static int frameCount => Host.frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
        /// <summary>
        /// The Draw methods do nothing here; Unity draws these lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
