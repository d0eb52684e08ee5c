/// <summary>
/// Carries a palette type to the activity processor and converts between palette and tool types.
/// The mapping is crosswise: the SPRAY tool pairs with the BRUSH palette, and the BRUSH tool pairs
/// with the PENCIL palette. Every other value maps to NONE, so the two converters undo each other
/// only for those two pairs and NONE.
/// </summary>
public class ChangeDrawingColourPaletteRequest : ActivityRequest
{
    public eColourPaletteType PaletteType { get; private set; }

    public ChangeDrawingColourPaletteRequest(eColourPaletteType zPaletteType)
        : base()
    {
        this.PaletteType = zPaletteType;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

    public static eColourPaletteType ConvertToPaletteTypeFromToolType(eDrawingToolType zToolType)
    {
        switch(zToolType)
        {
            case eDrawingToolType.SPRAY:
                return eColourPaletteType.BRUSH;
            case eDrawingToolType.BRUSH:
                return eColourPaletteType.PENCIL;
            default:
                return eColourPaletteType.NONE;
        }
    }

    public static eDrawingToolType ConvertToDrawingToolFromPaletteType(eColourPaletteType zPaletteType)
    {
        switch(zPaletteType)
        {
            case eColourPaletteType.BRUSH:
                return eDrawingToolType.SPRAY;
            case eColourPaletteType.PENCIL:
                return eDrawingToolType.BRUSH;
            default:
                return eDrawingToolType.NONE;
        }
    }
}
