// Stand-in for the engine's host program: builds the scene, runs the frames and takes the
// console actions from standard input (see PlayerConsole).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The host keeps PlayerPrefs on disk between starts.
            EngineHost.PlayerPrefsFile = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
            PlayerScene.Start(args.Length > 0 ? args[0] : null);
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();
            while (true)
            {
                if (lines.TryTake(out string line, 10))
                {
                    string answer = PlayerConsole.Execute(line);
                    if (answer == null) break;
                    if (answer != "") Console.WriteLine(answer);
                }
                else if (lines.IsCompleted) break;
                EngineHost.Frame();
            }
            return 0;
        }
    }
}
