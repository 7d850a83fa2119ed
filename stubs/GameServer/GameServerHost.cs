// Stand-in for the game's server (not the real one): WebSocket and HTTP on 127.0.0.1, replies read from a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// One listener on http://127.0.0.1:Port/ that serves the game's WebSocket (any path, /ws/ by the
    /// client) and its HTTP requests. Replies come from files in RepliesDir, read at request time.
    /// Reply text may hold {{BASE_URL}} (http://127.0.0.1:Port/) and {{WS_URL}}, replaced when sent.
    /// </summary>
    public class GameServerHost : IDisposable
    {
        public const string WrongLogin = "Wrong login or password";

        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private readonly List<string> _received = new List<string>();
        private readonly List<string> _httpRequests = new List<string>();
        private readonly List<Session> _sessions = new List<Session>();
        private volatile bool _disposed;

        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port + "/";
        public string WsUrl => "ws://127.0.0.1:" + Port + "/ws/";
        public string RepliesDir { get; }
        /// <summary>Lines "login password". When the file does not exist every login is accepted.</summary>
        public string AccountsFile { get; }
        /// <summary>Where the server prints what it receives; set to null for silence.</summary>
        public Action<string> Log { get; set; } = Console.WriteLine;

        public IReadOnlyList<string> Received { get { lock (_lock) return _received.ToArray(); } }
        public IReadOnlyList<string> HttpRequests { get { lock (_lock) return _httpRequests.ToArray(); } }

        public GameServerHost(string repliesDir = null, int port = 0, string accountsFile = null)
        {
            RepliesDir = Path.GetFullPath(repliesDir ?? DefaultRepliesDir());
            AccountsFile = Path.GetFullPath(accountsFile ?? Path.Combine(RepliesDir, "accounts.txt"));
            for (int attempt = 0; ; attempt++)
            {
                int p = port != 0 ? port : FreePort();
                _listener.Prefixes.Clear();
                _listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    _listener.Start();
                    Port = p;
                    break;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 20)
                {
                    // The free port was taken between the probe and the start: try another.
                }
            }
            Task.Run(AcceptLoop);
        }

        /// <summary>stubs/GameServer/replies: next to this project's source, else searched up from the
        /// current and the executable's folders.</summary>
        public static string DefaultRepliesDir()
        {
            var candidates = new List<string>();
            string src = typeof(GameServerHost).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .FirstOrDefault(a => a.Key == "GameServerSourceDir")?.Value;
            if (!string.IsNullOrEmpty(src)) candidates.Add(Path.Combine(src, "replies"));
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    candidates.Add(Path.Combine(dir.FullName, "stubs", "GameServer", "replies"));
                    candidates.Add(Path.Combine(dir.FullName, "replies"));
                }
            }
            return candidates.FirstOrDefault(d => File.Exists(Path.Combine(d, "STATE.json")))
                   ?? candidates[0];
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int p = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return p;
        }

        private void Print(string line)
        {
            try { Log?.Invoke(line); } catch { }
        }

        private async Task AcceptLoop()
        {
            while (!_disposed)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch { if (_disposed) return; continue; }
                _ = Task.Run(() => HandleContext(ctx));
            }
        }

        private async Task HandleContext(HttpListenerContext ctx)
        {
            try
            {
                if (ctx.Request.IsWebSocketRequest)
                {
                    var wsCtx = await ctx.AcceptWebSocketAsync(null);
                    await RunSession(new Session(wsCtx.WebSocket));
                }
                else
                {
                    HandleHttp(ctx);
                }
            }
            catch (Exception e)
            {
                if (!_disposed) Print("! " + e.GetType().Name + ": " + e.Message);
                try { ctx.Response.Abort(); } catch { }
            }
        }

        // ---------------------------------------------------------------- WebSocket

        private sealed class Session
        {
            public readonly WebSocket Socket;
            public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
            public Session(WebSocket socket) { Socket = socket; }
        }

        private async Task RunSession(Session s)
        {
            lock (_lock) _sessions.Add(s);
            try
            {
                var buffer = new byte[64 * 1024];
                var message = new MemoryStream();
                while (s.Socket.State == WebSocketState.Open || s.Socket.State == WebSocketState.CloseSent)
                {
                    var r = await s.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        if (s.Socket.State == WebSocketState.CloseReceived)
                            await s.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        break;
                    }
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    string command = Encoding.UTF8.GetString(message.ToArray());
                    message.SetLength(0);
                    await HandleCommand(s, command);
                }
            }
            catch (Exception) { /* the client went away */ }
            finally
            {
                lock (_lock) _sessions.Remove(s);
                s.Socket.Dispose();
            }
        }

        private async Task HandleCommand(Session s, string command)
        {
            lock (_lock) _received.Add(command);
            Print("> " + command);

            if (command.StartsWith("YARR ", StringComparison.Ordinal) || command == "YARR")
            {
                string[] parts = command.Split(new[] { ' ' }, 3);
                string login = parts.Length > 1 ? parts[1] : "";
                string password = parts.Length > 2 ? parts[2] : "";
                if (CheckAccount(login, password))
                    await SendTo(s, "OK");
                else
                    await CloseSession(s, WrongLogin);
                return;
            }

            string file = FindReplyFile(command);
            if (file == null)
            {
                Print("  (no reply file for this command)");
                return;
            }
            foreach (string m in ReadMessages(file))
                await SendTo(s, m);
        }

        private bool CheckAccount(string login, string password)
        {
            if (!File.Exists(AccountsFile)) return true;
            foreach (string raw in File.ReadAllLines(AccountsFile))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2 && parts[0] == login && parts[1].Trim() == password) return true;
            }
            return false;
        }

        /// <summary>
        /// The reply file of a command: the trimmed command with spaces as '_' (NAV F -> NAV_F.json), else
        /// the same with fewer words, down to the first word (BUY SHOP AF 1 1 -> BUY_SHOP_AF_1_1.json,
        /// BUY_SHOP_AF_1.json, BUY_SHOP_AF.json, BUY_SHOP.json, BUY.json). Null when none exists.
        /// </summary>
        public string FindReplyFile(string command)
        {
            string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int n = words.Length; n >= 1; n--)
            {
                string name = string.Join("_", words, 0, n);
                if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("..")) continue;
                string path = Path.Combine(RepliesDir, name + ".json");
                if (File.Exists(path)) return path;
            }
            return null;
        }

        /// <summary>A file holding a JSON object is one message; a JSON array of objects is several.</summary>
        public IReadOnlyList<string> ReadMessages(string file)
        {
            var result = new List<string>();
            try
            {
                string text = Substitute(File.ReadAllText(file));
                JToken token;
                using (var reader = new JsonTextReader(new StringReader(text))
                       { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
                    token = JToken.ReadFrom(reader);
                if (token is JArray array)
                    result.AddRange(array.Select(t => t.ToString(Formatting.None)));
                else
                    result.Add(token.ToString(Formatting.None));
            }
            catch (Exception e)
            {
                Print("! bad reply file " + file + ": " + e.Message);
            }
            return result;
        }

        private string Substitute(string text) =>
            text.Replace("{{BASE_URL}}", Url).Replace("{{WS_URL}}", WsUrl);

        private async Task SendTo(Session s, string message)
        {
            await s.SendLock.WaitAsync();
            try
            {
                if (s.Socket.State != WebSocketState.Open) return;
                await s.Socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)),
                    WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception) { }
            finally { s.SendLock.Release(); }
        }

        private async Task CloseSession(Session s, string reason)
        {
            Print("  closing connection: " + reason);
            await s.SendLock.WaitAsync();
            try
            {
                if (s.Socket.State == WebSocketState.Open || s.Socket.State == WebSocketState.CloseReceived)
                    await s.Socket.CloseOutputAsync(WebSocketCloseStatus.PolicyViolation, reason, CancellationToken.None);
            }
            catch (Exception) { }
            finally { s.SendLock.Release(); }
            // A client that never answers the close is dropped after a while.
            _ = Task.Delay(3000).ContinueWith(_ =>
            {
                try { if (s.Socket.State != WebSocketState.Closed) s.Socket.Abort(); } catch { }
            });
        }

        private Session[] Sessions() { lock (_lock) return _sessions.ToArray(); }

        /// <summary>Pushes one text message (sent as is, {{BASE_URL}} replaced) to every connected client.</summary>
        public void Send(string message)
        {
            string m = Substitute(message);
            Task.WaitAll(Sessions().Select(s => SendTo(s, m)).ToArray(), 5000);
        }

        /// <summary>Closes every connection with that reason (the client sees it as its error text).</summary>
        public void CloseClients(string reason)
        {
            Task.WaitAll(Sessions().Select(s => CloseSession(s, reason)).ToArray(), 5000);
        }

        // ---------------------------------------------------------------- HTTP

        private void HandleHttp(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string entry = req.HttpMethod + " " + req.RawUrl;
            if (req.HttpMethod == "POST" && req.HasEntityBody)
            {
                using (var reader = new StreamReader(req.InputStream, req.ContentEncoding ?? Encoding.UTF8))
                    entry += " " + reader.ReadToEnd();
            }
            lock (_lock) _httpRequests.Add(entry);
            Print("> HTTP " + entry);

            string path = Uri.UnescapeDataString(req.Url.AbsolutePath);
            byte[] body = null;
            string type = "application/octet-stream";

            if (req.HttpMethod == "POST" && path.EndsWith("/report.php", StringComparison.OrdinalIgnoreCase))
            {
                string file = new[] { "report.txt", "report.json" }.Select(f => Path.Combine(RepliesDir, f))
                    .FirstOrDefault(File.Exists);
                body = file != null ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes("OK");
                type = "text/plain; charset=utf-8";
            }
            else if (req.HttpMethod == "GET" && (path == "/stat" || path == "/stat/" || path.EndsWith("/stat/")))
            {
                string view = req.QueryString["view"] ?? "";
                string file = Path.Combine(RepliesDir, "stat", view + ".json");
                if (view.Length > 0 && view.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-') && File.Exists(file))
                {
                    body = Encoding.UTF8.GetBytes(Substitute(File.ReadAllText(file)));
                    type = "application/json; charset=utf-8";
                }
            }
            else if (req.HttpMethod == "GET" || req.HttpMethod == "HEAD")
            {
                string httpRoot = Path.GetFullPath(Path.Combine(RepliesDir, "http"));
                string file = Path.GetFullPath(Path.Combine(httpRoot, path.TrimStart('/')));
                if (file.StartsWith(httpRoot + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    body = File.ReadAllBytes(file);
                    type = ContentType(file);
                }
                else if (IsImagePath(path))
                {
                    body = BlankPng.Bytes;
                    type = "image/png";
                }
            }

            var resp = ctx.Response;
            if (body == null)
            {
                resp.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("not found");
                type = "text/plain";
                Print("  404");
            }
            resp.ContentType = type;
            resp.ContentLength64 = body.Length;
            if (req.HttpMethod != "HEAD") resp.OutputStream.Write(body, 0, body.Length);
            resp.Close();
        }

        private static bool IsImagePath(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".svg") return true;
            return path.Split('/').Any(p => p.Equals("images", StringComparison.OrdinalIgnoreCase)
                                            || p.Equals("img", StringComparison.OrdinalIgnoreCase));
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".json": return "application/json; charset=utf-8";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".svg": return "image/svg+xml";
                case ".txt": case ".php": return "text/plain; charset=utf-8";
                case ".html": case ".htm": return "text/html; charset=utf-8";
                default: return "application/octet-stream";
            }
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            foreach (var s in Sessions())
            {
                try { s.Socket.Abort(); } catch { }
            }
            try { _listener.Stop(); _listener.Close(); } catch { }
        }
    }
}
