using System.Linq;
using Xunit;

// The app's own screens and overlays (options, legal info, marketing, intro slides), sound and mute,
// the phone's back key and the tutorials, through the start program.
public class AppTests
{
    /// <summary>
    /// One leftward drag across the slides, then a wait for them to settle; three of these take the
    /// intro from its first slide to the main menu.
    /// </summary>
    private const string SWIPE = "drag slidesDragArea -300 0\nwait 1\n";

    // Legal info opens its localised links; marketing opens and the back key closes it; the intro slides open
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
        // The links open in the order they were clicked, and the back key leaves legal info
        // straight for the main menu.
        Assert.Contains("SCREEN LEGAL_INFO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\n[OpenURL] https://example.com/privacy\n[OpenURL] https://example.com/terms\nSCREEN INITIAL\n", output);
        Assert.Contains("SCREEN MARKETING\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN INITIAL\n", output);
        Assert.Contains("SCREEN INITIAL_INTRO\nOVERLAYS OPTIONS(TOP_BAR_ONLY) INTRO_SLIDES", output);
        // EndsWith also checks that nothing is printed after the slides close and the main menu
        // returns.
        Assert.EndsWith("OVERLAYS OPTIONS(TOP_BAR_ONLY) INTRO_SLIDES\nOVERLAYS OPTIONS(TOP_BAR_ONLY)\nSCREEN INITIAL\n", output);
    }

    // The options' mute silences the button sounds, and stays so on the next start; the back key on the main
    // menu leaves the app (AndroidBackButtonWorker), elsewhere it goes back as GuiBackEventInputHandler says.
    [Fact]
    public void MuteSilencesSoundsAcrossARestartAndTheBackKeyGoesBack()
    {
        using StartProgram program = new StartProgram();

        // The runs must stay in this order. Errors holds only the latest run's log, so each one is
        // read before the next Run. The first run shows that sounds play before muting; the third
        // shows that the mute is kept across a restart.
        program.Run("wait 2\nclick cogButton\nwait 1\nquit\n", "-skipIntro");
        string heard = program.Errors;
        // The second cog click closes the full-screen options again, so the back key that follows
        // lands on the main menu.
        string output = program.Run("wait 2\nclick cogButton\nwait 1\nclick soundMuteButton\nwait 1\nclick cogButton\nwait 1\nback\nwait 1\nquit\n", "-skipIntro");
        string backOnMenu = program.Errors;
        string muted = program.Run("wait 2\nclick cogButton\nwait 1\nclick cogButton\nwait 1\nclick choosePS4Button\nwait 2\nback\nwait 2\nquit\n", "-skipIntro");

        Assert.Contains("[Sound] ", heard);
        Assert.Contains("OVERLAYS OPTIONS(FULL_SCREEN)\nOVERLAYS OPTIONS(TOP_BAR_ONLY)\n", output);
        Assert.Contains("Android Device move to background requested", backOnMenu);
        Assert.DoesNotContain("[Sound] ", program.Errors);
        Assert.Contains("SCREEN CHOOSE_PS4\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN INITIAL\n", muted);
    }

    // The create hub's tutorial opens by itself on the first visit (its info button held back), continue steps
    // through its two instructions and closes it, and the info button opens it again at the first click. The manual IP
    // screen's tutorial stays closed until its info button is pressed, continue closes it; the back key leaves.
    [Fact]
    public void TutorialsOpenWhereTheCodeOpensThemAndCloseWhenFinished()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick drawingCreateHubButton\nwait 3\nshow\nclick continueButton\nwait 1\nshow\n"
            + "click continueButton\nwait 2\nshow\nclick tutorialInfoButton\nwait 1\nshow\nclick continueButton\nwait 1\nclick continueButton\n"
            + "wait 2\nback\nwait 2\nclick choosePS4Button\nwait 2\nclick cogButton\nwait 1\nclick manualIpButton\nwait 3\nshow\n"
            + "click tutorialInfoButton\nwait 1\nshow\nclick continueButton\nwait 2\nshow\nback\nwait 2\nquit\n", "-skipIntro");

        // Each show lists backButton once, so seven shows give eight pieces, and piece k starts at
        // show k's backButton line.
        string[] shows = output.Split("\n  button backButton\n");
        Assert.Contains("SCREEN UGC_CREATE_HUB\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL\n", output);
        Assert.Equal(8, shows.Length);
        // Continue is shown while a tutorial is open: shows 1 and 2 (first visit), 4 (reopened by
        // the info button) and 6 (manual IP, after its info button).
        Assert.Equal(new[] { true, true, false, true, false, true, false }, shows[1..].Select(s => s.Contains("button continueButton")));
        // The info button is held back while the first-visit tutorial runs and is shown from show
        // 3 onward.
        Assert.Equal(new[] { false, false, true, true, true, true, true }, shows[1..].Select(s => s.Contains("button tutorialInfoButton")));
        // The TUTORIAL overlay on the manual IP screen appears only after the info button; any
        // lines a show prints may come before the return to the menu.
        Assert.Matches("SCREEN MANUAL_IP_ENTRY\nOVERLAYS .*\nOVERLAYS OPTIONS\\(TOP_BAR_ONLY\\) NAVIGATION_BAR TUTORIAL\n(  .*\n)*SCREEN INITIAL\n", output);
    }

    // The popups through the code's openings. A phone's critical permission (UNARY_POPUP): dismissing it closes it and
    // asks the phone. Leaving a pass-play game (BINARY_POPUP): no stays in the game, yes quits to the menu. A new
    // writing challenge over a shelved one (BINARY_OBJECT_POPUP): no keeps it, yes discards it and starts the new one.
    [Fact]
    public void PopupsOpenWhereTheCodeOpensThemAndTheirButtonsTakeTheirBranches()
    {
        using StartProgram program = new StartProgram();
        // The Android platform brings up the critical permission popup at start, and the camera
        // setting gives the answer the phone's dialog prints.
        program.Settings["UNITY_PLATFORM"] = "Android";
        program.Settings["DEVICE_PERMISSIONS"] = "camera=grant";

        string output = program.Run("wait 3\nclick dismissButton\nwait 1\nclick passPlayGameButton\nwait 1\nclick nextPlayerButton\nwait 1\n"
            + "click captureButton\nwait 0.5\nclick confirmPicButton\nwait 2\nclick continueButton\nwait 1\nclick cogButton\nwait 1\n"
            + "click disconnectButton\nwait 1\nclick cancelButton\nwait 1\nclick disconnectButton\nwait 1\nclick confirmButton\nwait 2\n"
            + "click writingCreateHubButton\nwait 2\nclick continueButton\nwait 1\nclick continueButton\nwait 1\nclick spotlightTicketViewButton\n"
            + "wait 1\ntype answerField Half\nback\nwait 2\nclick ticketStartNewChallengeButton\nwait 1\nclick cancelButton\nwait 1\nshow\n"
            + "click ticketStartNewChallengeButton\nwait 1\nclick confirmButton\nwait 2\nshow\nquit\n", "-skipIntro");

        Assert.Contains("OVERLAYS OPTIONS(TOP_BAR_ONLY) UNARY_POPUP\n[Permission dialog] android.permission.CAMERA: grant\nOVERLAYS OPTIONS(TOP_BAR_ONLY)\n", output);
        // Cancel closes only the popup and leaves the game's overlays; the second disconnect
        // reopens it, and confirm quits to the main menu.
        Assert.Contains("OVERLAYS OPTIONS(FULL_SCREEN) NAVIGATION_BAR TIMER_DISPLAY TUTORIAL BINARY_POPUP\nOVERLAYS OPTIONS(FULL_SCREEN) NAVIGATION_BAR TIMER_DISPLAY TUTORIAL\n"
            + "OVERLAYS OPTIONS(FULL_SCREEN) NAVIGATION_BAR TIMER_DISPLAY TUTORIAL BINARY_POPUP\nSCREEN INITIAL\n", output);
        Assert.Contains("NAVIGATION_BAR TUTORIAL BINARY_OBJECT_POPUP\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TUTORIAL\n", output);
        Assert.Contains("label questionLabel: Half", output);
        Assert.Contains("NAVIGATION_BAR TUTORIAL BINARY_OBJECT_POPUP\nSCREEN TEXT_ENTRY\n", output);
        // Only the text after the last TEXT_ENTRY screen is checked, so the shelved answer "Half"
        // typed earlier does not count.
        Assert.Contains("label challengeNameLabel: Travel Question", output.Substring(output.LastIndexOf("SCREEN TEXT_ENTRY")));
        Assert.DoesNotContain("Half", output.Substring(output.LastIndexOf("SCREEN TEXT_ENTRY")));
    }
}
