// Stand-in for the WebSocket wrapper class src uses (global namespace, Core/UnityClient.cs; not the original file):
// a real client over System.Net.WebSockets.ClientWebSocket. Connect() is a coroutine that ends when the socket is open
// or has failed; a background loop queues received text messages for RecvString (never blocks); `error` is set on
// failure and when the server closes (to the close reason when one is given).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class WebSocket
{
    static readonly List<WebSocket> open = new List<WebSocket>();

    readonly Uri url;
    readonly ClientWebSocket socket = new ClientWebSocket();
    readonly ConcurrentQueue<string> received = new ConcurrentQueue<string>();
    readonly CancellationTokenSource cts = new CancellationTokenSource();
    readonly object sendLock = new object();
    Task sendChain = Task.CompletedTask;
    volatile string _error;

    public WebSocket(Uri url) { this.url = url; }

    public string error => _error;

    public IEnumerator Connect()
    {
        lock (open) open.Add(this);
        var connect = socket.ConnectAsync(url, cts.Token);
        while (!connect.IsCompleted) yield return 0;
        if (connect.IsFaulted || connect.IsCanceled)
        {
            _error = connect.Exception?.GetBaseException().Message ?? "Connection failed";
            yield break;
        }
        Task.Run(ReceiveLoop);
    }

    async Task ReceiveLoop()
    {
        var buffer = new byte[16384];
        try
        {
            while (socket.State == WebSocketState.Open)
            {
                var ms = new MemoryStream();
                WebSocketReceiveResult r;
                do
                {
                    r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), cts.Token);
                    ms.Write(buffer, 0, r.Count);
                } while (!r.EndOfMessage);
                if (r.MessageType == WebSocketMessageType.Close)
                {
                    var reason = socket.CloseStatusDescription;
                    _error = string.IsNullOrEmpty(reason) ? "Connection closed (" + socket.CloseStatus + ")" : reason;
                    try { await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); } catch { }
                    return;
                }
                received.Enqueue(Encoding.UTF8.GetString(ms.ToArray()));
            }
        }
        catch (Exception e)
        {
            if (!cts.IsCancellationRequested && _error == null) _error = e.GetBaseException().Message;
        }
    }

    /// <summary>Sends in call order on a background chain; a failure sets error.</summary>
    public void SendString(string str)
    {
        var bytes = Encoding.UTF8.GetBytes(str);
        lock (sendLock)
            sendChain = sendChain.ContinueWith(_ =>
            {
                try { socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, cts.Token).GetAwaiter().GetResult(); }
                catch (Exception e) { if (_error == null && !cts.IsCancellationRequested) _error = e.GetBaseException().Message; }
            }, TaskScheduler.Default);
    }

    /// <summary>The next received text message, or null when none is waiting.</summary>
    public string RecvString() => received.TryDequeue(out var s) ? s : null;

    public void Close()
    {
        lock (open) open.Remove(this);
        Task.Run(async () =>
        {
            try
            {
                await sendChain;
                if (socket.State == WebSocketState.Open)
                    await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).WaitAsync(TimeSpan.FromSeconds(2));
            }
            catch { }
            cts.Cancel();
            socket.Dispose();
        });
    }

    /// <summary>Closes every socket still open (EngineHost.Reset).</summary>
    internal static void CloseAll()
    {
        WebSocket[] all;
        lock (open) { all = open.ToArray(); open.Clear(); }
        foreach (var w in all) { w.cts.Cancel(); try { w.socket.Abort(); w.socket.Dispose(); } catch { } }
    }
}
