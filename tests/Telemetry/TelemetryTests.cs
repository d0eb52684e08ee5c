using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// J25: with APP_TELEMETRY_URL pointing at the telemetry receiver (stubs/TelemetryReceiver), the app sends its events
// there, signed as TelemetrySender signs them.
public class TelemetryTests
{
    private const string CHOOSE_CONSOLE = "wait 2\nclick choosePS4Button\nwait 2\nclick buttonTemplate(Clone)\n";
    private const string END_OF_GAME = "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":26,\"time\":0}";

    // Joining the console stand-in sends the connect event (ConsoleConnectivityActionRequest CONNECT) and, with the
    // console's session, the game start (PartyGameStartRequest); the console's end of game sends the game end
    // (PartyGameEndRequest); then the console leaves. All after the app's start event, each batch signed.
    [Fact]
    public void JoiningAndLeavingAGameSendsTheConnectAndGameEventsSigned()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ProcessStartInfo info = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "TelemetryReceiver.dll"), "--port", port.ToString() })
        {
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        using Process receiver = Process.Start(info);
        try
        {
            Assert.StartsWith("READY", receiver.StandardOutput.ReadLine());
            using ConsoleProgram console = new ConsoleProgram();
            using StartProgram program = new StartProgram();
            program.Settings["APP_TELEMETRY_URL"] = "http://127.0.0.1:" + port + "/telemetry";

            Task<string> run = Task.Run(() => program.Run(CHOOSE_CONSOLE + "wait 14\nquit\n", "-skipIntro"));
            Assert.True(console.WaitFor("SEND SessionStateMessage"), console.Output);
            Thread.Sleep(2000);
            console.Send(END_OF_GAME);
            Thread.Sleep(2000);
            console.Send("drop");
            run.Wait();
            Thread.Sleep(500);
            receiver.Kill();
            string received = receiver.StandardOutput.ReadToEnd();
            string session = Regex.Match(console.Output, "\"SessionID\":(\\d+)").Groups[1].Value;

            Assert.DoesNotContain("BADSIGN", received);
            Assert.Matches("\"event_type\":\"ClientStart\"(.*\n)*.*\"event_type\":\"ClientPs4Connectivity\"},\"custom_data\":\\{[^}]*\"connection_success\":true,[^}]*\"ps4_id\":\"PS4 stand-in\""
                + "(.*\n)*.*\"event_type\":\"ClientPartyGame\"},\"custom_data\":\\{\"ps4_id\":\"PS4 stand-in\"[^}]*\"ps4_session_id\":\"" + session + "\""
                + "(.*\n)*.*\"event_type\":\"ClientPartyGameComplete\"},\"custom_data\":\\{\"ps4_id\":\"PS4 stand-in\"[^}]*\"ps4_session_id\":\"" + session + "\"", received);
        }
        finally
        {
            if (!receiver.HasExited)
            {
                receiver.Kill();
            }
        }
    }
}
