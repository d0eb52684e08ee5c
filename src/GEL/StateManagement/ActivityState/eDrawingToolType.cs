/// <summary>
/// Drawing tool kinds, including eraser and pan; NONE is zero.
/// </summary>
public enum eDrawingToolType
{
    NONE = 0,
    BRUSH = 1,
    SPRAY = 2,
    ERASER = 3,
    PAN = 4,
}
