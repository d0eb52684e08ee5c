/// <summary>
/// Whether drawing is in progress; NOT_DRAWING is the zero default.
/// </summary>
public enum eDrawingState
{
    NOT_DRAWING = 0,
    DRAWING = 1,
}
