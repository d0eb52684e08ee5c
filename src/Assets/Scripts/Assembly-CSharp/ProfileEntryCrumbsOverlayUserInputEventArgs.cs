/*
 * The sealed generic handshake routes to the handler's crumbs overload, and subclasses then
 * dispatch themselves to a profile entry crumbs handler.
 */
using UnityEngine;

public abstract class ProfileEntryCrumbsOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(ProfileEntryCrumbsOverlayInputHandler zHandler);

    protected ProfileEntryCrumbsOverlayUserInputEventArgs()
    {
    }
}
