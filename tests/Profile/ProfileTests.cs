using System;
using System.IO;
using System.Text.RegularExpressions;
using StbImageSharp;
using StbImageWriteSharp;
using Xunit;

// The player profile after joining (a card, a portrait from the camera, a name, an empty one not taken, then the
// profile card flicked up to confirm it), the photos taken on the console's commands and a picture from the camera roll.
public class ProfileTests
{
    /// <summary>
    /// Picks a card, then takes and confirms the portrait.
    /// </summary>
    private const string CARD_AND_PORTRAIT = "click cardPrefabclone\nwait 1\nclick confirmationButton\nwait 3\n"
        + "click captureButton\nwait 2\nclick confirmButton\nwait 3\n";
    /// <summary>
    /// An empty name is typed first. It must not be taken, and the later name must be.
    /// </summary>
    private const string NAME_AND_CONFIRM = "type nameInputField\nwait 2\ntype nameInputField Bob\nwait 3\n"
        + "drag flickConfirmView 0 900\nwait 4\n";

    [Fact]
    public void AnEmptyNameIsNotTakenAndTheProfileIsConfirmedWithTheInAppConsole()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick debugGameButton\nwait 1\nclick startButton\nwait 3\n" + CARD_AND_PORTRAIT
            + "type nameInputField\nwait 2\nshow\ntype nameInputField Bob\nwait 3\nshow\ndrag flickConfirmView 0 900\nwait 4\nquit\n", "-skipIntro");

        // Still on NAME_ENTRY with an empty field after the empty name.
        Assert.Matches("SCREEN PROFILE_PORTRAIT_PHOTO\nSCREEN NAME_ENTRY\n(  .*\n)*  input nameInputField: \n", output);
        Assert.Contains("SCREEN CONFIRM_PROFILE\n", output);
        Assert.Contains("label nameLabel: Bob", output);
        Assert.Contains("SCREEN GENERAL_HOLDING\n", output);
    }

    /// <summary>
    /// RGB bytes, three per colour.
    /// </summary>
    private static readonly byte[] RED = { 255, 0, 0 }, BLUE = { 0, 0, 255 }, GREEN = { 0, 255, 0 }, YELLOW = { 255, 255, 0 };

    // A picture for the camera or the gallery (640x480, landscape as a phone camera's frame): zTop over zBottom.
    private static string TwoColourPng(string zPath, byte[] zTop, byte[] zBottom)
    {
        // 640 x 480 gives 307200 pixels.
        const int WIDTH = 640, HEIGHT = 480;
        byte[] data = new byte[WIDTH * HEIGHT * 3];
        for (int i = 0; i < WIDTH * HEIGHT; i++)
        {
            // The first half of the pixels, 153600 of them, are the top 240 rows, since rows are
            // stored from the top.
            Array.Copy(i < WIDTH * HEIGHT / 2 ? zTop : zBottom, 0, data, i * 3, 3);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(zPath));
        using (FileStream stream = File.Create(zPath))
        {
            // Three bytes per pixel, matching the layout of data.
            new ImageWriter().WritePng(data, WIDTH, HEIGHT, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream);
        }
        return zPath;
    }

    // The picture (cropped, scaled, mirrored as the app does) still shows zTop over zBottom: a point a quarter in from the
    // left in its top and bottom quarters, within JPEG loss.
    private static void AssertShows(string zJpeg, byte[] zTop, byte[] zBottom)
    {
        ImageResult picture = ImageResult.FromMemory(File.ReadAllBytes(zJpeg), StbImageSharp.ColorComponents.RedGreenBlue);
        // For a 640 x 480 picture the points are rows 120 and 360 at column 160.
        foreach ((int y, byte[] colour) in new[] { (picture.Height / 4, zTop), (picture.Height * 3 / 4, zBottom) })
        {
            // Rows come first, then three bytes per pixel.
            int at = (y * picture.Width + picture.Width / 4) * 3;
            for (int c = 0; c < 3; c++)
            {
                // ±24 per channel allows for JPEG loss. The bounds are clamped to 0..255 so 0 and
                // 255 still fit.
                Assert.InRange(picture.Data[at + c], Math.Max(0, colour[c] - 24), Math.Min(255, colour[c] + 24));
            }
        }
    }

    // The JPEG the console saved for the picture of that type (ClientImageResourceContentTransferMessage.ImageType).
    private static string SavedPicture(ConsoleProgram zConsole, int zImageType)
    {
        // The transfer id and GUID build the name under which the console saved the picture.
        Match sent = Regex.Match(zConsole.Output, "RECV ClientImageResourceContentTransferMessage \\{\"ImgType\":" + zImageType + ",\"TransferID\":(\\d+),\"ImageGUID\":\"([^\"]+)\"");
        Assert.True(sent.Success, zConsole.Output);
        return Array.Find(zConsole.SavedFiles, f => Path.GetFileName(f) == "picture-" + sent.Groups[1].Value + "-" + sent.Groups[2].Value + ".jpg");
    }

    // Through the console stand-in: the console asks for the profile (EditProfile); it gets the device info, the profile
    // and the portrait as a JPEG.
    [Fact]
    public void TheProfileAndThePortraitJpegReachTheConsole()
    {
        using StartProgram program = new StartProgram();
        using ConsoleProgram console = new ConsoleProgram();
        // Set before joining, so the camera shows this picture when the portrait is taken.
        program.Settings["UNITY_WEBCAM_IMAGE"] = TwoColourPng(Path.Combine(program.DataFolder, "camera.png"), RED, BLUE);
        console.Join(program);
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":7,\"time\":0}", "SCREEN CARD_ENTRY");
        program.Step("wait 1\n" + CARD_AND_PORTRAIT + NAME_AND_CONFIRM);
        Assert.True(console.WaitFor("RECV ClientPlayerProfileMessage"), console.Output);
        program.Finish();

        Assert.Contains("RECV DeviceInfoMessage", console.Output);
        Assert.Contains("\"playerName\":\"Bob\"", console.Output);
        AssertShows(SavedPicture(console, 2), RED, BLUE);
    }

    // On the console's commands: a quick draw photo (QUICK_DRAW_PHOTO, captured and flicked up) and a mimic photo
    // (MIMIC_PHOTO) reach the console as JPEGs of the camera's picture; the quick draw holding screen shows in between.
    [Fact]
    public void QuickDrawAndMimicPhotosReachTheConsoleOnItsCommands()
    {
        const string TAKE_AND_FLICK = "click captureButton\nwait 2\ndrag flickConfirmView 0 900\n";
        using StartProgram program = new StartProgram();
        using ConsoleProgram console = new ConsoleProgram();
        program.Settings["UNITY_WEBCAM_IMAGE"] = TwoColourPng(Path.Combine(program.DataFolder, "camera.png"), GREEN, YELLOW);
        console.Join(program);
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientQuickDrawTakePhotoCommandMessage\",\"action\":18,\"time\":0,\"CommandText\":\"A cat\"}", "SCREEN QUICK_DRAW_PHOTO");
        program.Step("wait 1\n" + TAKE_AND_FLICK);
        Assert.True(console.WaitFor("(ClientImageResourceContentTransferMessage, "), console.Output);
        // Lines up to here hold the first transfer, so the next wait looks only after it.
        int saved = console.LineCount;
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientQuickDrawHoldingScreenCommandMessage\",\"action\":2,\"time\":0,\"HoldingScreenType\":6,"
            + "\"HoldingScreenText\":\"\",\"ImageGUID\":\"x\",\"Description\":\"Draw on it\",\"NumberOfDrawingsRemaining\":2}", "SCREEN QUICK_DRAW_HOLDING");
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientMimicThisCommandMessage\",\"action\":19,\"time\":0,\"MimicPictureGUID\":\"x\"}", "SCREEN MIMIC_PHOTO");
        program.Step("wait 1\n" + TAKE_AND_FLICK);
        Assert.True(console.WaitFor("(ClientImageResourceContentTransferMessage, ", zFrom: saved), console.Output);
        string output = program.Finish();

        Assert.Matches("SCREEN QUICK_DRAW_PHOTO\n(.*\n)*SCREEN LOOK_AT_TV_HOLDING\n(.*\n)*SCREEN QUICK_DRAW_HOLDING\n(.*\n)*SCREEN MIMIC_PHOTO\n", output);
        AssertShows(SavedPicture(console, 5), GREEN, YELLOW);
        AssertShows(SavedPicture(console, 4), GREEN, YELLOW);
    }

    // On the console's look-at-TV holding screen the small camera's capture sends the front camera's picture as a JPEG.
    [Fact]
    public void TheSmallCameraSendsTheFrontCamerasPicture()
    {
        using StartProgram program = new StartProgram();
        using ConsoleProgram console = new ConsoleProgram();
        program.Settings["UNITY_WEBCAM_FRONT_IMAGE"] = TwoColourPng(Path.Combine(program.DataFolder, "front.png"), GREEN, YELLOW);
        console.Join(program);
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientHoldingScreenCommandMessage\",\"action\":2,\"time\":0,\"HoldingScreenText\":\"Bob\",\"HoldingScreenType\":2}", "SCREEN LOOK_AT_TV_HOLDING");
        // captureButton#2 is the small camera's capture, not the first capture button.
        program.Step("wait 2\nclick openPanelButton\nwait 2\nclick captureButton#2\n");
        Assert.True(console.WaitFor("(ClientImageResourceContentTransferMessage, "), console.Output);
        program.Finish();

        AssertShows(SavedPicture(console, 2), GREEN, YELLOW);
    }

    // Under Android, the take-photo screen of a drawing challenge opens the gallery: the picture picked becomes the
    // drawing's background, kept with the finished drawing.
    [Fact]
    public void APictureFromTheCameraRollIsDrawnOn()
    {
        const string TUTORIAL = "click continueButton\nwait 1\n"; // the hub's and the drawing's first-visit tutorials
        using StartProgram program = new StartProgram();
        string gallery = Path.Combine(program.DataFolder, "CameraRoll");
        string picture = TwoColourPng(Path.Combine(gallery, "picture.png"), GREEN, YELLOW);
        program.Settings["UNITY_PLATFORM"] = "Android";
        program.Settings["CAMERA_ROLL_FOLDER"] = gallery;

        // Three tutorials are closed: the hub's, the next one, and the drawing's after the pick.
        string output = program.Run("wait 2\nclick drawingCreateHubButton\nwait 1\n" + TUTORIAL + TUTORIAL + "click spotlightTicketViewButton\nwait 2\nclick openCameraRollButton\n"
            + "wait 1\nclick confirmPicButton\nwait 2\n" + TUTORIAL + "drag drawingView 60 40\nwait 1\nclick confirmButton\nwait 1\nclick confirmButton\nwait 1\nquit\n", "-skipIntro");

        // A [Gallery] line between TAKE_PHOTO and DRAWING means the picture was picked, not
        // captured.
        Assert.Contains("SCREEN TAKE_PHOTO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\n[Gallery] " + picture + "\nSCREEN DRAWING\n", output);
        // The drawing's JPEG is named after the drawingId kept in the serialised state.
        string drawingId = Regex.Match(File.ReadAllText(Path.Combine(program.DataFolder, "UGCStateSerialisation.txt")), "UgcCompleteDrawingCreationState, App\",\\s*\"drawingId\": \"([^\"]+)\"").Groups[1].Value;
        AssertShows(Path.Combine(program.DataFolder, drawingId + ".jpg"), GREEN, YELLOW);
    }
}
