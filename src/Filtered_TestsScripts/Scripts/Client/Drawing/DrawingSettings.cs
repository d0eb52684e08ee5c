/*
 * Turns a drawing tool size into a brush size, using inspector lists chosen by device type and by
 * whether the tool is the spray. Each lookup returns the first pair whose toolSize matches, or 1.0
 * when none does. An unrecognised device type returns 0 before any list is read.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrushSizeUtil : SingletonMonoBehaviour<BrushSizeUtil>
{
    /// <summary>
    /// One inspector entry; when a list holds two entries with the same toolSize, only the first
    /// one is used.
    /// </summary>
    [System.Serializable]
    public class DrawingToolSizePair
    {
        public eDrawingToolSize toolSize;
        public float size;
    }

    [SerializeField]
    private List<DrawingToolSizePair> pairs;

    [SerializeField]
    private List<DrawingToolSizePair> tabletpairs;

    [SerializeField]
    private List<DrawingToolSizePair> sprayMobilePairs;

    [SerializeField]
    private List<DrawingToolSizePair> sprayTabletpairs;

    /// <summary>
    /// Return the size of the brush for the given size and tool.
    /// </summary>
    /// <param name="zToolSize">Z tool size.</param>
    /// <param name="zToolType">Z tool type.</param>
    public float GetBrushSize(eDrawingToolSize zToolSize, eDrawingToolType zToolType)
    {
        // Spray is checked first, so it never reads the ordinary brush lists.
        if (zToolType == eDrawingToolType.SPRAY)
        {
            switch(DeviceInformation.DeviceType)
            {
            	default:
                    return 0;
                case eDeviceType.MOBILE:
                    return GetMobileSpraySize(zToolSize);
                case eDeviceType.TABLET:
                    return GetTabletSpraySize(zToolSize);
            }
        }

        switch (DeviceInformation.DeviceType)
        {
            // NONE shares the default branch and gives 0, not the 1.0 fallback of the lookups
            // below.
            case eDeviceType.NONE:
            default:
                return 0;
            case eDeviceType.MOBILE:
                return GetMobileBrushSize(zToolSize);
            case eDeviceType.TABLET:
                return GetTabletBrushSize(zToolSize);
        }
    }

    private float GetMobileBrushSize(eDrawingToolSize zToolSize)
    {
        foreach(var pair in pairs)
        {
            if (pair.toolSize == zToolSize)
            {
                return pair.size;
            }
        }

        // Fallback when the list has no entry for this size; the other three lookups use the same
        // 1.0.
        return 1.0f;
    }

    private float GetTabletBrushSize(eDrawingToolSize zToolSize)
    {
        foreach (var pair in tabletpairs)
        {
            if (pair.toolSize == zToolSize)
            {
                return pair.size;
            }
        }

        return 1.0f;
    }

    private float GetMobileSpraySize(eDrawingToolSize zToolSize)
    {
        foreach (var pair in sprayMobilePairs)
        {
            if (pair.toolSize == zToolSize)
            {
                return pair.size;
            }
        }

        return 1.0f;
    }

    private float GetTabletSpraySize(eDrawingToolSize zToolSize)
    {
        foreach (var pair in sprayTabletpairs)
        {
            if (pair.toolSize == zToolSize)
            {
                return pair.size;
            }
        }

        return 1.0f;
    }
}
