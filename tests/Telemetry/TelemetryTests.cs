using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// J25: with APP_TELEMETRY_URL pointing at the telemetry receiver (stubs/TelemetryReceiver), the app's start sends its
// events there, signed as TelemetrySender signs them.
public class TelemetryTests
{
    [Fact]
    public void TheAppStartEventsReachTheReceiverSigned()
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
            using StartProgram program = new StartProgram();
            program.Settings["APP_TELEMETRY_URL"] = "http://127.0.0.1:" + port + "/telemetry";

            program.Run("wait 4\nquit\n", "-skipIntro");
            Thread.Sleep(500);
            receiver.Kill();
            string received = receiver.StandardOutput.ReadToEnd();

            Assert.Contains("RECV SIGNED gestalt-client-1 {\"events\":[", received);
            Assert.Contains("\"event_type\":\"ClientStart\"", received);
            Assert.DoesNotContain("BADSIGN", received);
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
