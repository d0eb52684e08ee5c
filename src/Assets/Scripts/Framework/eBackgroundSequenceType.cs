/// <summary>
/// Background sequence styles, CUT or SMOOTH; CUT is the zero default.
/// </summary>
public enum eBackgroundSequenceType
{
    CUT = 0,
    SMOOTH = 1,
}
