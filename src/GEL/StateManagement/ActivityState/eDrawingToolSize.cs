/// <summary>
/// Drawing tool sizes, small to large; SMALL is the zero default.
/// </summary>
public enum eDrawingToolSize
{
    SMALL = 0,
    MEDIUM = 1,
    LARGE = 2,
}
