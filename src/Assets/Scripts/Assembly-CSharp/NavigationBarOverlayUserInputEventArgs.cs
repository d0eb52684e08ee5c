/*
 * The sealed generic handshake sends every subclass to the handler's navigation-bar overload, and
 * subclasses then dispatch themselves to a navigation bar handler.
 */
using UnityEngine;
using System.Xml.Serialization;

public abstract class NavigationBarOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(NavigationBarOverlayInputHandler zHandler);

    protected NavigationBarOverlayUserInputEventArgs()
    {
    }
}
