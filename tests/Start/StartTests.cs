using System.IO;
using Xunit;

// The first start shows the intro slides, swiped through to the main menu; quitting saves the app's
// state, which the next start reads back (no intro again).
public class StartTests
{
    /// <summary>
    /// Three leftward drags, each followed by a pause for the slide to settle, end on the main
    /// menu.
    /// </summary>
    private const string SWIPE_THROUGH_INTRO = "wait 2\ndrag slidesDragArea -300 0\nwait 1\ndrag slidesDragArea -300 0\nwait 1\ndrag slidesDragArea -300 0\nwait 3\n";

    [Fact]
    public void TheFirstStartSwipesThroughTheIntroToTheMainMenuAndTheNextStartRemembersIt()
    {
        using StartProgram program = new StartProgram();

        string first = program.Run(SWIPE_THROUGH_INTRO + "show\nquit\n");
        // Same instance and data folder, and no -skipIntro, so only the saved state can keep the
        // intro away.
        string second = program.Run("wait 2\nquit\n");

        Assert.Contains("SCREEN STARTUP\nOVERLAYS INTRO_SLIDES\n", first);
        Assert.Contains("OVERLAYS -\nSCREEN INITIAL\n", first);
        Assert.Contains("button passPlayGameButton", first);
        Assert.Contains("button choosePS4Button", first);
        Assert.True(File.Exists(Path.Combine(program.DataFolder, "WhoYouKnowTelemetry.json")));
        Assert.True(File.Exists(Path.Combine(program.DataFolder, "WhoYouKnowPermissions.json")));
        Assert.DoesNotContain("INTRO_SLIDES", second);
        Assert.Contains("SCREEN INITIAL", second);
    }

    // The options bar's cog opens the full options menu and closes it again.
    [Fact]
    public void TheCogOpensAndClosesTheOptions()
    {
        using StartProgram program = new StartProgram();

        // -skipIntro starts straight on the main menu, where the cog is.
        string output = program.Run("wait 2\nclick cogButton\nwait 1\nclick cogButton\nwait 1\nquit\n", "-skipIntro");

        Assert.Contains("OVERLAYS OPTIONS(TOP_BAR_ONLY)\nOVERLAYS OPTIONS(FULL_SCREEN)\nOVERLAYS OPTIONS(TOP_BAR_ONLY)\n", output);
    }
}
