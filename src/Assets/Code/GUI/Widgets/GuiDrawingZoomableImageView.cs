/*
 * Zoomable image view that raises an event after each base zoom change, carrying DisplayedZoom as
 * read before and after that change.
 */
using UnityEngine;

public class GuiDrawingZoomableImageView : GuiWidgetZoomableImageView
{
    private WrappedEvent<DrawingZoomableInfo> zoomWithConditionAppliedEvent = new WrappedEvent<DrawingZoomableInfo>();
    public IListenableEvent<DrawingZoomableInfo> ZoomWithConditionAppliedEvent => zoomWithConditionAppliedEvent;

    protected override void ApplyZoomChange(float zZoomMultiplier)
    {
        // Read before the base call, which changes DisplayedZoom.
        float previous = DisplayedZoom;
        base.ApplyZoomChange(zZoomMultiplier);
        zoomWithConditionAppliedEvent.Trigger(new DrawingZoomableInfo(previous, DisplayedZoom));
    }
}
