// Stand-in for the Unity player's scene loading: what each of the game's scenes holds (scene files are engine
// assets that are not rebuilt), created as Unity would when the level loads.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Internal;

namespace Player
{
    public static class Scenes
    {
        public static readonly string[] BuildOrder = { "Splash", "Launcher", "Title", "Login", "SelectCharacter", "CreateCharacter", "Zone" };

        public static void Create(string scene)
        {
            switch (scene)
            {
                case "Splash":
                    new GameObject("Splash").AddComponent<Splash>();
                    break;
                case "Launcher":
                    UIRoot();
                    new GameObject("Launcher").AddComponent(Host.FindType("Launcher"));
                    break;
                case "Title":
                    GameObject gm = new GameObject("GameManager");
                    new GameObject("SOUND").transform.parent = gm.transform;
                    gm.AddComponent<GameManager>();
                    GameObject rig = (GameObject)UnityEngine.Object.Instantiate(Host.BlankPrefab("ZooGameCamera"));
                    rig.name = "ZooGameCamera";
                    // The rig's camera is the world's main camera, at local z -1 (the rig's scale is its distance).
                    Camera world = rig.GetComponent<ZooGameCamera>().mainCamera;
                    world.gameObject.tag = "MainCamera";
                    world.transform.localPosition = new Vector3(0, 0, -1);
                    break;
                case "CreateCharacter":
                    UIRoot();
                    GameObject barracks = (GameObject)UnityEngine.Object.Instantiate(Host.BlankPrefab("Barracks"));
                    barracks.name = "Barracks";
                    Barracks b = barracks.GetComponent<Barracks>();
                    WireArrays(b, "BtnCreate", "BtnMale", "BtnFeMale", "HairLeft", "HairRight", "Closed", "Shazi", "Zoom");
                    b.inputName.gameObject.AddComponent<UIInput>().label = b.inputName;
                    break;
                case "Zone":
                    UIRoot();
                    // The scene's own camera takes NGUI events in the world (UICamera.list[1]); the main camera is ZooGameCamera's.
                    GameObject main = new GameObject("Main Camera");
                    main.AddComponent<Camera>();
                    main.AddComponent<UICamera>();
                    // The map's ground (its mesh collider is art): a flat box on the Map layer that a touch's ray meets.
                    GameObject ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Map") };
                    ground.AddComponent<BoxCollider>().size = new Vector3(10000, 0, 10000);
                    break;
                case "Login":
                case "SelectCharacter":
                    UIRoot();
                    break;
            }
        }

        // The scene's wiring of array fields that a blank prefab leaves empty: buttonNames for the empty ones,
        // children FIELD_N for the slots of fixed-size ones, FIELD without '_' and N from 1 (Barracks reads the
        // slot's number after the name's first '_').
        static void WireArrays(Component c, params string[] buttonNames)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type e = f.FieldType.GetElementType();
                if (e == null || !(e == typeof(GameObject) || typeof(Component).IsAssignableFrom(e))) continue;
                Array a = (Array)f.GetValue(c);
                bool named = a == null || a.Length == 0;
                if (named) a = Array.CreateInstance(e, buttonNames.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    if (a.GetValue(i) != null) continue;
                    GameObject child = c.transform.Find(named ? buttonNames[i] : f.Name.Replace("_", "") + "_" + (i + 1)).gameObject;
                    a.SetValue(e == typeof(GameObject) ? (object)child : child.GetComponent(e), i);
                }
                f.SetValue(c, a);
            }
        }

        static void UIRoot()
        {
            GameObject joystick = UnityEngine.Object.Instantiate(Host.BlankPrefab("VirtualJoystick"));
            joystick.name = "VirtualJoystick";
            joystick.AddComponent<PlayerJoystick>();   // as its prefab carried it
            if (GameObject.Find("UI Root") != null) return;
            GameObject root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            GameObject cam = new GameObject("Camera");
            cam.transform.parent = root.transform;
            // NGUI's camera is orthographic; the root is not scaled here, so a unit is a pixel from the screen's middle.
            Camera c = cam.AddComponent<Camera>();
            c.orthographic = true;
            c.orthographicSize = 360;
            cam.AddComponent<UICamera>();
        }
    }
}
