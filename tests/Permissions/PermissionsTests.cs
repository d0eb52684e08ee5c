using System.IO;
using Xunit;

// On a phone with runtime permissions (UNITY_PLATFORM=Android, DEVICE_PERMISSIONS answering the permission
// dialogs) the critical camera permission is asked once the main menu shows: the app's critical popup, then the
// phone's dialog. The mic and storage are asked when used (EnsureDevicePermissionRequest): their popup, then the dialog.
public class PermissionsTests
{
    /// <summary>
    /// Dismisses the critical camera popup, so the phone's dialog is answered.
    /// </summary>
    private const string GRANT_CAMERA = "wait 3\nclick dismissButton\nwait 1\n";
    /// <summary>
    /// {0} is the popup message as a regex and {1} the permission. The popup and the denied dialog
    /// come first, then an overlay line without the popup, then the popup again. Literal braces
    /// here would need doubling for string.Format.
    /// </summary>
    private const string DENIAL_SHOWN = "BINARY_POPUP\n(  .*\n)*  label messageLabel: {0}\n(.*\n)*\\[Permission dialog\\] android.permission.{1}: deny\n"
        + "OVERLAYS (?!.*BINARY_POPUP).*\n(  .*\n)*OVERLAYS .*BINARY_POPUP\n(  .*\n)*  label messageLabel: {0}\n";
    private const string ASK_THEN_TAKE_PHOTO = "wait 3\nclick dismissButton\nwait 2\nclick passPlayGameButton\nwait 2\n" +
        "click nextPlayerButton\nwait 2\nclick captureButton\nwait 3\nclick confirmPicButton\nwait 2\nshow\nquit\n";

    private static StartProgram Phone(string zAnswers)
    {
        StartProgram program = new StartProgram();
        program.Settings["UNITY_PLATFORM"] = "Android";
        program.Settings["DEVICE_PERMISSIONS"] = zAnswers;
        return program;
    }

    [Fact]
    public void ADeniedCameraKeepsTheCriticalPopupUpAndAGrantedOneLetsThePhotoBeTaken()
    {
        using StartProgram denied = Phone("camera=deny");
        using StartProgram granted = Phone("camera=grant");

        string deniedOutput = denied.Run(ASK_THEN_TAKE_PHOTO, "-skipIntro");
        string grantedOutput = granted.Run(ASK_THEN_TAKE_PHOTO, "-skipIntro");

        // Denied, the critical popup closes and comes straight back.
        Assert.Contains("OVERLAYS OPTIONS(TOP_BAR_ONLY) UNARY_POPUP\n[Permission dialog] android.permission.CAMERA: deny\n" +
            "OVERLAYS OPTIONS(TOP_BAR_ONLY)\nOVERLAYS OPTIONS(TOP_BAR_ONLY) UNARY_POPUP\n", deniedOutput);
        Assert.Contains("label messageLabel: Allow camera, mic and photos in Settings.", deniedOutput);
        // With the camera denied the game is never reached.
        Assert.DoesNotContain("PASS_PLAY", deniedOutput);
        Assert.Contains("[Permission dialog] android.permission.CAMERA: grant\n", grantedOutput);
        Assert.Contains("SCREEN PASS_PLAY_TAKE_PHOTO\nSCREEN DRAWING\n", grantedOutput);
        Assert.DoesNotContain("Allow camera, mic and photos in Settings.", grantedOutput);
    }

    // A camera denied for good (don't ask again): the critical popup sends the user to the app's settings page
    // instead of the dialog, and the denial is kept in WhoYouKnowPermissions.json.
    [Fact]
    public void ACameraDeniedForGoodSendsTheUserToTheSettingsPage()
    {
        using StartProgram program = Phone("camera=never");

        // The first dismiss leads to the dialog, answered never. The second leads to the settings
        // page.
        string output = program.Run("wait 3\nclick dismissButton\nwait 2\nclick dismissButton\nwait 2\nshow\nquit\n", "-skipIntro");

        Assert.Contains("[Permission dialog] android.permission.CAMERA: never\n", output);
        Assert.Contains("[Permission settings]\n", output);
        // The pieces after each "[Permission dialog]" must be exactly one, so the dialog shows
        // only once.
        Assert.Single(output.Split("[Permission dialog]")[1..]);
        Assert.Contains("label messageLabel: Allow camera, mic and photos in Settings.", output);
        Assert.Matches("\"type\": 1,\\s*\"state\": 5", File.ReadAllText(Path.Combine(program.DataFolder, "WhoYouKnowPermissions.json")));
    }

    // The chat's voice message with the mic denied: the mic popup, the dialog, no recording; the next press asks again.
    [Fact]
    public void ADeniedMicShowsItsPopupAgainAndRecordsNothing()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = Phone("mic=deny");

        // The camera is granted first, then the console is chosen and joined.
        console.Join(program, GRANT_CAMERA + "click choosePS4Button\nwait 2\nclick buttonTemplate(Clone)\n");
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientOnlineStateMessage\",\"IsOnline\":true}", "CHAT_LOG_OVERLAY");
        // The three shows capture the state after the press, after confirming the popup and after
        // the second press.
        program.Step("wait 1\nclick topBarStartAudioRecordingButton\nwait 1.5\nshow\nclick confirmButton\nwait 1.5\nshow\nclick topBarStartAudioRecordingButton\nwait 1\nshow\n");
        string output = program.Finish();

        // The popup must come back on the second press.
        Assert.Matches(string.Format(DENIAL_SHOWN, "Allow microphone access\\?", "RECORD_AUDIO"), output);
        // The stop button would only appear once recording started.
        Assert.DoesNotContain("topBarStopAudioRecordingButton", output);
        Assert.DoesNotContain("RECV ClientAudioClip", console.Output);
    }

    // Saving a drawing to the camera roll with storage denied: the photos popup, the dialog, no save; asked again.
    [Fact]
    public void ADeniedStorageShowsItsPopupAgainAndSavesNothing()
    {
        using StartProgram program = Phone("storage=deny");
        string roll = Path.Combine(program.DataFolder, "roll");
        program.Settings["CAMERA_ROLL_FOLDER"] = roll;

        // Tutorials are clicked through on the way to a finished drawing and the camera roll
        // button.
        string output = program.Run(GRANT_CAMERA + "click drawingCreateHubButton\nwait 1.5\nclick continueButton\nwait 0.5\nclick continueButton\nwait 0.5\n"
            + "click spotlightTicketViewButton\nwait 1.5\nclick captureButton\nwait 0.5\nclick confirmPicButton\nwait 1.5\nclick continueButton\nwait 0.5\n"
            + "drag drawingView 60 40\nwait 0.5\nclick confirmButton\nwait 1\nclick confirmButton\nwait 1.5\nclick button#1\nwait 1.5\n"
            + "click saveToCameraRollButton\nwait 1\nshow\nclick confirmButton\nwait 1.5\nshow\nclick saveToCameraRollButton\nwait 1\nshow\nquit\n", "-skipIntro");

        Assert.Matches(string.Format(DENIAL_SHOWN, "Allow photo access\\?", "WRITE_EXTERNAL_STORAGE"), output);
        Assert.DoesNotContain("Save this drawing?", output);
        // A missing folder and an empty one both mean nothing was saved.
        Assert.False(Directory.Exists(roll) && Directory.GetFiles(roll, "*", SearchOption.AllDirectories).Length > 0);
    }
}
