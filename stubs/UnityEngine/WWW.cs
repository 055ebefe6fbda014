// Stand-in for the Unity engine: WWW (file:// and http:// fetched for real).
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Internal;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> task;
        AssetBundle bundle;

        public WWW(string url)
        {
            this.url = url;
            task = Fetch(url);
        }

        static async Task<byte[]> Fetch(string url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) url = url.Substring(4).Replace("/!/", "/").Replace("!/", "/");
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                var path = Uri.UnescapeDataString(url.Substring(7));
                if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
                return await Task.Run(() => File.ReadAllBytes(path));
            }
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                using (var r = await http.GetAsync(url))
                {
                    if (!r.IsSuccessStatusCode) throw new HttpRequestException((int)r.StatusCode + " " + r.ReasonPhrase);
                    return await r.Content.ReadAsByteArrayAsync();
                }
            }
            if (File.Exists(url)) return await Task.Run(() => File.ReadAllBytes(url));
            throw new InvalidOperationException("<url> malformed");
        }

        public string url { get; }
        public bool isDone => task.IsCompleted;
        /// <summary>
        /// Reads 0.5 until the task ends, while Unity reports actual download progress.
        /// </summary>
        public float progress => isDone ? 1 : 0.5f;
        public string error
        {
            get
            {
                if (!task.IsCompleted || !task.IsFaulted) return null;
                var e = task.Exception.GetBaseException();
                return e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + url : e.Message;
            }
        }
        public byte[] bytes => isDone && error == null ? task.Result : new byte[0];
        public string text => Host.Decode(bytes);
        public AssetBundle assetBundle => bundle ?? (bundle = isDone && error == null ? AssetBundle.CreateFromMemoryImmediate(task.Result) : null);
        public void Dispose() { }
    }

    public sealed class Ping
    {
        public Ping(string address) { ip = address; }
        public string ip { get; }
        /// <summary>
        /// Always done with a fixed time of 1; Unity sends a real ping and measures the reply.
        /// </summary>
        public bool isDone => true;
        public int time => 1;
    }
}
