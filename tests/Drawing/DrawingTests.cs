using UnityEngine;
using Xunit;

// Drawing on the photo (in a pass-play turn, which needs no console); the drawing is checked in the picture the
// app shares. Each drag on the drawing area is a stroke from its centre.
public class DrawingTests
{
    private static readonly Color red = ColourUtil.GetColour(eDrawingColour.RED);
    private static readonly Color yellow = ColourUtil.GetColour(eDrawingColour.YELLOW);
    private static readonly Color blue = ColourUtil.GetColour(eDrawingColour.BLUE);

    // A large red and a small yellow stroke stand; the eraser takes part of the red back to the photo; the undone
    // blue stroke is not there.
    [Fact]
    public void StrokesInTwoColoursAndSizesAnEraserStrokeAndAnUndoShowInTheDrawing()
    {
        using PassPlayRun game = new PassPlayRun();

        string output = game.Run(PassPlayRun.TO_DRAWING + "click RED\nclick LARGE\ndrag drawingView 150 0\nclick YELLOW\nclick SMALL\n"
            + "drag drawingView 0 150\nclick ERASER\ndrag drawingView 60 0\nclick BLUE\ndrag drawingView 0 -150\nclick undoButton\nshow\n"
            + "click confirmButton\n" + PassPlayRun.FINISH_AND_SHARE);

        // The undo count as printed after the undo.
        Assert.Contains("label undoAvailableLabel: 2", output);
        Texture2D picture = game.SharedPicture();
        // A spot no stroke reaches: the photo's colour to compare with.
        Color photo = picture.GetPixel(150, 100);
        // The red drag runs right from the centre (about (315, 315) here). The large stroke
        // reaches 25 px off its line at (440, 340).
        Assert.True(PassPlayRun.Looks(picture.GetPixel(440, 315), red));
        Assert.True(PassPlayRun.Looks(picture.GetPixel(440, 340), red));
        Assert.True(PassPlayRun.Looks(picture.GetPixel(315, 413), yellow));
        // 15 px beside the yellow line is no longer yellow, so the small stroke is narrower.
        Assert.False(PassPlayRun.Looks(picture.GetPixel(330, 413), yellow));
        // On the eraser's path: back to the photo.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(340, 315), photo));
        // Where the undone blue drag would be.
        Assert.True(PassPlayRun.Looks(picture.GetPixel(315, 217), photo));
        Assert.False(PassPlayRun.Looks(picture.GetPixel(315, 217), blue));
    }

    // Undo takes back one stroke at a time; past the first one there is nothing left to undo and the photo is as taken.
    [Fact]
    public void UndoPastTheFirstStrokeLeavesThePhotoAsTaken()
    {
        using PassPlayRun game = new PassPlayRun();

        string output = game.Run(PassPlayRun.TO_DRAWING + "click RED\ndrag drawingView 150 0\nclick YELLOW\ndrag drawingView 0 150\nshow\n"
            + "click undoButton\nclick undoButton\nclick undoFailButton\nshow\nclick confirmButton\n" + PassPlayRun.FINISH_AND_SHARE);

        // 2 after two strokes, 0 once both are undone. undoFailButton is pressed with nothing left
        // to undo.
        Assert.Matches("label undoAvailableLabel: 2\n(.*\n)*  label undoAvailableLabel: 0\n", output);
        Texture2D picture = game.SharedPicture();
        Color photo = picture.GetPixel(150, 100);
        Assert.True(PassPlayRun.Looks(picture.GetPixel(440, 315), photo));
        Assert.True(PassPlayRun.Looks(picture.GetPixel(315, 413), photo));
    }

    // The eraser takes strokes back to the photo only where it passes, and undoing it brings them back.
    [Fact]
    public void TheEraserClearsWhereItPassesAndItsUndoBringsTheStrokeBack()
    {
        using PassPlayRun erased = new PassPlayRun();
        using PassPlayRun undone = new PassPlayRun();
        // Both runs share these steps, so the only difference is the undo.
        const string DRAW_AND_ERASE = PassPlayRun.TO_DRAWING + "click RED\ndrag drawingView 150 0\nclick ERASER\ndrag drawingView 60 0\n";

        erased.Run(DRAW_AND_ERASE + "click confirmButton\n" + PassPlayRun.FINISH_AND_SHARE);
        undone.Run(DRAW_AND_ERASE + "click undoButton\nclick confirmButton\n" + PassPlayRun.FINISH_AND_SHARE);

        Texture2D picture = erased.SharedPicture();
        Assert.True(PassPlayRun.Looks(picture.GetPixel(340, 315), picture.GetPixel(150, 100)));
        Assert.True(PassPlayRun.Looks(picture.GetPixel(440, 315), red));
        // The same spot the eraser cleared in the other run is red again after its undo.
        Assert.True(PassPlayRun.Looks(undone.SharedPicture().GetPixel(340, 315), red));
    }
}
