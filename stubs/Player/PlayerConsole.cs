// Stand-in for the engine host's input and screen (not part of the engine): the console actions
// click, type, show, wait, file and quit, one a line.
using System;
using System.Globalization;
using UnityEngine;

namespace Player
{
    public static class PlayerConsole
    {
        /// <summary>Runs one console line and returns what the screen answers (null for quit).</summary>
        public static string Execute(string line)
        {
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            switch (parts[0])
            {
                case "click":
                case "type":
                    if (parts.Length < 2) return "usage: " + parts[0] + " PATH" + (parts[0] == "type" ? " TEXT" : "");
                    GameObject target = EngineHost.Find(parts[1]);
                    if (target == null) return "no object " + parts[1];
                    if (parts[0] == "click") EngineHost.Click(target);
                    else EngineHost.Type(target, parts.Length > 2 ? parts[2] : "");
                    EngineHost.Frame();
                    return parts[0] + " " + parts[1];
                case "show":
                    GameObject root = parts.Length > 1 ? EngineHost.Find(parts[1]) : null;
                    if (parts.Length > 1 && root == null) return "no object " + parts[1];
                    return EngineHost.Show(root);
                case "wait":
                    EngineHost.Run(parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 1);
                    return "";
                case "file":
                    if (!NativeFileDialog.IsOpen) return "no file dialog is open";
                    string path = line.Trim().Substring(4).Trim();
                    NativeFileDialog.Answer(path);
                    EngineHost.Frame();
                    return "file " + path;
                case "quit":
                    return null;
                default:
                    return "unknown action " + parts[0] + " (click PATH, type PATH TEXT, show [PATH], wait SECONDS, file [PATH], quit)";
            }
        }
    }
}
