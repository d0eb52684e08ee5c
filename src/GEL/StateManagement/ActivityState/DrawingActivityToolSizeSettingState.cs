/*
 * Size setting for one tool. It is persisted through JSON, and writes go only through the writable
 * interface.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class DrawingActivityToolSizeSettingState : DrawingActivityToolSettingState, IWritableDrawingActivityToolSizeSettingState
{
    [JsonProperty]
    private eDrawingToolSize toolSize = eDrawingToolSize.MEDIUM;

    public DrawingActivityToolSizeSettingState(eDrawingToolSize zInitialSize)
    {
        toolSize = zInitialSize;
    }

    /// <summary>
    /// Used when deserialising, after which the JSON value replaces the initialiser's MEDIUM.
    /// </summary>
    [System.Obsolete("For Serialization only")]
    public DrawingActivityToolSizeSettingState()
    {
        
    }

    public eDrawingToolSize ToolSize
    {
        get { return toolSize; }
    }
    eDrawingToolSize IWritableDrawingActivityToolSizeSettingState.ToolSize
    {
        get { return toolSize; }
        set { toolSize = value; }
    }
}
