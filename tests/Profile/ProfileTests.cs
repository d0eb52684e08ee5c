using System;
using System.IO;
using System.Threading.Tasks;
using StbImageSharp;
using StbImageWriteSharp;
using Xunit;

// J7: the player profile after joining: a card, a portrait from the camera, a name (an empty one is not taken), then the
// profile card flicked up to confirm it.
public class ProfileTests
{
    private const string CARD_AND_PORTRAIT = "click cardPrefabclone\nwait 1\nclick confirmationButton\nwait 3\n"
        + "click captureButton\nwait 2\nclick confirmButton\nwait 3\n";
    private const string NAME_AND_CONFIRM = "type nameInputField\nwait 2\ntype nameInputField Bob\nwait 3\n"
        + "drag flickConfirmView 0 900\nwait 4\n";

    [Fact]
    public void AnEmptyNameIsNotTakenAndTheProfileIsConfirmedWithTheInAppConsole()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick debugGameButton\nwait 1\nclick startButton\nwait 3\n" + CARD_AND_PORTRAIT
            + "type nameInputField\nwait 2\nshow\ntype nameInputField Bob\nwait 3\nshow\ndrag flickConfirmView 0 900\nwait 4\nquit\n", "-skipIntro");
        File.WriteAllText("/tmp/h20/first.txt", output);

        Assert.Contains("SCREEN CARD_ENTRY\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR PROFILE_ENTRY_CRUMBS\nSCREEN PROFILE_PORTRAIT_PHOTO\nSCREEN NAME_ENTRY\n  input nameInputField: \n", output);
        Assert.Contains("SCREEN CONFIRM_PROFILE\n", output);
        Assert.Contains("label nameLabel: Bob", output);
        Assert.Contains("SCREEN GENERAL_HOLDING\n", output);
    }

    // Through the console stand-in: the console asks for the profile (EditProfile); it gets the device info, the profile
    // and the portrait as a JPEG of the camera's picture.
    [Fact]
    public void TheProfileReachesTheConsoleWithAJpegOfTheCameraPicture()
    {
        using StartProgram program = new StartProgram();
        using ConsoleProgram console = new ConsoleProgram();
        string camera = program.DataFolder + "-camera.png";
        WriteCameraPicture(camera, 64, 48, 200, 30, 40);
        program.Settings["UNITY_WEBCAM_FRONT_IMAGE"] = camera;
        try
        {
            Task<string> run = Task.Run(() => program.Run("wait 2\nclick choosePS4Button\nwait 2\nclick buttonTemplate(Clone)\nwait 12\n"
                + CARD_AND_PORTRAIT + NAME_AND_CONFIRM + "wait 3\nquit\n", "-skipIntro"));
            Assert.True(console.WaitFor("SEND SessionStateMessage"), console.Output);
            Task.Delay(2000).Wait();
            console.Send("send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":7,\"time\":0}");
            string output = run.Result;

            Assert.Contains("SCREEN CARD_ENTRY", output);
            Assert.True(console.WaitFor("RECV ClientPlayerProfileMessage", 5000), console.Output);
            Assert.Contains("RECV DeviceInfoMessage", console.Output);
            Assert.Contains("\"playerName\":\"Bob\"", console.Output);
            string jpeg = Array.Find(console.SavedFiles, f => f.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase));
            Assert.NotNull(jpeg);
            ImageResult picture = ImageResult.FromMemory(File.ReadAllBytes(jpeg), StbImageSharp.ColorComponents.RedGreenBlue);
            int centre = (picture.Height / 2 * picture.Width + picture.Width / 2) * 3;
            File.WriteAllText("/tmp/h20/pic.txt", picture.Width + "x" + picture.Height + " " + picture.Data[centre] + "," + picture.Data[centre + 1] + "," + picture.Data[centre + 2] + " " + jpeg + "\n" + output);
            Assert.InRange(picture.Data[centre], 180, 220);
            Assert.InRange(picture.Data[centre + 1], 10, 50);
            Assert.InRange(picture.Data[centre + 2], 20, 60);
        }
        finally
        {
            File.Delete(camera);
        }
    }

    private static void WriteCameraPicture(string zPath, int zWidth, int zHeight, byte zRed, byte zGreen, byte zBlue)
    {
        byte[] pixels = new byte[zWidth * zHeight * 3];
        for (int i = 0; i < pixels.Length; i += 3)
        {
            pixels[i] = zRed;
            pixels[i + 1] = zGreen;
            pixels[i + 2] = zBlue;
        }
        using FileStream file = File.Create(zPath);
        new ImageWriter().WritePng(pixels, zWidth, zHeight, StbImageWriteSharp.ColorComponents.RedGreenBlue, file);
    }
}
