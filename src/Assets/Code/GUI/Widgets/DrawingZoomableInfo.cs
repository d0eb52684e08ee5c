/*
 * Holds the zoom shown before and after one zoom change, as raised by GuiDrawingZoomableImageView.
 */
using UnityEngine;

public class DrawingZoomableInfo
{
    public float PreviouslyDisplayedZoom { get; private set; }

    public float CurrentlyDisplayedZoom { get; private set; }

    public DrawingZoomableInfo(float zPrevious, float zCurrent)
    {
        PreviouslyDisplayedZoom = zPrevious;
        CurrentlyDisplayedZoom = zCurrent;
    }
}
