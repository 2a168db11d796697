// Stand-in for Unity's WWW, WWWForm and Ping (the engine is not rebuilt): WWW does real HTTP with HttpClient in
// the background; the game server's host name game-server.example is mapped to the URL in env var GAME_SERVER_URL
// (or WWW.GameServerUrl); loopback hosts are reached as they are; every other host fails with
// "Cannot resolve destination host" and no traffic is sent, as does the game server's host while
// Application.internetReachability is NotReachable (the device is offline). A request starts when the WWW is made, as in Unity.
// Ping answers from Application.internetReachability and never contacts anything.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>Where game-server.example points when env var GAME_SERVER_URL is not set (e.g. "http://127.0.0.1:8765").</summary>
        public static string GameServerUrl;
        static int s_Pending;
        static readonly System.Threading.ManualResetEventSlim s_Answered = new System.Threading.ManualResetEventSlim(false);

        /// <summary>Waits until the web requests under way are answered, at most the given real time: the only
        /// server reached is on this machine, so its replies arrive within a frame whatever the machine's speed.</summary>
        internal static void WaitForPending(float seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            TimeSpan left;
            while (System.Threading.Volatile.Read(ref s_Pending) > 0 && (left = end - DateTime.UtcNow) > TimeSpan.Zero)
            {
                s_Answered.Reset();
                if (System.Threading.Volatile.Read(ref s_Pending) > 0) s_Answered.Wait(left);
            }
        }
        // No proxy: only loopback hosts are ever asked.
        static readonly HttpClient s_Client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        readonly string m_Url;
        volatile bool m_Done;
        string m_Error;
        byte[] m_Bytes = new byte[0];

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null, form != null ? form.headers : null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            string mapped;
            string err = Map(url, out mapped);
            if (err != null) { m_Error = err; m_Done = true; return; }
            System.Threading.Interlocked.Increment(ref s_Pending);
            Task.Run(async () =>
            {
                try
                {
                    HttpRequestMessage req;
                    if (postData != null)
                    {
                        req = new HttpRequestMessage(HttpMethod.Post, mapped);
                        ByteArrayContent content = new ByteArrayContent(postData);
                        content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                        req.Content = content;
                    }
                    else req = new HttpRequestMessage(HttpMethod.Get, mapped);
                    using (HttpResponseMessage resp = await s_Client.SendAsync(req))
                    {
                        m_Bytes = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode) m_Error = ((int)resp.StatusCode) + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    m_Error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
                }
                finally { m_Done = true; System.Threading.Interlocked.Decrement(ref s_Pending); s_Answered.Set(); }
            });
        }

        static string Map(string url, out string mapped)
        {
            mapped = null;
            Uri u;
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out u) || (u.Scheme != "http" && u.Scheme != "https"))
                return "Cannot resolve destination host";
            if (string.Equals(u.Host, "game-server.example", StringComparison.OrdinalIgnoreCase))
            {
                if (Application.internetReachability == NetworkReachability.NotReachable) return "Cannot resolve destination host";
                string baseUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
                if (string.IsNullOrEmpty(baseUrl)) baseUrl = GameServerUrl;
                if (string.IsNullOrEmpty(baseUrl)) return "Cannot resolve destination host";
                Uri b = new Uri(baseUrl);
                if (!b.IsLoopback) return "Cannot resolve destination host";
                mapped = new UriBuilder(u) { Scheme = b.Scheme, Host = b.Host, Port = b.Port }.Uri.AbsoluteUri;
                return null;
            }
            if (!u.IsLoopback) return "Cannot resolve destination host";
            mapped = u.AbsoluteUri;
            return null;
        }

        public override bool keepWaiting { get { return !m_Done; } }
        public bool isDone { get { return m_Done; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        public string text
        {
            get
            {
                if (!m_Done) return string.Empty;
                byte[] b = m_Bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public int size { get { return bytes.Length; } }
        public void Dispose() { }

        public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }

    public sealed class Ping
    {
        // Answered from Application.internetReachability: done at once when the device has a network, never done
        // when it has none (the callers then time out); no address is ever contacted.
        readonly bool m_Done = Application.internetReachability != NetworkReachability.NotReachable;
        public Ping(string address) { }
        public bool isDone { get { return m_Done; } }
        public int time { get { return m_Done ? 0 : -1; } }
    }
}
