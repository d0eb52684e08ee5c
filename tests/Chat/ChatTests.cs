using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The chat log (CHAT_LOG_OVERLAY) with the console stand-in: it opens when the console says the game is online.
public class ChatTests
{
    private const string ONLINE = "send {\"TypeString\":\"ClientOnlineStateMessage\",\"IsOnline\":true}";
    private const string CONSOLE_MESSAGE = "send {\"TypeString\":\"ClientReceiveChatLogMessage\",\"Message\":\"hello from the TV\",\"TickTimestamp\":1,"
        + "\"PSNID\":\"PSN_9\",\"PlayerId\":9,\"ClientUID\":\"uid-9\",\"DisplayName\":\"Tom\",\"SlotID\":3}";
    private const int RATE = 16000;
    private const int RECORDING_SECONDS = 5;

    /// <summary>
    /// Joining must come before the online message; waiting for CHAT_LOG_OVERLAY makes sure later
    /// clicks hit an open overlay.
    /// </summary>
    private static void GoOnline(ConsoleProgram zConsole, StartProgram zProgram)
    {
        zConsole.Join(zProgram);
        zConsole.SendAndAwait(zProgram, ONLINE, "CHAT_LOG_OVERLAY");
    }

    // A message from the console shows in the full log; a typed message is sent and logged, an empty one is not.
    [Fact]
    public void ConsoleMessagesShowAndTypedMessagesAreSent()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        GoOnline(console, program);
        console.Send(CONSOLE_MESSAGE);
        // The second type command has no text, so it is the empty message that must not be sent.
        program.Step("wait 1\nclick topBarOpenFullTextChatLogButton\nwait 1\ntype textInputField hi TV\nwait 1\ntype textInputField\nwait 2\n");
        Assert.True(console.WaitFor("RECV ClientSendChatLogMessage"), console.Output);
        string output = program.ShowUntil("hello from the TV");
        program.Finish();

        Assert.Matches(@"label messageLabel(#\d+)?: hello from the TV\n  label nameLabel(#\d+)?: .*Tom.* - PSN_9\n", output);
        Assert.Matches(@"label messageLabel(#\d+)?: hi TV\n  label nameLabel(#\d+)?: .*Player 1.* - PSN_1\n", output);
        // Exactly one send proves the empty message was dropped.
        Assert.Single(Regex.Matches(console.Output, "RECV ClientSendChatLogMessage"));
        Assert.Contains("\"Message\":\"hi TV\"", console.Output);
    }

    // A recording from the microphone (a 1 s tone) stopped after 2 s is encoded and sent; the saved sound decodes to the
    // recording's length (SoundRecorder records maxRecordingDuration seconds) with the tone in its first second. A cancelled
    // recording sends nothing.
    [Fact]
    public void AVoiceMessageIsSentAndACancelledOneIsNot()
    {
        string wav = Path.Combine(Path.GetTempPath(), "chat-tone-" + Guid.NewGuid().ToString("N") + ".wav");
        File.WriteAllBytes(wav, Tone(1f, 440f));
        try
        {
            using ConsoleProgram console = new ConsoleProgram();
            using StartProgram program = new StartProgram();
            program.Settings["UNITY_MICROPHONE_WAV"] = wav;

            GoOnline(console, program);
            string output = program.Step("wait 1\nclick topBarStartAudioRecordingButton\nwait 2\nshow\n"
                + "click topBarStopAudioRecordingButton\nwait 2\nclick topBarStartAudioRecordingButton\nwait 1\nclick topBarCancelAudioRecordingButton\n");
            // Waits for SAVED before finishing, so the sound file exists when the console's saved
            // files are read.
            Assert.True(console.WaitFor("SAVED"), console.Output);
            program.Step("wait 3\n");
            program.Finish();

            Assert.True(output.Contains("button topBarStopAudioRecordingButton\n  button topBarCancelAudioRecordingButton"), output + console.Output);
            Assert.Single(Regex.Matches(console.Output, "RECV ClientAudioClipContentTransferMessage"));
            string sound = Assert.Single(console.SavedFiles);
            Assert.EndsWith(".opus", sound);

            OpusCodec codec = new OpusCodec();
            codec.Setup(RATE, 16, 24000, 8);
            codec.Decode(File.ReadAllBytes(sound));
            float[] decoded = codec.DecodedFloats;
            // With 5 s at 16000 Hz the decode must hold 80000 to 80320 samples; RATE / 50 = 320
            // samples is 20 ms of slack.
            Assert.InRange(decoded.Length, RECORDING_SECONDS * RATE, RECORDING_SECONDS * RATE + RATE / 50);
            // The windows 0.1–0.9 s and 1.2–5 s keep clear of the tone's edges at 0 s and 1 s.
            Assert.True(Loudness(decoded, 0.1f, 0.9f) > 0.3f, "the tone is missing");
            Assert.True(Loudness(decoded, 1.2f, RECORDING_SECONDS) < 0.02f, "the tone lasts past its second");
        }
        finally
        {
            // Runs even when an assertion fails, so the temp file never outlives the test.
            File.Delete(wav);
        }
    }

    /// <summary>
    /// Root mean square of the samples between two times in seconds: 0.1 to 0.9 skips 1600 samples
    /// and averages 12800. Average throws if the window lies past the end of the decode.
    /// </summary>
    private static float Loudness(float[] zSamples, float zFrom, float zTo)
    {
        return (float)Math.Sqrt(zSamples.Skip((int)(zFrom * RATE)).Take((int)((zTo - zFrom) * RATE)).Average(s => (double)s * s));
    }

    /// <summary>
    /// Builds a mono 16-bit PCM WAV: a 44-byte header, then the samples. One second gives 16000
    /// samples and 32000 data bytes.
    /// </summary>
    private static byte[] Tone(float zSeconds, float zHz)
    {
        int count = (int)(zSeconds * RATE);
        using MemoryStream stream = new MemoryStream();
        using BinaryWriter writer = new BinaryWriter(stream);
        writer.Write("RIFF".ToCharArray());
        // RIFF size is the file length minus 8: 36 + 32000 = 32036 for one second.
        writer.Write(36 + count * 2);
        writer.Write("WAVEfmt ".ToCharArray());
        writer.Write(16);
        writer.Write((short)1);
        writer.Write((short)1);
        writer.Write(RATE);
        // Byte rate is RATE times 2 bytes per mono 16-bit sample; the block align of 2 follows.
        writer.Write(RATE * 2);
        writer.Write((short)2);
        writer.Write((short)16);
        writer.Write("data".ToCharArray());
        writer.Write(count * 2);
        for (int i = 0; i < count; i++)
        {
            // A peak of 16000 stays inside the short range of ±32767.
            writer.Write((short)(Math.Sin(2 * Math.PI * zHz * i / RATE) * 16000));
        }
        writer.Flush();
        return stream.ToArray();
    }
}
