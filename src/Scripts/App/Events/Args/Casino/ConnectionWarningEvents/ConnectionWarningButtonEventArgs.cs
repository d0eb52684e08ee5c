/*
 * Connection warning event naming which popup button was pressed. The handshake calls the
 * ConnectionWarningPopupOverlayInputHandler overload for this type, so the handler can act on
 * ButtonType.
 */
using UnityEngine;

public class ConnectionWarningButtonEventArgs : ConnectionWarningPopupOverlayUserInputEventArgs
{
    #region Constructor

    public ConnectionWarningButtonEventArgs(ConnectionWarningButton.eButtonType zType)
    {
        ButtonType = zType;
    }

    #endregion

    #region Properties

    public ConnectionWarningButton.eButtonType ButtonType { get; private set; }

    #endregion

    #region Public Methods

    public override void PerformInputHandlerHandshake(ConnectionWarningPopupOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    #endregion
}
