// Stand-in for UnityEngine (the Unity host is not available here): WWW doing real HTTP(S) and file reads on a background thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        readonly byte[] postData;
        readonly Dictionary<string, string> requestHeaders;
        volatile bool done;
        volatile float downloaded;
        byte[] data;
        string errorText;
        HttpWebRequest request;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            this.postData = postData;
            requestHeaders = headers;
            new Thread(Fetch) { IsBackground = true, Name = "WWW " + url }.Start();
        }

        public string url { get; }
        public bool isDone => done;
        public float progress => done ? 1f : downloaded;
        public string error => done ? errorText : null;
        public byte[] bytes => done && data != null ? data : new byte[0];
        public string text
        {
            get
            {
                var b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public void Dispose()
        {
            try { request?.Abort(); } catch (Exception) { }
        }

        void Fetch()
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    FetchHttp();
                else
                {
                    string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                    if (!File.Exists(path)) throw new FileNotFoundException("Couldn't open file " + path);
                    data = File.ReadAllBytes(path);
                }
            }
            catch (Exception e)
            {
                errorText = e.Message;
            }
            finally
            {
                done = true;
            }
        }

        void FetchHttp()
        {
            request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = postData != null ? "POST" : "GET";
            if (requestHeaders != null)
                foreach (var kv in requestHeaders)
                {
                    if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) request.ContentType = kv.Value;
                    else if (string.Equals(kv.Key, "User-Agent", StringComparison.OrdinalIgnoreCase)) request.UserAgent = kv.Value;
                    else request.Headers[kv.Key] = kv.Value;
                }
            if (postData != null)
            {
                if (request.ContentType == null) request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postData.Length;
                using (var s = request.GetRequestStream()) s.Write(postData, 0, postData.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse failed)
            {
                response = failed;
                errorText = (int)failed.StatusCode + " " + failed.StatusDescription;
            }
            using (response)
            {
                long total = response.ContentLength;
                using (var stream = response.GetResponseStream())
                using (var buffer = new MemoryStream())
                {
                    var chunk = new byte[16384];
                    int n;
                    while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        buffer.Write(chunk, 0, n);
                        if (total > 0) downloaded = Math.Min(0.99f, (float)buffer.Length / total);
                    }
                    data = buffer.ToArray();
                }
            }
        }
    }
}
