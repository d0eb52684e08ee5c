/*
 * Signals that an overlay type finished its outro transition, dispatching itself to the overlay
 * handler's matching overload.
 */
using UnityEngine;

public class GuiOverlayFinishedOutroEventArgs : GuiOverlayAnimationEventArgs
{
    public GuiOverlayFinishedOutroEventArgs(eGuiOverlayType zOverlayType) : base(zOverlayType)
    {
    }


    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
