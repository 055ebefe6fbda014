/*
 * Keeps a static id-to-value registry per type argument T, so each MetaData<T> has its own
 * dictionary shared by all callers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MetaData<T> {
    public MetaData() { }
    private static Dictionary<string, T> datas = new Dictionary<string, T>();

    internal static void Clear() {
        datas.Clear();
    }

    internal static void Removedata(string id, T t) {
        datas.Remove(id);
    }

    /// <summary>
    /// Removing first makes adding an existing id overwrite it instead of throwing.
    /// </summary>
    internal static void AddMetadata(string id, T t) {
        datas.Remove(id);
        datas.Add(id, t);
    }

    /// <summary>
    /// Unknown ids yield default(T).
    /// </summary>
    internal static T GetMetadata(string id) {
        T v;
        if (datas.TryGetValue(id, out v)) {
            return v;
        } else {
            return default(T);
        }
    }

    internal static List<T> GetList() {
        return datas.Values.ToList();
    }

    internal static List<string> GetIds() {
        return datas.Keys.ToList();
    }
}
