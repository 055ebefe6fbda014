// Stand-in for the game's update web server: serves the version, resource-list and server-list files,
// and each bundle as a zip archive of the named assets under Resources/.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;

namespace GameServer
{
    public class Http
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;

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
            byte[] data = Find(path);
            Console.WriteLine("[http] <- GET " + path + (data == null ? " (404)" : " (" + data.Length + " bytes)"));
            if (data == null) { ctx.Response.StatusCode = 404; return; }
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }

        // A file under Resources/ (the XML files also from XML/Local/), or a folder of it zipped as a bundle.
        byte[] Find(string path)
        {
            string name = Path.GetFileName(path), stem = Path.GetFileNameWithoutExtension(path);
            foreach (string p in new[] { path, Path.Combine("XML/Remote", name), Path.Combine("XML/Local", name), Path.Combine("XML/Local", stem + ".txt"), Path.Combine("XML/Local", stem + ".xml") })
            {
                string f = Path.Combine(root, p);
                if (File.Exists(f) && Inside(f)) return File.ReadAllBytes(f);
            }
            string dir = Path.Combine(root, Path.ChangeExtension(path, null));
            if (!Directory.Exists(dir)) dir = Path.Combine(root, stem);
            if (!Directory.Exists(dir) || !Inside(dir)) return null;
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    zip.CreateEntryFromFile(f, Path.GetRelativePath(dir, f).Replace('\\', '/'));
            return ms.ToArray();
        }

        bool Inside(string p) => Path.GetFullPath(p).StartsWith(root + Path.DirectorySeparatorChar);
    }
}
