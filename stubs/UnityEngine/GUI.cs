// Stand-in for the Unity engine: the immediate-mode GUI (draws nothing).
namespace UnityEngine
{
    public class GUIStyleState { public Color textColor { get; set; } = Color.white; }

    public class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
    }
}
