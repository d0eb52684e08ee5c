/*
 * Signals that an overlay type finished its intro transition, dispatching itself to the overlay
 * handler's matching overload.
 */
using UnityEngine;

public class GuiOverlayFinishedIntroEventArgs : GuiOverlayAnimationEventArgs
{
    public GuiOverlayFinishedIntroEventArgs(eGuiOverlayType zOverlayType) : base(zOverlayType)
    {
    }


    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
