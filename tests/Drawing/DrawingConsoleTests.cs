using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Drawing with the console: a canvas round's drawing on the console's canvas picture, flicked to the console.
public class DrawingConsoleTests
{
    private const string CANVAS_ROUND = "send {\"TypeString\":\"QuestionDataMessage\",\"RoundType\":5,\"QuestionText\":\"Draw\"}";
    private const string START_DRAWING = "send {\"TypeString\":\"ClientStartDrawingCommandMessage\",\"action\":13,\"time\":0,\"CanvasGUID\":\"canvas\"}";
    /// <summary>
    /// left fills the canvas's left quarter, right the rest, so erased spots can be told from the
    /// strokes.
    /// </summary>
    private static readonly Color left = new Color(0.9f, 0.8f, 0.5f), right = new Color(0.55f, 0.85f, 0.55f);

    // The console's canvas (its left quarter another colour) comes as a picture; after the drawing tutorial (open on the
    // first visit), two strokes in two colours and sizes, an eraser stroke and an undone one, confirmed and flicked up,
    // reach the console as a JPEG (480 x 640; a stroke from the canvas's centre by (DX, DY) screen pixels reaches about
    // (240 + DX, 320 + DY), y upwards).
    [Fact]
    public void StrokesAnEraserStrokeAndAnUndoReachTheConsoleOverTheCanvas()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        Texture2D canvas = new Texture2D(480, 640);
        // Pixel i lies in column i % 480; columns 0 to 119 are the left quarter.
        canvas.SetPixels(Enumerable.Range(0, 480 * 640).Select(i => i % 480 < 120 ? left : right).ToArray());
        string canvasFile = Path.Combine(console.OutFolder, "canvas.jpg");
        Directory.CreateDirectory(console.OutFolder);
        File.WriteAllBytes(canvasFile, canvas.EncodeToJPG());

        console.Join(program);
        console.Send(CANVAS_ROUND);
        // Sent as resource "canvas", the CanvasGUID that START_DRAWING names.
        console.Send("image " + canvasFile + " canvas");
        // The phone must confirm it has every resource before drawing starts.
        Assert.True(console.WaitFor("RECV AllResourcesReceivedMessage"), console.Output);
        console.SendAndAwait(program, START_DRAWING, "SCREEN DRAWING");
        // continueButton closes the drawing tutorial that opens on the first visit.
        program.Step("wait 2\nclick continueButton\nwait 1\nclick RED\nclick LARGE\ndrag drawingView 150 0\nclick YELLOW\nclick SMALL\n"
            + "drag drawingView 0 150\nclick ERASER\ndrag drawingView 60 0\nclick BLUE\ndrag drawingView 0 -150\nclick undoButton\n"
            + "click confirmButton\nwait 2\ndrag flickConfirmView 0 600\n");
        Assert.True(console.WaitFor("SAVED"), program.Output + console.Output);
        string output = program.Finish();

        Assert.Contains("RECV ClientImageResourceContentTransferMessage", console.Output);
        Assert.Contains("SCREEN LOOK_AT_TV_HOLDING", output);
        Texture2D picture = new Texture2D(2, 2);
        picture.LoadImage(File.ReadAllBytes(console.SavedFiles.Single(f => Path.GetFileName(f).StartsWith("picture-"))));
        Assert.Equal(640, picture.height);
        // (60, 600) lies in the left quarter, far from every stroke.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(60, 600), left));
        Assert.True(PassPlayRun.Looks(picture.GetPixel(200, 100), right));
        // The red drag (150, 0) ends near (390, 320). The large stroke still covers (380, 300), 20
        // px off its line.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(380, 300), ColourUtil.GetColour(eDrawingColour.RED)));
        // The yellow drag (0, 150) runs up to about (240, 470).
        Assert.True(PassPlayRun.Looks(picture.GetPixel(240, 440), ColourUtil.GetColour(eDrawingColour.YELLOW)));
        // 15 px beside the yellow line is canvas, so the small stroke is narrower than that.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(255, 440), right));
        // The eraser drag (60, 0) covers x 240 to 300 on the red line, so (270, 320) shows the
        // canvas again.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(270, 320), right));
        // The undone blue drag (0, -150) would pass here; canvas shows instead.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(240, 220), right));
    }
}
