// Stand-in for the Unity player, the start program: points the engine at Resources/ and a data folder, loads
// scene 0 as Unity would, runs 30 frames a second, and does with typed lines what the screen and touch would:
//   click PATH | type PATH TEXT | tap PATH|X Y | hold PATH|X Y SECONDS | drag PATH PATH | key NAME | wait SECONDS | screen [PATH] | quit
//   (PATH may hold spaces; in type and as drag's first, quote it)
// Usage: Player [--resources DIR] [--data DIR] [--server]   (--server also starts the game server stand-in)
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.Internal;

namespace Player
{
    public static class Program
    {
        const float Frame = 1f / 30f;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double nextFrame;

        public static int Main(string[] args)
        {
            string repo = FindRepo();
            string resources = Path.Combine(repo, "Resources");
            string data = Path.Combine(Path.GetTempPath(), "player-" + Environment.ProcessId);
            bool server = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--resources" && i + 1 < args.Length) resources = args[++i];
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--server") server = true;
            }
            if (server) GameServer.Program.Start(new GameServer.World(), HOST.barrack_port, 8003, resources);

            Start(resources, data);

            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string l;
                while ((l = Console.ReadLine()) != null) lines.Add(l);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            while (!Host.QuitRequested)
            {
                if (lines.TryTake(out string line))
                {
                    if (!Run(line.Trim())) break;
                    Tick();
                }
                else if (lines.IsCompleted) break;
                else Tick();
            }
            Host.ApplicationQuit();
            return 0;
        }

        // Sets the engine up and loads scene 0, as the host does at start.
        public static void Start(string resources, string data)
        {
            Host.ResourcesFolder = resources;
            Host.DataFolder = data;
            Directory.CreateDirectory(data);
            Host.Scenes.Clear();
            Host.Scenes.AddRange(Scenes.BuildOrder);
            Host.LevelLoaded += (name, index) => Scenes.Create(name);
            Application.LoadLevel(0);
            Host.Step(Frame);
        }

        // One frame, paced to 30 a second.
        static void Tick()
        {
            double wait = nextFrame - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            nextFrame = Math.Max(nextFrame, clock.Elapsed.TotalSeconds - Frame) + Frame;
            Host.Step(Frame);
        }

        // Runs one typed line; false for quit.
        public static bool Run(string line)
        {
            if (line.Length == 0 || line.StartsWith("#")) return true;
            string cmd = line.Split(' ')[0], rest = line.Substring(cmd.Length).Trim(), arg = rest.Length > 0 ? Unquote(rest) : null;
            Console.WriteLine("> " + line);
            switch (cmd)
            {
                case "quit":
                    return false;
                case "wait":
                    double until = clock.Elapsed.TotalSeconds + double.Parse(arg ?? "1", System.Globalization.CultureInfo.InvariantCulture);
                    while (clock.Elapsed.TotalSeconds < until && !Host.QuitRequested) Tick();
                    break;
                case "screen":
                    GameObject at = arg != null ? ScreenText.Find(arg) : null;
                    if (arg != null && at == null) Console.WriteLine("! no active object " + arg);
                    else Console.Write(ScreenText.Show(at));
                    break;
                case "click":
                    GameObject go = arg != null ? ScreenText.Find(arg) : null;
                    if (go == null || !UICamera.Click(go)) Console.WriteLine("! cannot click " + arg);
                    break;
                case "type":
                    // PATH is the first word, or "a quoted path"; TEXT is the rest.
                    int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) + 1 : rest.IndexOf(' ');
                    string path = Unquote(end > 0 ? rest.Substring(0, end) : rest), text = end > 0 ? rest.Substring(end).Trim() : "";
                    GameObject input = path.Length > 0 ? ScreenText.Find(path) : null;
                    if (input == null || !UICamera.Type(input, text)) Console.WriteLine("! cannot type into " + path);
                    break;
                case "drag":
                    // The first PATH is the first word, or "a quoted path"; the second is the rest.
                    int cut = rest.StartsWith("\"") ? rest.IndexOf('"', 1) + 1 : rest.IndexOf(' ');
                    GameObject from = cut > 0 ? ScreenText.Find(Unquote(rest.Substring(0, cut))) : null, onto = cut > 0 ? ScreenText.Find(Unquote(rest.Substring(cut).Trim())) : null;
                    if (from == null || onto == null || !Finger.Drag(from, onto)) Console.WriteLine("! cannot " + line);
                    break;
                case "tap":
                case "hold":
                    if (!Finger.Line(line, Tick)) Console.WriteLine("! cannot " + line);
                    break;
                case "key":
                    if (!Enum.TryParse(arg, true, out KeyCode key)) { Console.WriteLine("! no key " + arg); break; }
                    Host.Key(key, true);
                    Tick();
                    Host.Key(key, false);
                    break;
                default:
                    Console.WriteLine("! commands: click PATH, type PATH TEXT, tap PATH|X Y, hold PATH|X Y SECONDS, drag PATH PATH, key NAME, wait SECONDS, screen [PATH], quit");
                    break;
            }
            return true;
        }

        static string Unquote(string s) => s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

        static string FindRepo()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Game.slnx"))) return d.FullName;
            return Directory.GetCurrentDirectory();
        }
    }
}
