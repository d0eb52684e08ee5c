/*
 * Abstract base with no members for every screen's initial configuration object.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public abstract class GuiScreenInitialConfiguration
{
}
