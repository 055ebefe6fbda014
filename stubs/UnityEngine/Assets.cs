// Stand-in for the Unity engine: TextAsset, Resources (from the player's Resources folder) and AssetBundle (a zip of named assets).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UnityEngine.Internal;

namespace UnityEngine
{
    /// <summary>
    /// AssetBundle reads a zip archive instead of Unity's bundle format, and every request here is
    /// complete at once, unlike Unity, where it finishes over later frames.
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() { data = new byte[0]; }
        internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
        public string text => Host.Decode(data);
        public byte[] bytes => data;
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Replace('\\', '/');
            if (loaded.TryGetValue(path, out var o) && o && systemTypeInstance.IsInstanceOfType(o)) return o;
            o = Host.LoadAsset(Path.Combine(Host.ResourcesFolder, path), Path.GetFileName(path), systemTypeInstance);
            if (o != null) loaded[path] = o;
            return o;
        }
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(Host.ResourcesFolder, path ?? "");
            if (!Directory.Exists(dir)) return new Object[0];
            var l = new List<Object>();
            foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(Host.IsListed).OrderBy(f => f, StringComparer.Ordinal))
            {
                var rel = Path.GetRelativePath(Host.ResourcesFolder, f).Replace('\\', '/');
                var o = Load(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length), systemTypeInstance);
                if (o != null && systemTypeInstance.IsInstanceOfType(o)) l.Add(o);
            }
            return l.ToArray();
        }
        public static void UnloadAsset(Object assetToUnload) { foreach (var k in loaded.Where(p => p.Value == assetToUnload).Select(p => p.Key).ToList()) loaded.Remove(k); }
        internal static void Clear() => loaded.Clear();
        /// <summary>
        /// Reports done at once and frees nothing, while Unity unloads unreferenced assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
    }

    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(byte[] zip)
        {
            using (var a = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                foreach (var e in a.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using (var s = e.Open()) { var m = new MemoryStream(); s.CopyTo(m); entries[e.FullName.Replace('\\', '/')] = m.ToArray(); }
                }
        }
        static AssetBundle Open(byte[] data)
        {
            // Data that is not a zip archive logs this error and yields null.
            try { return data == null ? null : new AssetBundle(data); }
            catch (InvalidDataException) { Debug.LogError("The AssetBundle could not be loaded because it is not compatible."); return null; }
        }

        public static AssetBundle CreateFromFile(string path) => File.Exists(path) ? Open(File.ReadAllBytes(path)) : null;
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) => Open(binary);
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) => new AssetBundleCreateRequest(Open(binary));

        // An asset name matches an entry by its path without extension, or its file name without extension.
        string Entry(string name)
        {
            if (entries.ContainsKey(name)) return name;
            foreach (var k in entries.Keys)
            {
                var noExt = k.Substring(0, k.Length - Path.GetExtension(k).Length);
                if (string.Equals(noExt, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileName(noExt), name, StringComparison.OrdinalIgnoreCase)) return k;
            }
            return null;
        }
        public Object Load(string name) => Load(name, typeof(Object));
        public Object Load(string name, Type type)
        {
            var key = Entry(name);
            if (key == null) return null;
            if (!cache.TryGetValue(key, out var o))
                cache[key] = o = Host.MakeAsset(Path.GetFileNameWithoutExtension(key), Path.GetExtension(key), entries[key]);
            return type.IsInstanceOfType(o) ? o : null;
        }
        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest(Load(name, type));
        public Object[] LoadAll() => LoadAll(typeof(Object));
        public Object[] LoadAll(Type type) => entries.Keys.Select(k => Load(k, type)).Where(o => o != null).ToArray();
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in cache.Values) o.destroyed = true;
            cache.Clear();
            destroyed = true;
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; done = true; }
        public AssetBundle assetBundle { get; }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) { this.asset = asset; done = true; }
        public Object asset { get; }
    }
}
