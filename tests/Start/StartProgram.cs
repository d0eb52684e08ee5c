using System;
using System.Collections.Generic;
using System.IO;

// Runs the start program as a user does: a fresh process, lines typed on standard input, its printout read back.
// Run types a whole script at once; a test that must wait for something outside the program (the console stand-in)
// starts it, takes each Step once what it needs has happened, and Finishes it.
public sealed class StartProgram : TestProcess
{
    /// <summary>
    /// New for each instance, so tests don't share saved state. It stays the same for every run of
    /// one instance, so a later Run reads what an earlier one saved.
    /// </summary>
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));

    /// <summary> Settings (environment variables) of the runs, e.g. APP_TELEMETRY_URL. </summary>
    public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

    private int marks;

    public void Start(params string[] zArgs)
    {
        Dictionary<string, string> settings = new Dictionary<string, string> { ["UNITY_PERSISTENT_DATA_PATH"] = DataFolder };
        foreach (var setting in Settings)
        {
            // Applied after the data path, so a test's Settings may replace it.
            settings[setting.Key] = setting.Value;
        }
        Launch("Start.dll", zArgs, settings, false);
    }

    // Types zLines and waits until the program has taken them all (it echoes the unknown mark line after them);
    // returns what it printed meanwhile.
    public string Step(string zLines)
    {
        int from = LineCount;
        // Each mark is new, so an echo left by an earlier Step can't end this wait. zLines must
        // end with a newline, or the mark joins its last line.
        string mark = "mark " + ++marks;
        Send(zLines + mark);
        if (!WaitFor("? " + mark))
        {
            throw new TimeoutException("the start program did not take: " + zLines + "\n" + OutputFrom(from));
        }
        return OutputFrom(from);
    }

    // Shows the screen again until its listing holds zText (what comes from outside the program may still be on its
    // way); returns that listing.
    public string ShowUntil(string zText)
    {
        long end = Environment.TickCount64 + WAIT_MS;
        string shown;
        // Stops after WAIT_MS even if zText never shows; the caller checks what is returned.
        while (!(shown = Step("wait 0.5\nshow\n")).Contains(zText) && Environment.TickCount64 < end)
        {
        }
        return shown;
    }

    // Ends the input (the program quits) and returns the whole printout.
    public string Finish()
    {
        process.StandardInput.Close();
        if (!process.WaitForExit(WAIT_MS * 5))
        {
            process.Kill(true);
        }
        // The wait without a limit also lets the last printed lines be collected, so Output is
        // whole.
        process.WaitForExit();
        return Output;
    }

    public string Run(string zInput, params string[] zArgs)
    {
        Start(zArgs);
        // Carriage returns are dropped so a script with Windows line ends is typed as plain lines.
        Send(zInput.Replace("\r", ""));
        return Finish();
    }

    // A run that a failed test left going is ended, so that it doesn't reach the next test's console.
    public override void Dispose()
    {
        if (process != null && !process.HasExited)
        {
            process.Kill(true);
            process.WaitForExit();
        }
        process?.Dispose();
        if (Directory.Exists(DataFolder))
        {
            Directory.Delete(DataFolder, true);
        }
    }
}
