// Stand-in for the Unity engine: what the player hands in (input, folders, screen) on the host side.
namespace UnityEngine.Internal
{
    public static partial class Host
    {
        /// <summary>Key (or mouse button as KeyCode.Mouse0+n) goes down or up; GetKeyDown/Up see it during the next frame.</summary>
        public static void Key(KeyCode key, bool pressed) => Input.Press(key, pressed);
        public static void MouseButton(int button, bool pressed) => Input.Press(KeyCode.Mouse0 + button, pressed);
        public static Vector3 MousePosition { get => Input.mousePosition; set => Input.mousePosition = value; }
        /// <summary>The touches of this frame; on a phone the mouse position follows the first.</summary>
        public static void Touches(params Touch[] touches)
        {
            Input.touchList = touches ?? new Touch[0];
            if (Input.touchList.Length > 0) Input.mousePosition = Input.touchList[0].position;
        }
        public static void Axis(string name, float value) => Input.SetAxis(name, value);

        /// <summary>The folder that Resources.Load reads (the project's Resources/).</summary>
        public static string ResourcesFolder { get; set; } = "Resources";
        /// <summary>The folder under which lie persistentDataPath (persistent/), dataPath (data/, streaming assets in data/assets/), temporaryCachePath (cache/).</summary>
        public static string DataFolder { get => dataFolder; set { dataFolder = value; PlayerPrefs.Reload(); } }
        static string dataFolder = "Data";
        public static int ScreenWidth { get; set; } = 1280;
        public static int ScreenHeight { get; set; } = 720;
    }
}
