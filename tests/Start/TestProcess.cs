using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

// A program of the project run as its own process beside a test: lines are written to its standard input while it
// runs, its printout is collected line by line as it comes, and the test waits for what it needs to have been printed.
public abstract class TestProcess : IDisposable
{
    public const int WAIT_MS = 120000;

    protected Process process;
    private readonly List<string> lines = new List<string>();
    private readonly StringBuilder errors = new StringBuilder();

    // zErrorsInOutput: standard error is collected with the printout, else apart, as Errors.
    protected void Launch(string zProgram, IEnumerable<string> zArgs, IDictionary<string, string> zSettings, bool zErrorsInOutput)
    {
        // Cleared so Output, Errors and LineCount speak of this run only. The lock is taken
        // because the last run's readers may still be adding.
        lock (lines)
        {
            lines.Clear();
            errors.Clear();
        }
        ProcessStartInfo info = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(System.IO.Path.Combine(AppContext.BaseDirectory, zProgram));
        foreach (string arg in zArgs)
        {
            info.ArgumentList.Add(arg);
        }
        foreach (var setting in zSettings)
        {
            info.Environment[setting.Key] = setting.Value;
        }
        process?.Dispose();
        process = Process.Start(info);
        // The handlers are attached before BeginOutputReadLine, so no line is missed.
        process.OutputDataReceived += (sender, e) => Add(e.Data);
        process.ErrorDataReceived += (sender, e) =>
        {
            if (zErrorsInOutput)
            {
                Add(e.Data);
            }
            else if (e.Data != null)
            {
                // Errors share the lines lock, so one lock guards both collections.
                lock (lines) { errors.AppendLine(e.Data); }
            }
        };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
    }

    public string Output
    {
        // Every line ends in "\n" whatever the platform's line ends, so tests match on "\n".
        get { lock (lines) { return string.Join("", lines.Select(l => l + "\n")); } }
    }

    // The last run's standard error where it is kept apart (the start program's: Debug log, exceptions, what the
    // AudioSource stand-in is heard playing).
    public string Errors
    {
        get { lock (lines) { return errors.ToString(); } }
    }

    public int LineCount
    {
        get { lock (lines) { return lines.Count; } }
    }

    // The printout from line zFrom on.
    protected string OutputFrom(int zFrom)
    {
        lock (lines) { return string.Join("", lines.Skip(zFrom).Select(l => l + "\n")); }
    }

    public void Send(string zLine)
    {
        // Exactly one newline is sent, whether or not zLine ends in one. Flush so the program gets
        // the line now rather than when the buffer fills.
        process.StandardInput.WriteLine(zLine.TrimEnd('\n'));
        process.StandardInput.Flush();
    }

    // Waits until a line printed from line zFrom on holds zText.
    public bool WaitFor(string zText, int zTimeoutMs = WAIT_MS, int zFrom = 0)
    {
        lock (lines)
        {
            long end = Environment.TickCount64 + zTimeoutMs;
            while (!lines.Skip(zFrom).Any(l => l.Contains(zText)))
            {
                long left = end - Environment.TickCount64;
                bool exited = process.HasExited;
                // Once the process has exited, half a second with no new line ends the wait early
                // with false instead of running to the timeout.
                if (left <= 0 || exited && !Monitor.Wait(lines, 500))
                {
                    return false;
                }
                // Monitor.Wait gives up the lock while waiting, so Add can append. It wakes on
                // Add's PulseAll, or after at most 200 ms to check the time.
                Monitor.Wait(lines, (int)Math.Min(left, 200));
            }
            return true;
        }
    }

    private void Add(string zLine)
    {
        // A null line marks the end of the stream.
        if (zLine == null)
        {
            return;
        }
        lock (lines)
        {
            lines.Add(zLine);
            Monitor.PulseAll(lines);
        }
    }

    public abstract void Dispose();
}
