/// <summary>
/// The current drawing tool and colour palette. Size and colour are nullable, so either one may be
/// unset.
/// </summary>
public interface IWritableDrawingActivityToolState
{
    eDrawingToolType CurrentTool { get; set; }
    eDrawingToolSize? CurrentToolSize { get; set; }
    eDrawingColour? CurrentColour { get; set; }
    eColourPaletteType CurrentColourPaletteType { get; set; }
}
