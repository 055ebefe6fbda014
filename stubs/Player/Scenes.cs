// Stand-in for the Unity player's scene loading: what each of the game's scenes holds (scene files are engine
// assets that are not rebuilt), created as Unity would when the level loads.
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        public static readonly string[] BuildOrder = { "Splash", "Launcher", "Title" };

        public static void Create(string scene)
        {
            switch (scene)
            {
                case "Splash":
                    new GameObject("Splash").AddComponent<Splash>();
                    break;
                case "Launcher":
                    UIRoot();
                    new GameObject("Launcher").AddComponent("Launcher");
                    break;
                case "Title":
                    UIRoot();
                    new GameObject("SOUND");
                    new GameObject("GameManager").AddComponent<GameManager>();
                    break;
            }
        }

        static void UIRoot()
        {
            GameObject root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            GameObject cam = new GameObject("Camera");
            cam.transform.parent = root.transform;
            cam.AddComponent<Camera>();
            cam.AddComponent<UICamera>();
        }
    }
}
