/// <summary>
/// Handles the choices on the popup shown after the console connection is lost. Dismiss and
/// connection help clear the stored connection, and help also opens its screen. Reconnect sends the
/// saved server IP and name and starts a connect action.
/// </summary>
public class DisconnectedPopupOverlayInputHandler : InputHandler
{
    public DisconnectedPopupOverlayInputHandler()
    {
    }

    public void HandleEvent(DisconnectedPopupUserInputEventArgs zE)
    {
        switch (zE.EventType)
        {
            case DisconnectedPopupUserInputEventArgs.eEventType.DISMISS:
                SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
                break;

            case DisconnectedPopupUserInputEventArgs.eEventType.CONNECTION_HELP:
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CONNECTION_HELP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
                break;

            case DisconnectedPopupUserInputEventArgs.eEventType.RECONNECT:
                // Reconnect leaves the connection state uncleared. It reuses the IP and server
                // name saved from the last connection and sends them ahead of the connect action.
                string lastKnownIp = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldServerIP();
                string lastKnownServerName = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldServerName();
                SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, lastKnownIp));
                SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.SERVER_NAME, lastKnownServerName));
                SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONNECT, DebugConsoleConnectionState.eStartedConnection.NONE));
                break;
        }

        // The close comes after the switch, so the popup closes for every event type.
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.DISCONNECTED_POPUP));
    }
}
