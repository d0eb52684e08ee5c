/*
 * Holds the current tool, the palette type and a per-tool list of settings built by
 * CreateAllToolSettings. BRUSH and SPRAY get a MEDIUM size and a colour, ERASER a LARGE size, PAN
 * an empty list, and NONE or any other value no entry at all. Colour and size reads look through
 * the current tool's list and give null when it lacks that setting. Colour writes reach every tool
 * with a colour setting, and size writes only the current tool. The tool, palette type and
 * settings dictionary are persisted through JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class DrawingActivityToolState : SaveableState, IWritableDrawingActivityToolState
{
    [JsonProperty]
    private eDrawingToolType currentTool;
    [JsonProperty]
    private Dictionary<eDrawingToolType, List<DrawingActivityToolSettingState>> toolSettings;
    [JsonProperty]
    private eColourPaletteType currentColourPaletteType;

    public DrawingActivityToolState()
    {
        // A new state starts on BRUSH with the PENCIL palette.
        currentTool = eDrawingToolType.BRUSH;
        currentColourPaletteType = eColourPaletteType.PENCIL;
        CreateAllToolSettings();
    }

    public bool CurrentToolIsDrawingType
    {
        get
        {
            // BRUSH, ERASER and SPRAY count as drawing tools. PAN, NONE and any other value do
            // not.
            switch (currentTool)
            {
                case eDrawingToolType.BRUSH:
                case eDrawingToolType.ERASER:
                case eDrawingToolType.SPRAY:
                    return true;
                case eDrawingToolType.PAN:
                case eDrawingToolType.NONE:
                    return false;
                default:
                    return false;
            }
        }
    }

    // This needs to be visible when the class is working in a fully read-write mode, and when it's trying to
    // be used as a simple SaveableState (and should therefore be opaque to read-write attempts). Therefore
    // this property is public, and calls to the setter need to be made explicit.
    public eDrawingToolType CurrentTool
    {
        get { return currentTool; }
    }

    public eDrawingColour? CurrentColour
    {
        get { return GetToolColour(currentTool); }
    }

    public eDrawingToolSize? CurrentToolSize
    {
        get
        {
            //there's probably a neater way to do this...
            DrawingActivityToolSizeSettingState toolSizeSetting = toolSettings[currentTool].Find(p => p is DrawingActivityToolSizeSettingState) as DrawingActivityToolSizeSettingState;
            if (toolSizeSetting != null)
            {
                return toolSizeSetting.ToolSize;
            }

            return null;
        }
    }

    public eColourPaletteType CurrentColourPaletteType
    {
        get { return currentColourPaletteType; }
    }

    eDrawingToolType IWritableDrawingActivityToolState.CurrentTool
    {
        get { return currentTool; }
        set
        {
            currentTool = value;
        }
    }

    eDrawingColour? IWritableDrawingActivityToolState.CurrentColour
    {
        get { return CurrentColour; }
        set
        {
            if (value == null)
            {
                return;
            }
            // Loops over all tools rather than just the current one. Setting RED while ERASER is
            // selected makes BRUSH and SPRAY red, while ERASER has no colour setting and is
            // skipped.
            foreach (var toolSetting in toolSettings.Values)
            {
                IWritableDrawingActivityToolColourSettingState toolColourSetting = toolSetting.Find(p => p is DrawingActivityToolColourSettingState) as IWritableDrawingActivityToolColourSettingState;
                if (toolColourSetting != null)
                {
                    toolColourSetting.Colour = (eDrawingColour)value;
                }
            }
        }
    }

    eDrawingToolSize? IWritableDrawingActivityToolState.CurrentToolSize
    {
        get { return CurrentToolSize; }
        set
        {
            if (value == null)
            {
                return;
            }

            //there's probably a neater way to do this...
            IWritableDrawingActivityToolSizeSettingState toolSizeSetting = toolSettings[currentTool].Find(p => p is DrawingActivityToolSizeSettingState) as IWritableDrawingActivityToolSizeSettingState;

            // For PAN the list is empty and Find returns null, so the assertion fires. BRUSH,
            // SPRAY and ERASER each have a size setting.
            Dbg.AssertMessage(toolSizeSetting != null, "Shouldn't be setting the size setting when using a tool that doesn't support it");

            toolSizeSetting.ToolSize = (eDrawingToolSize)value;

        }
    }

    eColourPaletteType IWritableDrawingActivityToolState.CurrentColourPaletteType
    {
        get { return currentColourPaletteType; }
        set {  currentColourPaletteType = value; }
    }

    public eDrawingColour? GetToolColour(eDrawingToolType zToolType)
    {
        // Example: BRUSH returns its stored colour and ERASER returns null. A tool without a
        // dictionary entry throws on the indexer.
        DrawingActivityToolColourSettingState toolColourSetting = toolSettings[zToolType].Find(p => p is DrawingActivityToolColourSettingState) as DrawingActivityToolColourSettingState;
        if (toolColourSetting != null)
        {
            return toolColourSetting.Colour;
        }

        return null;
    }

    private void CreateAllToolSettings()
    {
        toolSettings = new Dictionary<eDrawingToolType, List<DrawingActivityToolSettingState>>();
        foreach (eDrawingToolType toolType in Enum.GetValues(typeof(eDrawingToolType)))
        {
            // This local shadows the field, hence `this.toolSettings` when the entry is added.
            List<DrawingActivityToolSettingState> toolSettings = new List<DrawingActivityToolSettingState>();
            switch (toolType)
            {
                case eDrawingToolType.BRUSH:
                case eDrawingToolType.SPRAY:
                    toolSettings.Add(new DrawingActivityToolSizeSettingState(eDrawingToolSize.MEDIUM));
                    toolSettings.Add(new DrawingActivityToolColourSettingState());
                    break;

                case eDrawingToolType.ERASER:
                    toolSettings.Add(new DrawingActivityToolSizeSettingState(eDrawingToolSize.LARGE));
                    break;

                case eDrawingToolType.PAN:
                    // PAN still gets an entry, with an empty list, so lookups for it return null
                    // instead of throwing.
                    break;

                case eDrawingToolType.NONE:
                    // NONE and unlisted values skip the Add, so they get no dictionary entry.
                    continue;

                default:
                    continue;
            }
            this.toolSettings.Add(toolType, toolSettings);
        }
    }
}
