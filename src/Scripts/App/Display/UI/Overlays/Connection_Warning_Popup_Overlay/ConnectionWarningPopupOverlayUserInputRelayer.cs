/*
 * Relays connection warning popup clicks to the overlay's input handler. Awake subscribes the wifi
 * help, no-game help and tap-to-dismiss buttons to one shared listener. That listener re-fires
 * each button's own event args unchanged on userInputEvent, so the button type set on each
 * ConnectionWarningButton decides what the handler sees.
 */
using System;
using UnityEngine;

/// <summary>
/// RegisterHandlers dereferences all three buttons, so each must be assigned in the inspector.
/// </summary>
[Serializable]
public class ConnectionWarningPopupOverlayDeviecSpecificUserInputs
{
    #region internal
    [SerializeField]
    public ConnectionWarningButton wifiHelpButton;
    [SerializeField]
    public ConnectionWarningButton noGameHelpButton;
    [SerializeField]
    public ConnectionWarningButton tapToDismiss;
    #endregion
}

[Serializable]
public class ConnectionWarningPopupOverlaySharedUserInputs
{}

public class ConnectionWarningPopupOverlayUserInputRelayer : GuiUserInputRelayer<ConnectionWarningPopupOverlayDeviecSpecificUserInputs, ConnectionWarningPopupOverlaySharedUserInputs>
{
    #region Monobehaviour lifecycle

    private void Awake()
    {
        RegisterHandlers();
    }

    #endregion

    #region handlers

    #pragma warning disable
    private void RegisterHandlers()
    {
        ConnectionWarningPopupOverlayDeviecSpecificUserInputs inputsMobile = DeviceSpecificInputs;
        
        inputsMobile.wifiHelpButton.ButtonClickedEvent.RegisterListener(HandleButtonClick);
        inputsMobile.noGameHelpButton.ButtonClickedEvent.RegisterListener(HandleButtonClick);
        inputsMobile.tapToDismiss.ButtonClickedEvent.RegisterListener(HandleButtonClick);
    }

    private void HandleDismiss()
    {
        userInputEvent.Trigger(new ConnectionWarningButtonEventArgs(ConnectionWarningButton.eButtonType.DISMISS_OVERLAY));
    }

    /// <summary>
    /// Passes the args through exactly as the clicked button built them, keeping its eButtonType.
    /// </summary>
    private void HandleButtonClick(ConnectionWarningButtonEventArgs zE)
    {
        userInputEvent.Trigger(zE);
    }
    #pragma warning restore
    #endregion
}
