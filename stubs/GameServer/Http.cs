// Stand-in for the game's update web server: serves the version and server-list files (Resources/XML/Local),
// the resource list (Res.xml) made from the bundles, and the bundles: zip archives of the named assets under
// Resources/ (each XML table as Resource/XML/Client|Server/<name>, AllResource as Resource/XML/resXML,
// PreLoadRes as Resource/XML/preloadXML; any other folder of Resources/ as <folder>.unity3d).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    public class Http
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;
        Dictionary<string, byte[]> bundles;

        public Http(int port, string resources)
        {
            root = Path.GetFullPath(resources);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static string FindResources()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && File.Exists(Path.Combine(d.FullName, "Game.slnx")))
                    return Path.Combine(d.FullName, "Resources");
            return Path.GetFullPath("Resources");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    try { Serve(ctx); } catch (Exception e) { Console.WriteLine("[http] " + e.Message); }
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            byte[] data;
            lock (this) data = Find(path);
            Console.WriteLine("[http] <- GET " + path + (data == null ? " (404)" : " (" + data.Length + " bytes)"));
            if (data == null) { ctx.Response.StatusCode = 404; return; }
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }

        byte[] Find(string path)
        {
            bundles ??= MakeBundles();
            if (path == "Res.xml") return Manifest();
            string key = Regex.Replace(path, "^Resource_[^/]*/", "Resource/");
            if (key.EndsWith(".unity3d") && bundles.TryGetValue(key.Substring(0, key.Length - 8), out byte[] b)) return b;
            string name = Path.GetFileName(path), stem = Path.GetFileNameWithoutExtension(path);
            foreach (string p in new[] { Path.Combine("XML/Local", name), Path.Combine("XML/Local", stem + ".xml"), path })
            {
                string f = Path.Combine(root, p);
                if (File.Exists(f) && Inside(f)) return File.ReadAllBytes(f);
            }
            string dir = Path.Combine(root, Path.ChangeExtension(path, null));
            if (!Directory.Exists(dir) || !Inside(dir)) return null;
            return Zip(Directory.GetFiles(dir, "*", SearchOption.AllDirectories).ToDictionary(f => Path.GetRelativePath(dir, f).Replace('\\', '/'), f => f));
        }

        Dictionary<string, byte[]> MakeBundles()
        {
            var b = new Dictionary<string, byte[]>();
            foreach (string group in new[] { "Client", "Server" })
            {
                string dir = Path.Combine(root, "XML", group);
                if (!Directory.Exists(dir)) continue;
                foreach (string f in Directory.GetFiles(dir, "*.xml"))
                    b["Resource/XML/" + group + "/" + Path.GetFileNameWithoutExtension(f)] = Zip(new Dictionary<string, string> { { Path.GetFileName(f), f } });
            }
            string war = Path.Combine(root, "XML/Server/FamilyConfig.xml");   // its war week moved to the stand-in's war day
            if (File.Exists(war)) b["Resource/XML/Server/FamilyConfig"] = Zip("FamilyConfig.xml", Encoding.UTF8.GetBytes(FamilyArea.WarWeek(File.ReadAllText(war))));
            Add(b, "Resource/XML/resXML", "XML/Client/AllResource.xml");
            Add(b, "Resource/XML/preloadXML", "XML/PreLoadRes.xml");
            return b;
        }

        void Add(Dictionary<string, byte[]> b, string key, string file)
        {
            string f = Path.Combine(root, file);
            if (File.Exists(f)) b[key] = Zip(new Dictionary<string, string> { { Path.GetFileName(f), f } });
        }

        static byte[] Zip(string name, byte[] data)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                ZipArchiveEntry z = zip.CreateEntry(name);
                z.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using (Stream s = z.Open()) s.Write(data);
            }
            return ms.ToArray();
        }

        // The same files give the same bytes, so the manifest's md5 stays valid across runs.
        static byte[] Zip(Dictionary<string, string> entries)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                foreach (var e in entries.OrderBy(e => e.Key, StringComparer.Ordinal))
                {
                    ZipArchiveEntry z = zip.CreateEntry(e.Key);
                    z.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                    using (Stream s = z.Open()) s.Write(File.ReadAllBytes(e.Value));
                }
            return ms.ToArray();
        }

        byte[] Manifest()
        {
            string v = "1.0.0", vf = Path.Combine(root, "XML/Local/Version.xml");
            if (File.Exists(vf)) { Match m = Regex.Match(File.ReadAllText(vf), "Version=\"(.*?)\""); if (m.Success) v = m.Groups[1].Value; }
            var sb = new StringBuilder("<Resources Version=\"" + v + "\">\n");
            foreach (var b in bundles.OrderBy(b => b.Key, StringComparer.Ordinal))
            {
                string md5 = Convert.ToHexString(MD5.HashData(b.Value)).ToLowerInvariant();
                int slash = b.Key.LastIndexOf('/');
                sb.Append("  <Resource ID=\"" + b.Key.Substring(slash + 1) + "\" Path=\"" + b.Key.Substring(0, slash) + "\" Size=\"" + b.Value.Length +
                          "\" Md5=\"" + md5 + "\" DecompressMd5=\"" + md5 + "\" />\n");
            }
            return Encoding.UTF8.GetBytes(sb.Append("</Resources>\n").ToString());
        }

        bool Inside(string p) => Path.GetFullPath(p).StartsWith(root + Path.DirectorySeparatorChar);
    }
}
