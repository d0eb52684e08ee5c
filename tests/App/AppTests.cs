using Xunit;

// J3, J20, J21: the app's own screens and overlays (options, legal info, marketing, intro slides), sound and mute,
// the phone's back key and the tutorials, through the start program.
public class AppTests
{
    private const string SWIPE = "drag slidesDragArea -300 0\nwait 1\n";

    // J3: legal info opens its localised links; marketing opens and the back key closes it; the intro slides open
    // from the options and, swiped through, end on the main menu.
    [Fact]
    public void LegalInfoMarketingAndIntroOpenFromTheMenusAndClose()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick cogButton\nwait 1\nclick legalInfoButton\nwait 2\nclick privacyPolicyLink\n"
            + "click termsOfUseLink\nback\nwait 2\nclick marketingButton\nwait 2\nback\nwait 2\nclick cogButton\nwait 1\n"
            + "click introSlidesButton\nwait 2\n" + SWIPE + SWIPE + SWIPE + "wait 2\nquit\n", "-skipIntro");

        Assert.Contains("SCREEN LEGAL_INFO\n", output);
        Assert.Contains("[OpenURL] https://example.com/privacy\n[OpenURL] https://example.com/terms\n", output);
        Assert.Contains("SCREEN LEGAL_INFO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\n[OpenURL] https://example.com/privacy\n[OpenURL] https://example.com/terms\nSCREEN INITIAL\n", output);
        Assert.Contains("SCREEN MARKETING\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN INITIAL\n", output);
        Assert.Contains("SCREEN INITIAL_INTRO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) INTRO_SLIDES", output);
        Assert.EndsWith("OVERLAYS OPTIONS(TOP_BAR_ONLY) INTRO_SLIDES\nOVERLAYS OPTIONS(TOP_BAR_ONLY)\nSCREEN INITIAL\n", output);
    }

    // J21: the options' mute silences the button sounds, and stays so on the next start; the back key on the main
    // menu leaves the app (AndroidBackButtonWorker), elsewhere it goes back as GuiBackEventInputHandler says.
    [Fact]
    public void MuteSilencesSoundsAcrossARestartAndTheBackKeyGoesBack()
    {
        using StartProgram program = new StartProgram();

        program.Run("wait 2\nclick cogButton\nwait 1\nquit\n", "-skipIntro");
        string heard = program.Errors;
        string output = program.Run("wait 2\nclick cogButton\nwait 1\nclick soundMuteButton\nwait 1\nclick cogButton\nwait 1\nback\nwait 1\nquit\n", "-skipIntro");
        string backOnMenu = program.Errors;
        string muted = program.Run("wait 2\nclick cogButton\nwait 1\nclick cogButton\nwait 1\nclick choosePS4Button\nwait 2\nback\nwait 2\nquit\n", "-skipIntro");

        Assert.Contains("[Sound] ", heard);
        Assert.Contains("OVERLAYS OPTIONS(FULL_SCREEN)\nOVERLAYS OPTIONS(TOP_BAR_ONLY)\n", output);
        Assert.Contains("Android Device move to background requested", backOnMenu);
        Assert.DoesNotContain("[Sound] ", program.Errors);
        Assert.Contains("SCREEN CHOOSE_PS4\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN INITIAL\n", muted);
    }

    // J20: the create hub opens its tutorial; the info button opens it, continue steps through its two instructions
    // and closes it. The manual IP screen opens its tutorial too, and the back key leaves that screen.
    [Fact]
    public void TutorialsOpenWhereTheCodeOpensThemAndCloseWhenFinished()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick drawingCreateHubButton\nwait 3\nclick tutorialInfoButton\nwait 1\nshow\n"
            + "click continueButton\nwait 1\nshow\nclick continueButton\nwait 2\nshow\nback\nwait 2\nclick choosePS4Button\nwait 2\n"
            + "click cogButton\nwait 1\nclick manualIpButton\nwait 3\nback\nwait 2\nquit\n", "-skipIntro");

        string[] shows = output.Split("\n  button backButton\n");
        Assert.Contains("SCREEN UGC_CREATE_HUB\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL\n", output);
        Assert.Equal(4, shows.Length);
        Assert.Contains("button continueButton", shows[1]);
        Assert.Contains("button continueButton", shows[2]);
        Assert.DoesNotContain("button continueButton", shows[3]);
        Assert.Contains("SCREEN MANUAL_IP_ENTRY\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL\nSCREEN INITIAL\n", output);
    }
}
