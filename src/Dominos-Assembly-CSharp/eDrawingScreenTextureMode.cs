/// <summary>
/// Whether the drawing screen texture shows an ongoing or completed drawing.
/// </summary>
public enum eDrawingScreenTextureMode
{
    ONGOING_DRAWING = 0,
    COMPLETED_DRAWING = 1,
}
