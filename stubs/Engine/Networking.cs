// Stand-in for the engine's web requests (not the real engine): UnityEngine.Networking.UnityWebRequest over
// HttpClient (GET, POST of a WWWForm, text and texture downloads), UnityWebRequestAsyncOperation, DownloadHandler,
// DownloadHandlerTexture, UnityWebRequestTexture, and the older UnityEngine.WWW / WWWForm. The HTTP call runs on a
// background task; isDone turns true when it has finished and the results are read on the main thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    /// <summary>Starts a GET at once; a coroutine yielding it waits until it is done.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Networking.UnityWebRequest request;
        public WWW(string url) { request = Networking.UnityWebRequest.Get(url); request.SendWebRequest(); }
        public override bool keepWaiting => !request.isDone;
        public bool isDone => request.isDone;
        public string error => request.error;
        public string text => request.downloadHandler.text;
        public byte[] bytes => request.downloadHandler.data;
        public Texture2D texture { get { var t = new Texture2D(); t.LoadImage(bytes); return t; } }
        public void Dispose() => request.Dispose();
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>A texture of the downloaded PNG's size (pixels are not decoded); throws when the request failed.</summary>
        public static Texture2D GetContent(UnityWebRequest www)
        {
            if (www.error != null) throw new InvalidOperationException(www.error);
            var t = new Texture2D();
            t.LoadImage(www.downloadHandler.data);
            return t;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override bool isDone => webRequest.isDone;
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET", null, new DownloadHandlerTexture());
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient http = new HttpClient();

        readonly string method;
        readonly WWWForm form;
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        volatile bool done;
        string _error;

        internal UnityWebRequest(string url, string method, WWWForm form, DownloadHandler handler)
        {
            this.url = url; this.method = method; this.form = form; downloadHandler = handler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", null, new DownloadHandler());
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST", formData, new DownloadHandler());

        public string url { get; }
        public DownloadHandler downloadHandler { get; }
        public bool isDone => done;
        public string error => done ? _error : null;
        public long responseCode { get; private set; }

        /// <summary>
        /// In this stub a second call on the same object starts another HTTP call, while Unity
        /// throws an InvalidOperationException once a request has already been sent.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage resp = method == "POST"
                        ? await http.PostAsync(url, new FormUrlEncodedContent(form.fields), cts.Token)
                        : await http.GetAsync(url, cts.Token);
                    responseCode = (long)resp.StatusCode;
                    downloadHandler.bytes = await resp.Content.ReadAsByteArrayAsync();
                    if (!resp.IsSuccessStatusCode) _error = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
                catch (OperationCanceledException) when (cts.IsCancellationRequested) { _error = "Request aborted"; }
                catch (Exception e) { _error = e is HttpRequestException ? "Cannot connect to destination host" : e.Message; }
                done = true;
            });
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        public void Abort() { cts.Cancel(); }
        public void Dispose() { if (!done) cts.Cancel(); }
    }
}
