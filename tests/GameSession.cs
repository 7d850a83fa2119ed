using System;
using System.IO;
using System.Linq;
using GameServer;
using Player;
using TMPro;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// Starts the game as the Player does, against an in-process GameServer on a free loopback port,
    /// and drives it through the Player's console actions.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        public GameServerHost Server { get; }

        /// <param name="firstFrameDelay">Seconds the first frame comes late, as on a loaded machine.</param>
        public GameSession(string repliesDir = null, double firstFrameDelay = 0)
        {
            Server = new GameServerHost(repliesDir) { Log = null };
            Environment.SetEnvironmentVariable("GAME_URL", Server.Url);
            Environment.SetEnvironmentVariable("WS_URL", Server.WsUrl);
            PlayerScene.Start();
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(firstFrameDelay));
            // Every prefab starts active; the login state hides the rest and shows the login panel.
            Assert(EngineHost.RunUntil(() => Active("ui/LOGIN") && !Active("ui/HUD"), 20), "the login panel never showed");
        }

        /// <summary>A reply folder holding only the state (none for ""), the accounts and the catalogue, so commands stay pending orders.</summary>
        public static string QuietReplies(string state = null)
        {
            string dir = Directory.CreateTempSubdirectory("replies").FullName, defaults = GameServerHost.DefaultRepliesDir();
            File.Copy(Path.Combine(defaults, "accounts.txt"), Path.Combine(dir, "accounts.txt"));
            Directory.CreateDirectory(Path.Combine(dir, "stat"));
            File.Copy(Path.Combine(defaults, "stat", "artifacts.json"), Path.Combine(dir, "stat", "artifacts.json"));
            if (state != "") File.WriteAllText(Path.Combine(dir, "STATE.json"), state ?? File.ReadAllText(Path.Combine(defaults, "STATE.json")));
            return dir;
        }

        public string Do(string line) => PlayerConsole.Execute(line);

        public static bool Active(string path) => EngineHost.Find(path)?.activeInHierarchy == true;

        public static string Text(string path) => EngineHost.Find(path).GetComponent<TMP_Text>().text;

        public bool WaitFor(Func<bool> condition, double seconds = 10) => EngineHost.RunUntil(condition, seconds);

        /// <summary>Logs in through the login panel and waits for the first screen (the HUD).</summary>
        public void LogIn(string login = "captain", string password = "secret")
        {
            Do("type ui/LOGIN/loginInputField " + login);
            Do("type ui/LOGIN/passwordInputField " + password);
            Do("click ui/LOGIN/loginButton");
            Assert(WaitFor(() => Active("ui/HUD")), "the HUD never showed");
        }

        /// <summary>Waits until the server has received the command.</summary>
        public bool Received(string command, double seconds = 5) => WaitFor(() => Server.Received.Contains(command), seconds);

        private static void Assert(bool condition, string message)
        {
            if (!condition) throw new Exception(message);
        }

        public void Dispose()
        {
            EngineHost.Reset();
            Server.Dispose();
        }
    }
}
