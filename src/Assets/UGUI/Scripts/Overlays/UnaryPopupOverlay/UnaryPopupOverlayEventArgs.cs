/*
 * Carries which popup button was clicked and hands itself to the popup overlay input handler's
 * HandleEvent overload for this exact type.
 */
using System;

public class UnaryPopupOverlayGenericButtonClickedEventArgs : UnaryPopupOverlayUserInputEventArgs
{
    public UnaryPopupOverlayGenericButtonClickedEventArgs(eUnaryPopupOverlayButtonType zType)
    {
        Type = zType;
    }

    public eUnaryPopupOverlayButtonType Type { get; private set; }

    public sealed override void PerformInputHandlerHandshake(UnaryPopupOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
