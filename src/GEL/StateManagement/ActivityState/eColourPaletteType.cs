/// <summary>
/// Colour palette type for brush or pencil; NONE is zero.
/// </summary>
public enum eColourPaletteType
{
    NONE = 0,
    BRUSH = 1,
    PENCIL = 2,
}
