// Stand-in for what the Unity player's screen shows: the active objects with their label texts, sprite names,
// toggle states, slider and input values; and finding an object by its path as a touch would reach it.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Internal;

namespace Player
{
    public static class ScreenText
    {
        // PATH is "A/B/C" from a scene root, or from any active object named A. A step "B#2" is the second
        // active object of that name (rows of a list share one): under its parent, or for A in the whole screen.
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            int nth = Nth(ref parts[0]);
            foreach (GameObject root in Host.Roots)
            {
                GameObject found = Walk(root, parts, ref nth);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Walk(GameObject start, string[] parts, ref int nth)
        {
            if (!start.activeInHierarchy) return null;
            if (start.name == parts[0])
            {
                GameObject go = start;
                for (int i = 1; i < parts.Length && go != null; i++) go = Child(go, parts[i]);
                if (go != null && --nth == 0) return go;
            }
            for (int i = 0; i < start.transform.childCount; i++)
            {
                GameObject found = Walk(start.transform.GetChild(i).gameObject, parts, ref nth);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Child(GameObject go, string name)
        {
            int nth = Nth(ref name);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject c = go.transform.GetChild(i).gameObject;
                if (c.name == name && c.activeInHierarchy && --nth == 0) return c;
            }
            return null;
        }

        // "B#2" gives 2 and leaves "B"; a name without "#N" is the first.
        static int Nth(ref string step)
        {
            int at = step.LastIndexOf('#');
            if (at < 0 || !int.TryParse(step.Substring(at + 1), out int n) || n < 1) return 1;
            step = step.Substring(0, at);
            return n;
        }

        public static string Show(GameObject start)
        {
            var sb = new StringBuilder();
            if (start != null) Print(start, 0, sb);
            else foreach (GameObject root in Host.Roots) Print(root, 0, sb);
            return sb.ToString();
        }

        static void Print(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(go.name);
            // Among active siblings of one name, each is shown with the "#N" that a path takes to reach it.
            Transform parent = go.transform.parent;
            int same = 0, index = 0;
            if (parent != null)
                for (int i = 0; i < parent.childCount; i++)
                {
                    GameObject c = parent.GetChild(i).gameObject;
                    if (c.name != go.name || !c.activeInHierarchy) continue;
                    same++;
                    if (c == go) index = same;
                }
            if (same > 1) sb.Append('#').Append(index);
            var shows = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case UILabel l: shows.Add("label \"" + l.text + "\""); break;
                    case UISprite s: if (!string.IsNullOrEmpty(s.spriteName)) shows.Add("sprite " + s.spriteName); break;
                    case UIToggle t: shows.Add("toggle " + (t.value ? "on" : "off")); break;
                    case UIProgressBar p: shows.Add("value " + p.value.ToString("0.##")); break;
                    case UIInput i: shows.Add("input \"" + i.value + "\""); break;
                    case UIButton b: shows.Add("button"); break;
                }
            }
            if (shows.Count > 0) sb.Append(": ").Append(string.Join(", ", shows));
            sb.Append('\n');
            for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1, sb);
        }
    }
}
