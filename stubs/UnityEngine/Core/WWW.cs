// Stand-in for UnityEngine.WWW (Unity engine, not available off-device): reads local files (file:// URLs
// or plain paths) at once; any other URL fails with an error, as there is no network here. It is done
// as soon as it is made, so the game's busy-waits on isDone end at once.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly byte[] _bytes = new byte[0];
        private AssetBundle _bundle;

        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? url.Substring(7) : url.Contains("://") ? null : url;
            if (path == null) error = "WWW: no network in the engine stand-in (" + url + ")";
            else if (!File.Exists(path)) error = "Couldn't open file " + path;
            else _bytes = File.ReadAllBytes(path);
        }

        public string url { get; }
        public string error { get; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public byte[] bytes { get { return _bytes; } }
        public string text { get { return new UTF8Encoding(false).GetString(_bytes).TrimStart('\uFEFF'); } }

        public AssetBundle assetBundle
        {
            get { return error != null ? null : _bundle ??= new AssetBundle { name = Path.GetFileName(url) }; }
        }

        public Texture2D textureNonReadable
        {
            get
            {
                var t = new Texture2D { name = Path.GetFileNameWithoutExtension(url) };
                t.LoadImage(_bytes);
                return t;
            }
        }

        public override bool keepWaiting { get { return false; } }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public void Dispose() { }
    }
}
