using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// Runs the console stand-in (stubs/ConsoleStandIn) as its own process beside a start-program run: lines are written to
// its standard input while the start program runs, its printout (RECV, SAVED ... lines) is collected. Each instance
// has its own --out folder, removed with the instance. Usage:
//   using ConsoleProgram console = new ConsoleProgram();
//   console.Join(program); console.SendAndAwait(program, "send {...}", "SCREEN X"); program.Step("click ..."); program.Finish();
public sealed class ConsoleProgram : TestProcess
{
    /// <summary>
    /// One folder per instance, so parallel tests' saved files never mix.
    /// </summary>
    public readonly string OutFolder = Path.Combine(Path.GetTempPath(), "console-test-" + Guid.NewGuid().ToString("N"));

    private const int START_TRIES = 40;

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
        // --out is appended after the caller's arguments.
        Launch("ConsoleStandIn.dll", zArgs.Concat(new[] { "--out", OutFolder }), new Dictionary<string, string>(), true);
        return WaitFor("READY");
    }

    // The phone's lines that pick this console on CHOOSE_PS4 (the search lists it within a second).
    public const string CHOOSE = "wait 2\nclick choosePS4Button\nwait 2\nclick buttonTemplate(Clone)\n";

    // Starts the start program, types zLines that join this console, and returns once the console has sent the
    // session's state and the phone shows the joined game.
    public void Join(StartProgram zProgram, string zLines = CHOOSE)
    {
        zProgram.Start("-skipIntro");
        zProgram.Send(zLines);
        // The console's session state comes first; then the phone must reach the joined screen.
        Assert.True(WaitFor("SEND SessionStateMessage"), Output);
        Assert.True(zProgram.WaitFor("SCREEN JOINED_GAME"), zProgram.Output);
    }

    // Sends zLine and waits until the phone prints zText after it.
    public void SendAndAwait(StartProgram zProgram, string zLine, string zText)
    {
        // The line count before sending, so only text printed after zLine counts.
        int from = zProgram.LineCount;
        Send(zLine);
        Assert.True(zProgram.WaitFor(zText, zFrom: from), zProgram.Output);
    }

    public string[] SavedFiles => Directory.Exists(OutFolder) ? Directory.GetFiles(OutFolder) : new string[0];

    public override void Dispose()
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
        // Allows 5 s to exit, then kills the whole process tree.
        if (!process.WaitForExit(5000))
        {
            process.Kill(true);
        }
        process.WaitForExit();
        process.Dispose();
        // The folder is removed only after the process has ended, so no file is still held.
        if (Directory.Exists(OutFolder))
        {
            Directory.Delete(OutFolder, true);
        }
    }
}
