/// <summary>
/// A drawing activity state: its tool settings, the canvas image and the drawing state; colours
/// used are recorded one at a time.
/// </summary>
public interface IWritableDrawingActivityState : IWritableActivityState
{
    IWritableDrawingActivityToolState ToolState { get; set; }
    IWritableImageState WritableDrawingCanvasState { get; set; }
    eDrawingState DrawingState { get; set; }

    void AddColourUsed(eDrawingColour zColour);
}
