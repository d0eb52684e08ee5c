using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// With APP_TELEMETRY_URL pointing at the telemetry receiver (stubs/TelemetryReceiver), the app sends its events
// there, signed as TelemetrySender signs them.
public class TelemetryTests
{
    private const string END_OF_GAME = "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":26,\"time\":0}";

    // Joining the console stand-in sends the connect event (ConsoleConnectivityActionRequest CONNECT) and, with the
    // console's session, the game start (PartyGameStartRequest); the console's end of game sends the game end
    // (PartyGameEndRequest); then the console leaves. All after the app's start event, each batch signed.
    [Fact]
    public void JoiningAndLeavingAGameSendsTheConnectAndGameEventsSigned()
    {
        int port = FreePort();
        using Receiver receiver = new Receiver(port);
        // The receiver must be listening before the app starts, else the start event has nowhere
        // to go.
        Assert.True(receiver.WaitFor("READY"), receiver.Output);
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        // Settings are read only when the program starts, so this comes first.
        program.Settings["APP_TELEMETRY_URL"] = "http://127.0.0.1:" + port + "/telemetry";

        console.Join(program);
        console.Send(END_OF_GAME);
        // The game end must have arrived before the console leaves.
        Assert.True(receiver.WaitFor("ClientPartyGameComplete"), receiver.Output);
        console.Send("drop");
        program.Finish();
        string received = receiver.Output;
        // The events must carry the session the console reported, as a string.
        string session = Regex.Match(console.Output, "\"SessionID\":(\\d+)").Groups[1].Value;

        Assert.DoesNotContain("BADSIGN", received);
        // (.*\n)* spans lines, so this also checks the order of the four events.
        Assert.Matches("\"event_type\":\"ClientStart\"(.*\n)*.*\"event_type\":\"ClientPs4Connectivity\"},\"custom_data\":\\{[^}]*\"connection_success\":true,[^}]*\"ps4_id\":\"PS4 stand-in\""
            + "(.*\n)*.*\"event_type\":\"ClientPartyGame\"},\"custom_data\":\\{\"ps4_id\":\"PS4 stand-in\"[^}]*\"ps4_session_id\":\"" + session + "\""
            + "(.*\n)*.*\"event_type\":\"ClientPartyGameComplete\"},\"custom_data\":\\{\"ps4_id\":\"PS4 stand-in\"[^}]*\"ps4_session_id\":\"" + session + "\"", received);
    }

    // A batch that the server fails (a server error) is sent again after the cooldown: the app's start event, on its way
    // while the console is joined, still arrives, and so does the connect event queued meanwhile.
    [Fact]
    public void ABatchTheServerFailsIsSentAgainAndTheEventsQueuedMeanwhileFollow()
    {
        int port = FreePort();
        using HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        program.Settings["APP_TELEMETRY_URL"] = "http://127.0.0.1:" + port + "/telemetry";

        // Asked for before Join so the app's first request is caught.
        Task<HttpListenerContext> first = server.GetContextAsync();
        console.Join(program);
        Assert.True(first.Wait(TestProcess.WAIT_MS));
        // The first batch is failed. The loop then answers each later request with success until
        // both events have arrived.
        string failed = Answer(first.Result, 500);
        string received = string.Empty;
        while (!received.Contains("\"ClientStart\"") || !received.Contains("\"ClientPs4Connectivity\""))
        {
            Task<HttpListenerContext> next = server.GetContextAsync();
            Assert.True(next.Wait(TestProcess.WAIT_MS), "failed: " + failed + "\nthen: " + received);
            received += Answer(next.Result, 204);
        }
        program.Finish();

        Assert.Contains("\"ClientStart\"", failed);
    }

    private static int FreePort()
    {
        // Port 0 lets the system pick an unused port. It is released so the receiver or the
        // listener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Answers a telemetry POST with zStatus; returns its content.
    private static string Answer(HttpListenerContext zContext, int zStatus)
    {
        Stream body = zContext.Request.InputStream;
        // Only a gzip-compressed batch is decompressed.
        if (zContext.Request.Headers["Content-Encoding"] == ProjectTelemetryConfig.contentEncodingGZip)
        {
            body = new GZipStream(body, CompressionMode.Decompress);
        }
        string content = new StreamReader(body).ReadToEnd();
        zContext.Response.StatusCode = zStatus;
        zContext.Response.Close();
        // A newline keeps batches apart when their contents are joined.
        return content + "\n";
    }

    // The telemetry receiver (stubs/TelemetryReceiver) on its own port; it prints each batch it gets.
    private sealed class Receiver : TestProcess
    {
        public Receiver(int zPort)
        {
            // true: the receiver's standard error goes into Output, so WaitFor sees it too.
            Launch("TelemetryReceiver.dll", new[] { "--port", zPort.ToString() }, new Dictionary<string, string>(), true);
        }

        public override void Dispose()
        {
            // The receiver runs until stopped, so it is killed.
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
