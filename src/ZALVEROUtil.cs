// Conversions of table text and walks over collections and
// transforms; ToInt and ForEach are also the extension methods text.ToInt() and items.ForEach(..).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class ZALVEROUtil
{
    /// <summary>Text that is not a whole number gives 0. Also called as text.ToInt().</summary>
    public static int ToInt(this string value)
    {
        int i;
        return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
    }

    public static float ToFloat(this string value)
    {
        float f;
        return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
    }

    public static T ToEnum<T>(string text)
    {
        return (T)Enum.Parse(typeof(T), text, true);
    }

    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (T item in items)
            action(item);
    }

    public static Transform GetChild(string name, Transform parent)
    {
        return Find(parent, t => t.name == name) ?? parent.Find(name);
    }

    public static Transform GetChildContanisName(string name, Transform parent)
    {
        return Find(parent, t => t.name.Contains(name));
    }

    private static Transform Find(Transform parent, Func<Transform, bool> match)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            Transform found = match(child) ? child : Find(child, match);
            if (found != null)
                return found;
        }
        return null;
    }
}
