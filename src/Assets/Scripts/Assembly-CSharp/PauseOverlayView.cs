/*
 * Transitioning pause overlay that always blocks interaction with anything beneath it.
 */
using UnityEngine;

public class PauseOverlayView : GuiTransitioningOverlayView<PauseOverlayState>
{
    public override eGuiOverlayType OverlayType
    {
        get
        {
            return eGuiOverlayType.PAUSE;
        }
    }

    public override bool IsBlockingInteractionBelow
    {
        get
        {
            return true;
        }
    }
}
