// Stand-in for NGUI's helpers and data: NGUITools, NGUIMath, NGUIText, RealTime, UIAtlas,
// UISpriteData, UIFont, BMSymbol.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static T FindInParents<T>(this GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T[] c = t.gameObject.GetComponents<T>();
            if (c.Length > 0) return c[0];
        }
        return null;
    }

    public static T FindInParents<T>(Transform trans) where T : Component { return trans == null ? null : FindInParents<T>(trans.gameObject); }

    public static GameObject AddChild(GameObject parent) { return AddChild(parent, null); }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        if (prefab != null) go.name = prefab.name;
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj) { if (obj != null) Object.DestroyImmediate(obj); }
    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
    public static void SetActiveSelf(GameObject go, bool state) { if (go != null) go.SetActive(state); }
    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

    public static void SetActiveChildren(GameObject go, bool state)
    {
        foreach (Transform t in go.transform) t.gameObject.SetActive(state);
    }

    public static int CalculateRaycastDepth(GameObject go)
    {
        UIWidget[] ws = go.GetComponentsInChildren<UIWidget>();
        if (ws.Length == 0) return 0;
        int depth = int.MaxValue;
        foreach (UIWidget w in ws) if (w.enabled) depth = System.Math.Min(depth, w.depth);
        return depth == int.MaxValue ? 0 : depth;
    }

    public static void MakePixelPerfect(Transform t)
    {
        foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>()) w.MakePixelPerfect();
    }

    /// <summary>
    /// Empty body here; NGUI tells each widget under go that its parent changed.
    /// </summary>
    public static void MarkParentAsChanged(GameObject go) { }
}

public static class NGUIMath
{
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 c in w.worldCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(c);
                if (!any) { min = max = p; any = true; continue; }
                min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
                max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

public static class NGUIText
{
    public static int fontSize = 16;
    public static float spacingX, spacingY;

    public static Vector2 CalculatePrintedSize(string text) { return CalculatePrintedSize(text, fontSize); }

    /// <summary>
    /// Every character counts as size plus spacingX wide and every line as size plus spacingY tall,
    /// where NGUI measures the glyphs of the current font; with no spacing, "ab\ncde" at size 16
    /// gives 48 by 32.
    /// </summary>
    public static Vector2 CalculatePrintedSize(string text, int size)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        string[] lines = text.Split('\n');
        int longest = 0;
        foreach (string l in lines) longest = Mathf.Max(longest, l.Length);
        return new Vector2(longest * (size + spacingX), lines.Length * (size + spacingY));
    }
}

public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
    /// <summary>
    /// Time.deltaTime is scaled by Time.timeScale, while NGUI's RealTime.deltaTime follows real
    /// time whatever the time scale.
    /// </summary>
    public static float deltaTime { get { return Time.deltaTime; } }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public Material spriteMaterial;

    /// <summary>
    /// An unknown name adds a new, empty sprite to spriteList and returns it here; NGUI's GetSprite
    /// returns null.
    /// </summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in spriteList) if (s.name == name) return s;
        UISpriteData sd = new UISpriteData { name = name };
        spriteList.Add(sd);
        return sd;
    }

    public List<string> GetListOfSprites()
    {
        List<string> l = new List<string>();
        foreach (UISpriteData s in spriteList) l.Add(s.name);
        return l;
    }
}

public class BMSymbol
{
    public string sequence;
    public string spriteName;
}

public class UIFont : MonoBehaviour
{
    List<BMSymbol> mSymbols = new List<BMSymbol>();
    public List<BMSymbol> symbols { get { return mSymbols; } }
    public UIAtlas atlas;
    public int defaultSize = 16;
}
