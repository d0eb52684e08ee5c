using System;
using System.IO;
using System.Threading.Tasks;
using StbImageSharp;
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

        Assert.Matches("SCREEN PROFILE_PORTRAIT_PHOTO\nSCREEN NAME_ENTRY\n(  .*\n)*  input nameInputField: \n", output);
        Assert.Contains("SCREEN CONFIRM_PROFILE\n", output);
        Assert.Contains("label nameLabel: Bob", output);
        Assert.Contains("SCREEN GENERAL_HOLDING\n", output);
    }

    // Through the console stand-in: the console asks for the profile (EditProfile); it gets the device info, the profile
    // and the portrait as a JPEG.
    [Fact]
    public void TheProfileAndThePortraitJpegReachTheConsole()
    {
        using StartProgram program = new StartProgram();
        using ConsoleProgram console = new ConsoleProgram();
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
        // The camera's picture itself is not in it yet: nothing renders the feed into WebCamImageCapturer's cameraFeedRenTex.
        ImageResult picture = ImageResult.FromMemory(File.ReadAllBytes(jpeg), ColorComponents.RedGreenBlue);
        Assert.True(picture.Width > 0 && picture.Height > 0);
    }
}
