using System.IO;
using Xunit;

// J24: on a phone with runtime permissions (UNITY_PLATFORM=Android, DEVICE_PERMISSIONS answering the permission
// dialogs) the critical camera permission is asked once the main menu shows: the app's critical popup, then the
// phone's dialog.
public class PermissionsTests
{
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

        Assert.Contains("OVERLAYS OPTIONS(TOP_BAR_ONLY) UNARY_POPUP\n[Permission dialog] android.permission.CAMERA: deny\n" +
            "OVERLAYS OPTIONS(TOP_BAR_ONLY)\nOVERLAYS OPTIONS(TOP_BAR_ONLY) UNARY_POPUP\n", deniedOutput);
        Assert.Contains("label messageLabel: Allow camera, mic and photos in Settings.", deniedOutput);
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

        string output = program.Run("wait 3\nclick dismissButton\nwait 2\nclick dismissButton\nwait 2\nshow\nquit\n", "-skipIntro");

        Assert.Contains("[Permission dialog] android.permission.CAMERA: never\n", output);
        Assert.Contains("[Permission settings]\n", output);
        Assert.Single(output.Split("[Permission dialog]")[1..]);
        Assert.Contains("label messageLabel: Allow camera, mic and photos in Settings.", output);
        Assert.Matches("\"type\": 1,\\s*\"state\": 5", File.ReadAllText(Path.Combine(program.DataFolder, "WhoYouKnowPermissions.json")));
    }
}
