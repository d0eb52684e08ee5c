using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

// Runs the console stand-in (stubs/ConsoleStandIn) as its own process beside a start-program run: lines are written to
// its standard input while the start program runs, its printout (RECV, SAVED ... lines) is collected. Each instance
// has its own --out folder, removed with the instance. Usage:
//   using ConsoleProgram console = new ConsoleProgram("--refuse", "full");
//   Task<string> run = Task.Run(() => start.Run("wait 2\n...", "-skipIntro"));
//   console.WaitFor("JOINED"); console.Send("drop"); string output = run.Result;
public sealed class ConsoleProgram : IDisposable
{
    public readonly string OutFolder = Path.Combine(Path.GetTempPath(), "console-test-" + Guid.NewGuid().ToString("N"));

    private const int START_TRIES = 40;

    private Process process;
    private readonly List<string> lines = new List<string>();

    // Other runs on this machine may hold the console's ports for a while: the stand-in is started again until it binds.
    public ConsoleProgram(params string[] zArgs)
    {
        for (int i = 0; i < START_TRIES && !Start(zArgs); i++)
        {
            Thread.Sleep(1000);
        }
        if (!WaitFor("READY", 1))
        {
            throw new InvalidOperationException("the console stand-in did not start:\n" + Output);
        }
    }

    private bool Start(string[] zArgs)
    {
        lock (lines)
        {
            lines.Clear();
        }
        ProcessStartInfo info = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ConsoleStandIn.dll"));
        foreach (string arg in zArgs.Concat(new[] { "--out", OutFolder }))
        {
            info.ArgumentList.Add(arg);
        }
        process?.Dispose();
        process = Process.Start(info);
        process.OutputDataReceived += (sender, e) => Add(e.Data);
        process.ErrorDataReceived += (sender, e) => Add(e.Data);
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return WaitFor("READY");
    }

    public string Output
    {
        get { lock (lines) { return string.Join("\n", lines) + "\n"; } }
    }

    public string[] SavedFiles => Directory.Exists(OutFolder) ? Directory.GetFiles(OutFolder) : new string[0];

    public void Send(string zLine)
    {
        process.StandardInput.WriteLine(zLine);
        process.StandardInput.Flush();
    }

    public bool WaitFor(string zText, int zTimeoutMs = 30000)
    {
        lock (lines)
        {
            long end = Environment.TickCount64 + zTimeoutMs;
            while (!lines.Any(l => l.Contains(zText)))
            {
                long left = end - Environment.TickCount64;
                bool exited = process.HasExited;
                if (left <= 0 || exited && !Monitor.Wait(lines, 500))
                {
                    return false;
                }
                Monitor.Wait(lines, (int)Math.Min(left, 200));
            }
            return true;
        }
    }

    private void Add(string zLine)
    {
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

    public void Dispose()
    {
        try
        {
            if (!process.HasExited)
            {
                Send("quit");
            }
        }
        catch (IOException)
        {
        }
        if (!process.WaitForExit(5000))
        {
            process.Kill(true);
        }
        process.WaitForExit();
        process.Dispose();
        if (Directory.Exists(OutFolder))
        {
            Directory.Delete(OutFolder, true);
        }
    }
}
