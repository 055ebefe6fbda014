// Stand-in for the Unity engine: how the host side turns files into assets.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine.Internal
{
    public static partial class Host
    {
        static readonly string[] textExtensions = { ".txt", ".xml", ".bytes", ".json", ".csv", ".html", ".htm", ".yaml" };

        internal static bool IsText(string file) => textExtensions.Contains(Path.GetExtension(file).ToLowerInvariant());
        // What LoadAll lists: text files, and empty .prefab placeholders (each a blank prefab named like the file).
        internal static bool IsListed(string file) => IsText(file) || Path.GetExtension(file).Equals(".prefab", StringComparison.OrdinalIgnoreCase);

        internal static string Decode(byte[] data)
        {
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) return Encoding.UTF8.GetString(data, 3, data.Length - 3);
            return Encoding.UTF8.GetString(data);
        }

        // A file's asset: text files as TextAsset; anything else a TextAsset of its bytes too.
        internal static Object MakeAsset(string name, string extension, byte[] data)
        {
            if (extension.Equals(".prefab", StringComparison.OrdinalIgnoreCase)) return BlankPrefab(name);
            return new TextAsset(name, data);
        }

        // Resources.Load: a shipped text file by its path without extension; else, where a prefab is asked for, a blank placeholder.
        internal static Object LoadAsset(string pathNoExt, string name, Type type)
        {
            var dir = Path.GetDirectoryName(pathNoExt);
            if (Directory.Exists(dir))
            {
                var file = textExtensions.Select(e => pathNoExt + e).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(name, File.ReadAllBytes(file));
            }
            if (type != typeof(Object) && type != typeof(GameObject)) return null;
            var blank = BlankPrefab(name);
            // A pet's model is rigged with the seat that a rider is put on, found by name (Dummy_Mount).
            if (pathNoExt.Replace('\\', '/').Contains("Character/player/pet/")) BlankChild(blank, "Dummy_Mount", 0);
            return blank;
        }
    }
}
