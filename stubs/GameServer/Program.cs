// Stand-in for the game's server (not the real one): command-line entry point.
using System;
using System.Threading;

namespace GameServer
{
    internal static class Program
    {
        // GameServer [--port N] [--replies DIR] [--accounts FILE]
        private static int Main(string[] args)
        {
            int port = 8765;
            string replies = null, accounts = null;
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port" when next != null && int.TryParse(next, out port): i++; break;
                    case "--replies" when next != null: replies = next; i++; break;
                    case "--accounts" when next != null: accounts = next; i++; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--port N] [--replies DIR] [--accounts FILE]");
                        return 2;
                }
            }

            using (var host = new GameServerHost(replies, port, accounts))
            {
                Console.WriteLine("Replies from " + host.RepliesDir);
                Console.WriteLine("GameServer listening on " + host.Url);
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
                stop.Wait();
            }
            return 0;
        }
    }
}
