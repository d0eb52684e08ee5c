/*
 * Common base for per-tool settings kept in DrawingActivityToolState lists.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public abstract class DrawingActivityToolSettingState : SaveableState
{
    public DrawingActivityToolSettingState()
    {
        
    }
}
