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
        // PATH is "A/B/C" from a scene root, or from any active object named A.
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject root in Host.Roots)
            {
                GameObject found = Walk(root, parts);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Walk(GameObject start, string[] parts)
        {
            if (!start.activeInHierarchy) return null;
            if (start.name == parts[0])
            {
                GameObject go = start;
                for (int i = 1; i < parts.Length && go != null; i++) go = Child(go, parts[i]);
                if (go != null) return go;
            }
            for (int i = 0; i < start.transform.childCount; i++)
            {
                GameObject found = Walk(start.transform.GetChild(i).gameObject, parts);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Child(GameObject go, string name)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject c = go.transform.GetChild(i).gameObject;
                if (c.name == name && c.activeInHierarchy) return c;
            }
            return null;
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
