using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The create hubs' challenges made, shelved, continued, deleted and completed, within the limits, kept between runs.
public class UgcTests
{
    private const string WRITING_HUB = "wait 2\nclick writingCreateHubButton\nwait 1\n";
    private const string DRAWING_HUB = "wait 2\nclick drawingCreateHubButton\nwait 1\n";
    // The hubs' tutorial (two pages) opens on the first visit of either hub and is finished there; it stays seen.
    private const string HUB_TUTORIAL = "click continueButton\nwait 1\nclick continueButton\nwait 1\n";
    /// <summary>
    /// Only for the first hub visit in a data folder; later runs in the same folder go to the plain
    /// hub.
    /// </summary>
    private const string FIRST_WRITING_HUB = WRITING_HUB + HUB_TUTORIAL, FIRST_DRAWING_HUB = DRAWING_HUB + HUB_TUTORIAL;
    // The suggested drawing challenge: a photo drawn on (the drawing tutorial, open on the first visit, finished first),
    // confirmed and completed, back to the hub.
    private const string DRAW = "click spotlightTicketViewButton\nwait 2\nclick captureButton\nwait 1\nclick confirmPicButton\nwait 2\nclick continueButton\nwait 1\n"
        + "drag drawingView 60 40\nwait 1\nclick confirmButton\nwait 1\nclick confirmButton\nwait 1\n";

    // The suggested challenge, written and confirmed (the first click closes the keyboard), up to its challenge screen.
    private static string Write(string zText)
    {
        // The text is typed as the rest of the line, so zText must hold no newline. This stops on
        // the challenge screen, where callers confirm with confirmButton or leave the challenge
        // shelved.
        return "click spotlightTicketViewButton\nwait 1\ntype answerField " + zText + "\nwait 0.5\nclick confirmationButton\nwait 1\n";
    }

    private static string StateFile(StartProgram zProgram)
    {
        // Reads what the last run saved; the file exists only once a run has saved its state.
        return File.ReadAllText(Path.Combine(zProgram.DataFolder, "UGCStateSerialisation.txt"));
    }

    [Fact]
    public void AWritingChallengeIsCompletedAndStillThereAfterARestart()
    {
        using StartProgram program = new StartProgram();

        // The show before and after confirming lists the challenge screen, then the hub.
        string first = program.Run(FIRST_WRITING_HUB + Write("Where would you fly?") + "show\nclick confirmButton\nwait 1\nshow\nquit\n", "-skipIntro");
        // No tutorial this time, and the question must come from the saved state.
        string second = program.Run(WRITING_HUB + "show\nquit\n", "-skipIntro");

        Assert.Contains("SCREEN TEXT_ENTRY\n", first);
        Assert.Contains("SCREEN UGC_CHALLENGE\n", first);
        Assert.Contains("label questionTextLabel: Where would you fly?", first);
        Assert.Matches("SCREEN UGC_CHALLENGE\n(.*\n)*SCREEN UGC_CREATE_HUB\n", first);
        Assert.Contains("label questionLabel: Where would you fly?", second);
    }

    [Fact]
    public void ADrawingChallengeIsCompletedAndItsDrawingKeptAfterARestart()
    {
        using StartProgram program = new StartProgram();

        string first = program.Run(FIRST_DRAWING_HUB + DRAW + "quit\n", "-skipIntro");
        // This run reopens the hub, so the state file checked below is the one it leaves.
        program.Run(DRAWING_HUB + "quit\n", "-skipIntro");

        Assert.Contains("SCREEN TAKE_PHOTO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN DRAWING\n", first);
        Assert.Contains("SCREEN UGC_CHALLENGE\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN UGC_CREATE_HUB\n", first);
        string drawingId = DrawingId(program);
        Assert.NotEmpty(drawingId);
        Assert.True(File.Exists(Path.Combine(program.DataFolder, drawingId + ".jpg")));
    }

    // Confirming is offered only once there is something to confirm: not on a drawing challenge's or pass-play's photo
    // screen before a photo is taken, nor on a writing challenge whose question is still empty.
    [Fact]
    public void NoConfirmButtonIsOfferedBeforeAPhotoOrForAnEmptyQuestion()
    {
        using StartProgram program = new StartProgram();

        // confirmPicButton is clicked before any capture, and confirmationButton with nothing
        // typed; the program prints "no <name>" for a button that isn't there. The disconnect ends
        // pass-play before the writing hub, whose tutorial was already seen in the drawing hub.
        string output = program.Run(FIRST_DRAWING_HUB + "click spotlightTicketViewButton\nwait 2\nclick confirmPicButton\nback\nwait 1\nback\nwait 1\n"
            + "click passPlayGameButton\nwait 1\nclick nextPlayerButton\nwait 1\nclick confirmPicButton\n"
            + "click cogButton\nwait 1\nclick disconnectButton\nwait 1\nclick confirmButton\nwait 1\n"
            + WRITING_HUB + "click spotlightTicketViewButton\nwait 1\nclick confirmationButton\nquit\n", "-skipIntro");

        Assert.Contains("SCREEN TAKE_PHOTO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nno confirmPicButton\n", output);
        Assert.Contains("SCREEN PASS_PLAY_TAKE_PHOTO\nno confirmPicButton\n", output);
        Assert.Contains("SCREEN TEXT_ENTRY\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nno confirmationButton\n", output);
        // Clicks on missing buttons must not raise in the program.
        Assert.DoesNotContain("Exception", program.Errors);
    }

    // The data file allows 3 written questions: starting a fourth shows the limit popup instead of the text entry.
    [Fact]
    public void StartingAChallengeAtTheLimitShowsTheLimitPopup()
    {
        using StartProgram program = new StartProgram();
        string three = "";
        for (int i = 0; i < 3; i++)
        {
            three += Write("Question " + i) + "click confirmButton\nwait 1\n";
        }

        string output = program.Run(FIRST_WRITING_HUB + three + "click spotlightTicketViewButton\nwait 1\nquit\n", "-skipIntro");

        // Exactly three, so the fourth start opened no text entry.
        Assert.Equal(3, Regex.Matches(output, "SCREEN TEXT_ENTRY\n").Count);
        // The popup is the last thing listed before quitting.
        Assert.EndsWith("SCREEN UGC_CREATE_HUB\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL UNARY_POPUP\n", output);
    }

    // Quitting mid-creation shelves it; the next start continues it with its text, the one after deletes it.
    [Fact]
    public void ShelvedWorkIsKeptAcrossARestartContinuedAndDeleted()
    {
        using StartProgram program = new StartProgram();

        // Quitting on the challenge screen, unconfirmed, shelves the challenge.
        program.Run(FIRST_WRITING_HUB + Write("Half a question") + "quit\n", "-skipIntro");
        string continued = program.Run(WRITING_HUB + "show\nclick writingShelvedCreationButton\nwait 1\nshow\nquit\n", "-skipIntro");
        string deleted = program.Run(WRITING_HUB + "click deleteShelvedChallengeButton\nwait 1\nclick confirmButton\nwait 1\nshow\nquit\n", "-skipIntro");

        Assert.Contains("button writingShelvedCreationButton", continued);
        Assert.Contains("SCREEN TEXT_ENTRY\n", continued);
        Assert.Contains("input answerField: Half a question", continued);
        Assert.Contains("OVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL BINARY_OBJECT_POPUP\n", deleted);
        // From the last listing on, after the delete, the shelved button is gone.
        Assert.DoesNotContain("writingShelvedCreationButton", deleted.Substring(deleted.LastIndexOf("OVERLAYS")));
        Assert.Contains("\"shelvedWritingCreation\": null", StateFile(program));
    }

    // Sharing a finished piece hands the generated share image to the phone's share sheet (the stand-in's folder).
    [Fact]
    public void SharingACreationWritesTheGeneratedShareImage()
    {
        using StartProgram program = new StartProgram();
        string folder = Path.Combine(program.DataFolder, "shared");
        // Set on the test process itself, and the launched program inherits them. They are cleared
        // in finally so later tests in this process don't get them.
        System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        System.Environment.SetEnvironmentVariable("SOCIAL_SHARE_FOLDER", folder);
        try
        {
            string output = program.Run(FIRST_WRITING_HUB + Write("Where would you fly?") + "click shareButton\nwait 2\nquit\n", "-skipIntro");

            Assert.Contains("[Share] " + Path.Combine(folder, "share_1.jpg"), output);
            byte[] jpeg = File.ReadAllBytes(Path.Combine(folder, "share_1.jpg"));
            // A JPEG starts with FF D8, and the length rules out an almost empty file.
            Assert.True(jpeg.Length > 1000 && jpeg[0] == 0xFF && jpeg[1] == 0xD8);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
            System.Environment.SetEnvironmentVariable("SOCIAL_SHARE_FOLDER", null);
        }
    }

    private static string DrawingId(StartProgram zProgram)
    {
        // The drawing id follows the complete drawing state's type name; the result is empty when
        // there is none.
        return Regex.Match(StateFile(zProgram), "UgcCompleteDrawingCreationState, App\",\\s*\"drawingId\": \"([^\"]+)\"").Groups[1].Value;
    }

    // A finished drawing opened in the hub (the first thumbnail's button; the others are empty slots) is saved
    // to the camera roll after its popup, and shared.
    [Fact]
    public void ADrawingOpenedInTheHubIsSavedToTheCameraRollAndShared()
    {
        using StartProgram program = new StartProgram();
        string roll = Path.Combine(program.DataFolder, "roll");
        string shared = Path.Combine(program.DataFolder, "shared");
        // Here the variables are passed as Settings, for this program only.
        program.Settings["UNITY_PLATFORM"] = "Android";
        program.Settings["CAMERA_ROLL_FOLDER"] = roll;
        program.Settings["SOCIAL_SHARE_FOLDER"] = shared;

        string output = program.Run(FIRST_DRAWING_HUB + DRAW + "click button#1\nwait 2\nclick saveToCameraRollButton\nwait 1\nshow\nclick confirmButton\nwait 2\n"
            + "click shareButton\nwait 2\nquit\n", "-skipIntro");

        Assert.Contains("label messageLabel: Save this drawing?", output);
        Assert.Contains("[Toast] Saved to your photos.", output);
        // Searched in subfolders too; exactly one picture must be saved.
        string[] saved = Directory.GetFiles(roll, "*.jpg", SearchOption.AllDirectories);
        Assert.Single(saved);
        byte[] jpeg = File.ReadAllBytes(saved[0]);
        Assert.True(jpeg.Length > 1000 && jpeg[0] == 0xFF && jpeg[1] == 0xD8);
        Assert.Contains("[Share] " + Path.Combine(shared, "share_1.jpg"), output);
    }

    // In a game, the suggestion popup on CONFIRM_PROFILE opens PARTY_UGC_PICKER; the picked drawing goes with the
    // profile, and when the console asks for it (UGCSelection) it gets the drawing's JPEG.
    [Fact]
    public void APickedDrawingIsSentToTheConsoleWhenItAsks()
    {
        using StartProgram program = new StartProgram();
        // Made in a first run in the same data folder, so the game run has a drawing to pick.
        program.Run(FIRST_DRAWING_HUB + DRAW + "quit\n", "-skipIntro");
        string drawingId = DrawingId(program);
        using ConsoleProgram console = new ConsoleProgram();

        console.Join(program);
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":7,\"time\":0}", "SCREEN CARD_ENTRY");
        program.Step("wait 1\nclick cardPrefabclone\nwait 1\nclick confirmationButton\nwait 3\nclick captureButton\nwait 2\nclick confirmButton\nwait 3\n"
            + "type nameInputField Bob\nwait 3\nclick confirmButton\nwait 2\nshow\nclick button#1\nwait 1\nclick confirmButton\nwait 2\n"
            + "drag flickConfirmView 0 900\n");
        Assert.True(console.WaitFor("RECV ClientPlayerProfileMessage"), console.Output + program.Output);
        // The console asks for the same id that the profile carried.
        string creationId = Regex.Match(console.Output, "\"creationID\":\"([^\"]+)\"").Groups[1].Value;
        console.Send("send {\"TypeString\":\"ClientSelectedUGCRequestMessage\",\"action\":23,\"time\":0,\"UGCCreationId\":\"" + creationId + "\"}");
        Assert.True(console.WaitFor("(ClientImageUGCContentMessage, "), console.Output);
        string output = program.Finish();

        Assert.Contains("SCREEN PARTY_UGC_PICKER\n", output);
        Assert.Contains("picture drawingTexture: " + drawingId + "_THUMBNAIL", output);
        Assert.Contains("\"imageId\":\"" + drawingId + "\"", console.Output);
        string jpeg = Array.Find(console.SavedFiles, f => f.Contains(drawingId));
        Assert.NotNull(jpeg);
        // Only the first two bytes are checked: the JPEG start marker.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(jpeg)[..2]);
    }
}
