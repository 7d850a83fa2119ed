// Stand-in for the host's native open-file dialog (not part of the engine): the game opens it, and the
// host answers with the chosen path (the Player's `file PATH` action) or with none (cancelled).
using System;
using System.Collections;

public static class NativeFileDialog
{
    static string chosen;

    /// <summary>True while a dialog waits for the host's answer.</summary>
    public static bool IsOpen { get; private set; }

    /// <summary>Opens the dialog; the coroutine ends when the host answers and hands the path (null when cancelled) to onChosen.</summary>
    public static IEnumerator OpenFilePanel(string title, string extensions, Action<string> onChosen)
    {
        IsOpen = true;
        Console.Out.WriteLine("File dialog \"" + title + "\" (" + extensions + ") is open: answer with `file PATH`");
        while (IsOpen) yield return null;
        onChosen(chosen);
    }

    /// <summary>The host's answer: a path, or null or empty for cancel.</summary>
    public static void Answer(string path)
    {
        chosen = string.IsNullOrEmpty(path) ? null : path;
        IsOpen = false;
    }
}
