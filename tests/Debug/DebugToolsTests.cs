using Xunit;

// The makers' debug tools reached from the main menu's debug buttons.
public class DebugToolsTests
{
    // DEBUG_SERVER_SETUP: the start button hands the set-up to the in-app fake console (DebugPartyGameServer behind
    // DebugConsoleConnectivityWorker), which joins the player and starts the round; no console stand-in runs.
    // The fake console's own timers (profiles 30 s, question start 10 s) make this run ~50 s.
    [Fact]
    public void TheDebugServerSetupStartsARoundAgainstTheInAppFakeConsole()
    {
        using StartProgram program = new StartProgram();

        // Waiting 43 s covers the fake console's 30 s and 10 s timers, with a few seconds left for
        // the question screen.
        string output = program.Run("wait 2\nclick debugGameButton\nwait 1\nclick SKIP_PROFILE\nclick SKIP_START_BUTTON\nclick startButton\nwait 43\nquit\n", "-skipIntro");

        int setup = output.IndexOf("SCREEN DEBUG_SERVER_SETUP");
        int joined = output.IndexOf("SCREEN JOINED_GAME");
        int question = output.IndexOf("SCREEN CHOOSE_PLAYER_ANSWER");
        // Each screen must appear after the previous one. A missing screen gives -1 and fails the
        // chain.
        Assert.True(setup >= 0 && joined > setup && question > joined, output);
    }

    // CAMERA_FX_PROTOTYPE steps through the feed's effects; FLICK_TEST changes the flickables' tilt mode, a card dragged
    // is the selected answer (its highlight shows) until the reset button puts it back.
    [Fact]
    public void TheCameraFxPrototypeAndFlickTestScreensRespondToClicksAndDrags()
    {
        using StartProgram program = new StartProgram();

        string fx = program.Run("wait 2\nclick cameraFXTestButton\nwait 1\nshow\nclick nextEffectButton\nwait 1\nshow\nquit\n", "-skipIntro");
        string flick = program.Run("wait 2\nclick flickTestButton\nwait 1\nshow\nclick changeModeButton\nwait 1\nshow\ndrag card 0 -100\nshow\nclick resetFlickButton\nwait 1\nshow\nquit\n", "-skipIntro");

        Assert.Contains("SCREEN CAMERA_FX_PROTOTYPE", fx);
        // The effect name must change from FULL_FEED to FOUR_THREE_ASPECT after the next-effect
        // click.
        Assert.True(fx.IndexOf("label effectNameLabel: FULL_FEED") < fx.IndexOf("label effectNameLabel: FOUR_THREE_ASPECT"), fx);
        Assert.Contains("SCREEN FLICK_TEST", flick);
        Assert.True(flick.IndexOf("CURRENT MODE = NONE") < flick.IndexOf("CURRENT MODE = RELATIVE_TO_TOUCH_START"), flick);
        // Each "show" prints backgroundTexture once, so four shows give five parts. Part 2 is
        // after the mode change, 3 after the drag, 4 after the reset.
        string[] shows = flick.Split("picture backgroundTexture");
        Assert.True(shows.Length == 5 && !shows[2].Contains("SELECTED") && shows[3].Contains("label selectedVisuals: SELECTED") && !shows[4].Contains("SELECTED"), flick);
    }
}
