using System;
using UnityEngine;

/// <summary>
/// Inspector data. The fields are read only through the getters.
/// </summary>
[Serializable]
/// <summary>
/// Brush settings for drawing
/// </summary>
public class BrushSetting
{
    /// <summary>
    /// The type of drawing tool this brush is for.
    /// </summary>
    [SerializeField]
    private eDrawingToolType toolType;

    /// <summary>
    /// The inner radius of the brush. This relates to a step in the interpolation of the 
    /// brush strokes. The higher the number the less times the brush gets a new size.
    /// </summary>
    [SerializeField]
    private float innerRadius;
    public float InnerRadius { get{ return innerRadius;} }

    /// <summary>
    /// The outer radius of the brush. The size of hardness out to the outer edge.
    /// </summary>
    [SerializeField]
    private float outerRadius;
    public float OuterRadius { get{ return outerRadius;} }

    [SerializeField]
    private BrushConstructor.eFallOff falloff = BrushConstructor.eFallOff.INVERSE_SQUARE;
    public BrushConstructor.eFallOff FallOff { get { return falloff; } }

    /// <summary>
    /// Alpha of the brush
    /// </summary>
    [SerializeField]
    private float alpha = 1;
    public float Alpha { get { return alpha; } }

    public eDrawingToolType ToolType {get{return toolType;}}
}

/// <summary>
/// Brush setting util.
/// Holds information about the type of brushes that can be used and their properties.
/// </summary>
public class BrushSettingUtil : SingletonMonoBehaviour<BrushSettingUtil>
{
    [SerializeField]
    private System.Collections.Generic.List<BrushSetting> brushes = new System.Collections.Generic.List<BrushSetting>();

    [SerializeField]
    private System.Collections.Generic.List<BrushSetting> tabletBrushes = new System.Collections.Generic.List<BrushSetting>();

    /// <summary>
    /// Returns a brush for the requested tool type.
    /// </summary>
    /// <param name="zToolType">Z tool type.</param>
    public BrushSetting GetBrush(eDrawingToolType zToolType)
    {
        // The list is chosen by device type, and any type other than MOBILE or TABLET returns
        // null. If several entries share a tool type, the first one wins.
        switch (DeviceInformation.DeviceType)
        {
            default:
                return null;
            case eDeviceType.MOBILE:
                // Returns null when no entry matches the tool, so callers must check the result.
                return brushes.Find(p => (p.ToolType == zToolType));
            case eDeviceType.TABLET:
                return tabletBrushes.Find(p => (p.ToolType == zToolType));
        }
    }
}
