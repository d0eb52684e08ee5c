/*
 * Base for connection warning popup input events. It seals the generic overlay handshake and
 * leaves the popup-specific handshake to each subclass.
 */
using UnityEngine;

public abstract class ConnectionWarningPopupOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
    #region Public Methods

    public abstract void PerformInputHandlerHandshake(ConnectionWarningPopupOverlayInputHandler zHandler);

    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    #endregion
}
