/*
 * Colour setting for one tool. It starts as BLACK, is persisted through JSON, and can only be
 * changed through the writable interface.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class DrawingActivityToolColourSettingState : DrawingActivityToolSettingState, IWritableDrawingActivityToolColourSettingState
{
    [JsonProperty]
    private eDrawingColour colour;

    public DrawingActivityToolColourSettingState()
    {
        colour = eDrawingColour.BLACK;
    }

    public eDrawingColour Colour
    {
        get { return colour; }
    }

    eDrawingColour IWritableDrawingActivityToolColourSettingState.Colour
    {
        get { return colour; }
        set { colour = value; }
    }
}
