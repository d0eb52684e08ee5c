/*
 * Base for overlay animation events tagged with the emitting overlay type; generic handlers
 * receive this base via HandleEvent, while subclasses route overlay handlers to their own
 * overloads.
 */
using UnityEngine;


public abstract class GuiOverlayAnimationEventArgs : GuiInputEventArgs
{
    public GuiOverlayAnimationEventArgs(eGuiOverlayType zOverlayType)
    {
        OverlayType = zOverlayType;
    }

    public eGuiOverlayType OverlayType
    {
        get;
        private set;
    }


    public sealed override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler);
}
