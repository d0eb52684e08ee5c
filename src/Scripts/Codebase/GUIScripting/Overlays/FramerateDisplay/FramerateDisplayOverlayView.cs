/*
 * Shows the framerate text held in its overlay state on a single label, set after the base view
 * has refreshed.
 */
using UnityEngine;

public class FramerateDisplayOverlayView : GuiGenericOverlayView<FramerateDisplayOverlayState>
{
    [SerializeField]
    private UILabel framerateLabel = null; // set by dragging in Inspector

    public override eGuiOverlayType OverlayType
    {
        get { return eGuiOverlayType.FRAMERATE_DISPLAY; }
    }

    public override void RefreshView(FramerateDisplayOverlayState zOverlayState)
    {
        base.RefreshView(zOverlayState);

        // The string is copied to the label unchanged, so it appears in whatever format the state
        // holds.
        RefreshFramerateLabel(zOverlayState.FramerateToShow);
    }

    private void RefreshFramerateLabel(string zFrameRateToShow)
    {
        framerateLabel.text = zFrameRateToShow;
    }
}
