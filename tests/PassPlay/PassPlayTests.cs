using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Pass-play, offline: a photo, timed turns of drawing on it, passing the phone, the finished drawing shared.
public class PassPlayTests
{
    // The first player draws until the timer ends; after the pass countdowns the next player draws over it and ends
    // the turn; the finished drawing is shown and shared with both players' strokes.
    [Fact]
    public void AGameIsDrawnUntilTheTimerEndsPassedDrawnOnByTheNextPlayerFinishedAndShared()
    {
        using PassPlayRun game = new PassPlayRun();

        // The waits let the first turn's timer run out and the pass countdown finish, so the
        // yellow stroke lands in the second turn.
        string output = game.Run(PassPlayRun.TO_DRAWING + "click RED\ndrag drawingView 150 0\nwait 10\nwait 7\n"
            + "click YELLOW\ndrag drawingView 0 150\nclick confirmButton\n" + PassPlayRun.FINISH_AND_SHARE);

        Assert.Matches("SCREEN PASS_PLAY_PASS\n(.*\n)*SCREEN PASS_PLAY_TAKE_PHOTO\n(.*\n)*SCREEN DRAWING\n(.*\n)*SCREEN PASS_PLAY_PASS\n(.*\n)*SCREEN DRAWING\n(.*\n)*SCREEN PASS_PLAY_PASS\n(.*\n)*SCREEN PASS_PLAY_FINISHED_DRAWING\n", output);
        Assert.Contains("OVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR TIMER_DISPLAY", output);
        Assert.Contains("[Share] ", output);
        Texture2D picture = game.SharedPicture();
        // The red stroke went right from the centre (315), so it reaches x 440. The yellow one
        // went (0, 150), reaching y 413 with y upwards.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(440, 315), ColourUtil.GetColour(eDrawingColour.RED)));
        Assert.True(PassPlayRun.Looks(picture.GetPixel(315, 413), ColourUtil.GetColour(eDrawingColour.YELLOW)));
    }

    // After a shared game the players start again: the second game's share holds only its own strokes.
    [Fact]
    public void ASecondGameSharesOnlyItsOwnStrokes()
    {
        using PassPlayRun game = new PassPlayRun();

        game.Run(PassPlayRun.TO_DRAWING + "click RED\ndrag drawingView 150 0\nclick confirmButton\n" + PassPlayRun.FINISH_AND_SHARE
            + "click startAgainButton\nwait 1\nclick nextPlayerButton\nwait 1\nclick captureButton\nwait 0.5\nclick confirmPicButton\nwait 2\n"
            + "click YELLOW\ndrag drawingView 0 150\nclick confirmButton\n" + PassPlayRun.FINISH_AND_SHARE);

        // The second share is share_2.jpg. The default pattern would match both shares and Single
        // would fail.
        Texture2D picture = game.SharedPicture("share_2.jpg");
        Assert.True(PassPlayRun.Looks(picture.GetPixel(315, 413), ColourUtil.GetColour(eDrawingColour.YELLOW)));
        // The same point that held red in the first game must not be red now.
        Assert.False(PassPlayRun.Looks(picture.GetPixel(440, 315), ColourUtil.GetColour(eDrawingColour.RED)));
    }

    // Opening the full options pauses the game: the drawing timer stands still until they close.
    [Fact]
    public void TheTimerStandsStillWhileTheGameIsPausedAndRunsOnAfter()
    {
        using PassPlayRun game = new PassPlayRun();

        string output = game.Run(PassPlayRun.TO_DRAWING + "click cogButton\nwait 1\nshow\nwait 2\nshow\nclick cogButton\nwait 2\nshow\n");

        // InvariantCulture makes "9.5" parse on any machine locale.
        float[] timer = Regex.Matches(output, "label timerLabel: ([0-9.]+)").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
        Assert.Contains("OVERLAYS OPTIONS(FULL_SCREEN)", output);
        // One reading open, one 2 s later still open, one 2 s after closing.
        Assert.Equal(3, timer.Length);
        Assert.Equal(timer[0], timer[1]);
        // Only the 2 s after closing count, give or take 0.5 s.
        Assert.InRange(timer[1] - timer[2], 1.5f, 2.5f);
    }

    // When the timer runs out the turn ends: the pass screen counts down, then the next turn starts by itself with
    // the full time, which runs (its drawing tutorial, seen before, stays closed).
    [Fact]
    public void TheTimersEndPassesThePhoneAndTheNextTurnStartsWithTheFullTime()
    {
        using PassPlayRun game = new PassPlayRun();

        // The 15 s of waiting pass the end of the first turn and the pass countdown. The readings
        // are taken 2 s apart in the next turn.
        string output = game.Run(PassPlayRun.TO_DRAWING + "drag drawingView 100 0\nwait 10\nwait 5\nshow\nwait 2\nshow\n");

        float[] timer = Regex.Matches(output, "label timerLabel: ([0-9.]+)").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
        Assert.Matches("SCREEN DRAWING\n(.*\n)*SCREEN PASS_PLAY_PASS\n(.*\n)*SCREEN DRAWING\n", output);
        // A reading between 9 and 10 just after the turn starts shows the full time.
        Assert.InRange(timer[0], 9.0f, 10.0f);
        Assert.InRange(timer[0] - timer[1], 1.5f, 2.5f);
    }
}
