/*
 * Abstract, empty base for overlay setup data; subclasses opt into JSON per field.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public abstract class GuiOverlayInitialConfiguration
{
    public GuiOverlayInitialConfiguration()
    { }
}
