/*
 * Hands itself to the navigation bar handler so that the HandleEvent overload for confirm events
 * runs.
 */
using UnityEngine;
using System.Xml.Serialization;

public class NavigationBarOverlayConfirmButtonEvent : NavigationBarOverlayUserInputEventArgs
{
    public override void PerformInputHandlerHandshake(NavigationBarOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public NavigationBarOverlayConfirmButtonEvent() {}
}
