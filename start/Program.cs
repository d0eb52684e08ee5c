/*
 * Main sets the invariant culture and starts a background thread that queues standard-input lines.
 * It then builds the boot scene and steps frames until that scene asks to activate App-Master, and
 * swaps App-Master in. Each later pass steps one frame, prints any GUI change and runs at most one
 * queued command, so commands are at least a frame apart. When input ends, "quit" is queued and
 * the loop stops.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start program: runs the app as the Unity host would, at a steady frame rate, and takes a user's touches as
/// typed lines on standard input (see README.md). It prints a line whenever the screen or the open overlays change.
/// </summary>
public static class Program
{
    public const float FRAME_SECONDS = 1f / 30f;

    /// <summary>
    /// Filled by the reader thread and drained by the main loop; BlockingCollection lets both
    /// threads add and take without locks of their own.
    /// </summary>
    private static readonly BlockingCollection<string> lines = new BlockingCollection<string>();
    /// <summary>
    /// Last printed screen and overlay texts start null, so the first report prints both lines.
    /// </summary>
    private static string shownScreen;
    private static string shownOverlays;
    private static bool quitting;

    public static int Main(string[] zArgs)
    {
        // Invariant culture on this thread and on new threads keeps formatting and parsing
        // independent of the machine locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Thread reader = new Thread(ReadInput) { IsBackground = true };
        reader.Start();

        AppMaster.BuildBootScene();
        // Boot frames run until App-Master is requested with activation allowed; only then is the
        // boot scene unloaded.
        while (SceneManager.requestedScene != "App-Master" || !SceneManager.requestedSceneOperation.allowSceneActivation)
        {
            Frame();
        }
        UnityHost.UnloadScene();
        AppMaster.BuildAppMaster();

        while (!quitting)
        {
            Frame();
            ReportGuiState();
            // TryTake does not block, so frames keep running while no input waits.
            if (lines.TryTake(out string line))
            {
                Command(line.Trim());
            }
        }
        // Flushing first makes every printed line reach the output before the process exits.
        Console.Out.Flush();
        Environment.Exit(0);
        return 0;
    }

    private static void ReadInput()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            lines.Add(line);
        }
        // Reached when standard input closes, so a piped script ends the app after its last line.
        lines.Add("quit");
    }

    private static void Frame()
    {
        UnityHost.Step(FRAME_SECONDS);
        // The sleep after each step keeps the loop near real time: (int)(1/30 × 1000) is 33 ms per
        // frame.
        Thread.Sleep((int)(FRAME_SECONDS * 1000));
    }

    private static void Frames(float zSeconds)
    {
        // Frames are stepped until the time is covered: "wait 1" runs about 30 frames, give or
        // take one from float rounding.
        for (float t = 0f; t < zSeconds; t += FRAME_SECONDS)
        {
            Frame();
            ReportGuiState();
        }
    }

    private static void ReportGuiState()
    {
        // Null-conditional reads make this return quietly until StateManager and its app and GUI
        // state exist.
        GuiState gui = StateManager.Instance?.AppState?.GuiState;
        if (gui == null || gui.CurrentScreen == null)
        {
            return;
        }
        string screen = gui.CurrentScreen.ScreenType.ToString();
        if (screen != shownScreen)
        {
            shownScreen = screen;
            Console.WriteLine("SCREEN " + screen);
        }
        // Overlays are joined with spaces in container order; an empty set prints as "-".
        string overlays = string.Join(" ", gui.OverlayStateContainer.Overlays.Select(OverlayText));
        if (overlays != shownOverlays)
        {
            shownOverlays = overlays;
            Console.WriteLine("OVERLAYS " + (overlays.Length == 0 ? "-" : overlays));
        }
    }

    /// <summary> An overlay, with the mode its state shows it in where it has one (e.g. OPTIONS(FULL_SCREEN)). </summary>
    private static string OverlayText(GuiOverlayState zOverlay)
    {
        // Reflection looks for a Mode property on the concrete state type; only an enum value is
        // appended, so other overlays print just their type.
        object mode = zOverlay.GetType().GetProperty("Mode")?.GetValue(zOverlay);
        return zOverlay.OverlayType + (mode is Enum ? "(" + mode + ")" : "");
    }

    private static void Command(string zLine)
    {
        // Empty entries are dropped, so repeated spaces make no empty words; blank lines and lines
        // starting with # do nothing.
        string[] words = zLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            // The when guards send commands missing their arguments to the default case, which
            // echoes them after "?".
            case "click" when words.Length > 1:
                Touch.Click(words[1]);
                break;
            case "type" when words.Length > 1:
                // The text is everything after the target name, searched from index 5 to skip
                // "type ": "type nameField hello world" types "hello world" into nameField.
                Touch.Type(words[1], zLine.Substring(zLine.IndexOf(words[1], 5, StringComparison.Ordinal) + words[1].Length).TrimStart());
                break;
            case "drag" when words.Length > 3:
                // Both offsets are parsed with the invariant culture, so the decimal separator is
                // a dot.
                Touch.Drag(words[1], float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
                break;
            case "wait" when words.Length > 1:
                Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Touch.Show();
                break;
            case "back":
                // The back command presses Escape, the key Unity reports for the Android back
                // button.
                Input.PressKey(KeyCode.Escape);
                break;
            case "pause":
                UnityHost.SendApplicationPause(true);
                break;
            case "resume":
                UnityHost.SendApplicationPause(false);
                break;
            case "quit":
                // The quit message goes to the app first; the loop then ends after this command.
                UnityHost.SendApplicationQuit();
                quitting = true;
                break;
            default:
                Console.WriteLine("? " + zLine);
                break;
        }
        Console.Out.Flush();
    }
}
