using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using Player;
using UnityEngine;
using UnityEngine.Internal;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ClassesByName", "Game.Tests")]

// The classes share the one client and its characters, so they run in one order, by name, not in a new one each run.
public class ClassesByName : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}

// Runs the program as its start does (the player stand-in with the game server stand-in in one
// process): its frames, and the clicks and typing of the typed lines. The engine is one per process,
// so every test shares this one client; InZone brings it into the game world once.
static class Client
{
    public static readonly GameServer.World Server = new GameServer.World();
    static bool started, inZone;
    public static string UpdateBox;   // what the start's update box showed

    public static void Start()
    {
        if (started) return;
        started = true;
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "Game.slnx"))) repo = Path.GetDirectoryName(repo);
        string resources = Path.Combine(repo, "Resources");
        // GAME_TEST_PORT moves the three ports (barrack, zone, http) so that runs side by side don't meet.
        int port = int.Parse(Environment.GetEnvironmentVariable("GAME_TEST_PORT") ?? "8001");
        if (port != HOST.barrack_port)
        {
            string copy = Path.Combine(Path.GetTempPath(), "game-tests-resources-" + port);
            foreach (string file in Directory.GetFiles(resources, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(copy, Path.GetRelativePath(resources, file));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.WriteAllText(to, File.ReadAllText(file).Replace("127.0.0.1:8003", "127.0.0.1:" + (port + 2)));
            }
            resources = copy;
            HOST.barrack_port = port;
            Server.ZonePort = port + 1;
        }
        GameServer.Program.Start(Server, HOST.barrack_port, HOST.barrack_port + 2, resources);
        Player.Program.Start(resources, Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
    }

    // Runs frames until the object at path is active, and gives it.
    public static GameObject WaitFor(string path, double seconds = 60)
    {
        return Until(() => ScreenText.Find(path), seconds, path);
    }

    public static T Until<T>(Func<T> found, double seconds = 30, string what = "the condition")
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        for (;;)
        {
            T t = found();
            if (t != null && !t.Equals(false)) return t;
            if (DateTime.UtcNow > end) throw new TimeoutException("waited in vain for " + what);
            Frames(1);
        }
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) { Host.Step(1f / 30f); Thread.Sleep(2); }
    }

    public static void Click(string path) { Assert.True(UICamera.Click(WaitFor(path)), "click " + path); Frames(2); }
    public static void Type(string path, string text) { Assert.True(UICamera.Type(WaitFor(path), text), "type " + path); Frames(2); }
    // The typed lines tap (PATH, or X Y on the screen) and hold (the same, for that many seconds), as the player runs them.
    public static void Tap(string where) { Assert.True(Finger.Line("tap " + where, () => Frames(1)), "tap " + where); Frames(2); }
    public static void Hold(string where, int seconds) { Assert.True(Finger.Line("hold " + where + " " + seconds, () => Frames(1)), "hold " + where); Frames(2); }
    public static void Drag(string from, string onto) { Assert.True(Finger.Drag(WaitFor(from), WaitFor(onto)), "drag " + from); Frames(2); }
    public static string Screen(string path = null) { return ScreenText.Show(path == null ? null : WaitFor(path)); }

    // From the first scene to the game world: update, a new account's login, a new character.
    public static void InZone()
    {
        if (inZone)
        {
            // What a test before may have left: a message box up, the toggle of a callback.
            UIToggle.current = null;
            foreach (Panel_MessageBox box in UnityEngine.Object.FindObjectsOfType(typeof(Panel_MessageBox)))
                if (box.gameObject.activeInHierarchy) UnityEngine.Object.Destroy(box.gameObject);
            Frames(1);
            return;
        }
        Start();
        UpdateBox = Screen("GuideUI/MessageBox");
        Click("GuideUI/MessageBox/Button_Yes");
        Type("Input_Id", "tester");
        Type("Input_Password", "secret1");
        Click("Button_Login");
        Type("Barracks/inputName", "Tester");
        Click("Barracks/BtnCreate");
        Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null, 60, "the zone");
        inZone = true;
    }
}
