// Stand-in for the Unity engine: WWW and WWWForm, doing real HTTP (and file:// reads) on a background thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly object gate = new object();
        volatile bool done;
        byte[] data = new byte[0];
        string err;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        HttpWebRequest request;
        long received, expected = -1;
        AssetBundle bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            ThreadPool.QueueUserWorkItem(_ => Fetch(postData, headers));
        }

        readonly string url;
        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
        public float progress { get { return done ? 1f : expected > 0 ? Math.Min(0.99f, (float)Interlocked.Read(ref received) / expected) : 0f; } }
        public int bytesDownloaded { get { return (int)Interlocked.Read(ref received); } }
        public string error { get { lock (gate) return err; } }
        public byte[] bytes { get { lock (gate) return done ? data : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Dictionary<string, string> responseHeaders { get { lock (gate) return new Dictionary<string, string>(headers); } }
        public AssetBundle assetBundle
        {
            get
            {
                if (!done || err != null) return null;
                return bundle ?? (bundle = AssetBundle.LoadFromMemory(data));
            }
        }

        // A new texture of the image's size (read from a PNG header; pixels are not decoded).
        public Texture2D texture
        {
            get
            {
                byte[] b = bytes;
                bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G';
                Func<int, int> be = i => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
                return png ? new Texture2D(be(16), be(20)) : new Texture2D(8, 8);
            }
        }

        public void Dispose()
        {
            HttpWebRequest r;
            lock (gate) r = request;
            if (r != null && !done) try { r.Abort(); } catch (WebException) { }
        }

        void Fetch(byte[] postData, Dictionary<string, string> extra)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile)
                {
                    string path = uri != null && uri.IsFile ? uri.LocalPath : url;
                    if (!File.Exists(path)) { Fail("Couldn't open file " + path); return; }
                    byte[] file = File.ReadAllBytes(path);
                    Finish(file, null);
                    return;
                }
                if (uri.Scheme != "http" && uri.Scheme != "https") { Fail("Unsupported protocol"); return; }
                var req = (HttpWebRequest)WebRequest.Create(uri);
                lock (gate) request = req;
                req.Method = postData != null ? "POST" : "GET";
                // No time limits (the engine's WWW has none) and no pooled connection: Mono's HttpWebRequest leaves a
                // pending 100 s timer per request (its time limit, its idle wait) and an idle socket behind otherwise.
                req.Timeout = req.ReadWriteTimeout = req.ServicePoint.MaxIdleTime = Timeout.Infinite;
                req.KeepAlive = false;
                if (extra != null)
                    foreach (var kv in extra)
                    {
                        if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = kv.Value;
                        else if (string.Equals(kv.Key, "User-Agent", StringComparison.OrdinalIgnoreCase)) req.UserAgent = kv.Value;
                        else if (string.Equals(kv.Key, "Accept", StringComparison.OrdinalIgnoreCase)) req.Accept = kv.Value;
                        else req.Headers[kv.Key] = kv.Value;
                    }
                if (postData != null)
                {
                    if (req.ContentType == null) req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postData.Length;
                    using (Stream s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e) when (e.Response is HttpWebResponse) { resp = (HttpWebResponse)e.Response; }
                using (resp)
                {
                    lock (gate)
                        foreach (string k in resp.Headers.AllKeys) headers[k.ToUpperInvariant()] = resp.Headers[k];
                    lock (gate) headers["STATUS"] = "HTTP/" + resp.ProtocolVersion + " " + (int)resp.StatusCode + " " + resp.StatusDescription;
                    expected = resp.ContentLength;
                    var m = new MemoryStream();
                    using (Stream s = resp.GetResponseStream())
                    {
                        var buf = new byte[16384];
                        int n;
                        while ((n = s.Read(buf, 0, buf.Length)) > 0) { m.Write(buf, 0, n); Interlocked.Add(ref received, n); }
                    }
                    int code = (int)resp.StatusCode;
                    Finish(m.ToArray(), code >= 400 ? code + " " + resp.StatusDescription : null);
                }
            }
            catch (Exception e) { Fail(e.Message); }
        }

        void Finish(byte[] body, string error)
        {
            lock (gate) { data = body; err = error; received = body.Length; }
            done = true;
        }
        void Fail(string message) { Finish(new byte[0], message); }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-_.*".IndexOf(c) >= 0) sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '+') bytes.Add((byte)' ');
                else if (s[i] == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
                { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.AddRange(e.GetBytes(s[i].ToString()));
            }
            return e.GetString(bytes.ToArray());
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> fields = new List<KeyValuePair<string, byte[]>>();
        readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();
        readonly string boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { fields.Add(new KeyValuePair<string, byte[]>(fieldName, e.GetBytes(value ?? ""))); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            files.Add(Tuple.Create(fieldName, contents, fileName, mimeType));
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + boundary + "\"" }
                };
            }
        }

        public byte[] data
        {
            get
            {
                if (files.Count == 0)
                    return Encoding.ASCII.GetBytes(string.Join("&", fields.Select(f =>
                        WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.Value)))));
                var m = new MemoryStream();
                Action<string> put = s => { byte[] b = Encoding.UTF8.GetBytes(s); m.Write(b, 0, b.Length); };
                foreach (var f in fields)
                {
                    put("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n");
                    m.Write(f.Value, 0, f.Value.Length); put("\r\n");
                }
                foreach (var f in files)
                {
                    put("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item3 + "\"\r\nContent-Type: " + f.Item4 + "\r\n\r\n");
                    m.Write(f.Item2, 0, f.Item2.Length); put("\r\n");
                }
                put("--" + boundary + "--\r\n");
                return m.ToArray();
            }
        }
    }
}
