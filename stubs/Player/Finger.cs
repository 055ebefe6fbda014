// Stand-in for the Unity player's touch screen: a finger put down on a point of the screen, held there for some
// frames and lifted, handed to the engine as touches (on a phone the mouse position follows the first one).
// On an object of the interface (under a UIRoot) the press and release reach it as NGUI's camera delivers them;
// an object of the world is touched where the main camera shows its feet.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Internal;

namespace Player
{
    public static class Finger
    {
        // The typed lines "tap PATH", "tap X Y", "hold PATH SECONDS", "hold X Y SECONDS", "hold X Y X2 Y2 SECONDS"
        // (slid from X Y to X2 Y2 at once and held there), frame running each frame meanwhile; false when there is
        // nothing to touch there.
        public static bool Line(string line, Action frame)
        {
            string[] w = line.Trim().Split(' ');
            bool hold = w[0] == "hold";
            float seconds = 0, x = 0, y = 0, x2 = 0, y2 = 0;
            if (hold && (w.Length < 3 || !Number(w[w.Length - 1], out seconds))) return false;
            int words = w.Length - (hold ? 2 : 1);
            if ((words == 2 || words == 4) && Number(w[1], out x) && Number(w[2], out y) && (words == 2 || Number(w[3], out x2) && Number(w[4], out y2)))
            {
                Touch(new Vector2(x, y), words == 2 ? new Vector2(x, y) : new Vector2(x2, y2), seconds, frame);
                return true;
            }
            GameObject go = words > 0 ? ScreenText.Find(string.Join(" ", w, 1, words).Trim('"')) : null;
            if (go != null && go.activeInHierarchy && go.GetComponents<Collider2D>().Length > 0) return Mouse(UICamera.mainCamera.WorldToScreenPoint(go.transform.position), frame);
            if (go != null && NGUITools.FindInParents<UIRoot>(go) != null) return hold ? UICamera.Hold(go, seconds, frame) : UICamera.Click(go);
            Vector2? at = PointOf(go);
            if (at != null) Touch(at.Value, at.Value, seconds, frame);
            return at != null;
        }

        // The typed line "drag PATH PATH": a finger put down on an object of the interface, slid onto another and lifted
        // there, as NGUI's camera delivers a drag and drop.
        public static bool Drag(GameObject from, GameObject onto)
        {
            Vector3 d = onto.transform.position - from.transform.position;
            return UICamera.DragDrop(from, new Vector2(d.x, d.y), onto);
        }

        static bool Number(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);

        // Down at at, held at to (Moved there in the first frame, then Stationary) for that many seconds of frames
        // (30 a second), lifted.
        static void Touch(Vector2 at, Vector2 to, float seconds, Action frame)
        {
            Host.Touches(new Touch { position = at, phase = TouchPhase.Began });
            frame();
            for (int i = 0; i < seconds * 30; i++)
            {
                Host.Touches(new Touch { position = to, deltaPosition = i == 0 ? to - at : Vector2.zero, phase = i == 0 && to != at ? TouchPhase.Moved : TouchPhase.Stationary });
                frame();
            }
            Host.Touches(new Touch { position = to, phase = TouchPhase.Ended });
            frame();
            Host.Touches();
            frame();
        }

        // A region of the interface that its script picks from the mouse (a 2D collider, as the world map's areas): on a
        // phone a finger is mouse button 0 too, pressed at the region's point on the interface camera's screen and lifted.
        static bool Mouse(Vector3 at, Action frame)
        {
            Host.MousePosition = at;
            Host.MouseButton(0, true);
            frame();
            Host.MouseButton(0, false);
            frame();
            return true;
        }

        // Where the main camera shows an active object of the world, at its feet: there the ray meets the ground
        // just behind it, not what stands further on (the touch takes the last actor hit, CheckTouchEvent).
        // Null when it is off the screen.
        static Vector2? PointOf(GameObject go)
        {
            if (go == null || !go.activeInHierarchy || Camera.main == null) return null;
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            if (p.z <= 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) return null;
            return new Vector2(p.x, p.y);
        }
    }
}
