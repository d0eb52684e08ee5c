/*
 * Turns a drawing colour enum into a Color. Four values use Unity's built-in colours, the rest use
 * fixed RGB bytes, and unknown values give black.
 */
using UnityEngine;

/// <summary>
/// Colour util.
/// Provides a utility that has pairs of colours and requested colour types.
/// </summary>
public static class ColourUtil
{
    public static Color GetColour(eDrawingColour zColour)
    {
           switch(zColour)
            {
                case eDrawingColour.BLACK:
                    return Color.black;
                case eDrawingColour.RED:
                    // Color32 takes 0-255 bytes and converts implicitly to a 0-1 Color, so 243
                    // becomes about 0.953; every entry here is opaque with alpha 255.
                    return new Color32(243, 60, 43, 255);
                case eDrawingColour.YELLOW:
                    return Color.yellow;
                case eDrawingColour.BLUE:
                    return new Color32(32, 63, 230, 255);
                case eDrawingColour.PINK:
                    return new Color32(220, 164, 142, 255);
                case eDrawingColour.BROWN:
                    return new Color32(114, 75, 43, 255);
                case eDrawingColour.GREY:
                    return new Color32(143, 144, 146, 255);
                case eDrawingColour.DARK_PINK:
                    return new Color32(183, 100, 167, 255);
                case eDrawingColour.GREEN:
                    return new Color32(0, 164, 81, 255);
                case eDrawingColour.PURPLE:
                    return new Color32(103, 45, 135, 255);
                case eDrawingColour.ORANGE:
                   return new Color32(245, 146, 27, 255);
                case eDrawingColour.WHITE:
                    return Color.white;
                case eDrawingColour.KHAKI:
                    return new Color32(162, 119, 75, 255);
                case eDrawingColour.TURQUOISE:
                    return new Color32(20, 218, 255, 255);
                // Any enum value not listed falls back to black, so here it cannot be told apart
                // from BLACK.
                default:
                    return Color.black;
            }
    }
}
