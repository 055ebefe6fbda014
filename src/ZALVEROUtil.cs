// Stands in for the missing ZALVEROUtil: conversions of table text and walks over collections and transforms.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class ZALVEROUtil
{
    /// <summary>Text that is not a whole number gives 0.</summary>
    public static int ToInt(object value)
    {
        int i;
        return int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
    }

    public static float ToFloat(object value)
    {
        float f;
        return float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
    }

    public static T ToEnum<T>(string text)
    {
        return (T)Enum.Parse(typeof(T), text, true);
    }

    public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
    {
        foreach (T item in items)
            action(item);
    }

    /// <summary>The first descendant (depth first) named name, else what Transform.Find gives.</summary>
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
