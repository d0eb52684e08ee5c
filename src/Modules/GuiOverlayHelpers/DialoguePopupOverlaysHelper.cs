/// <summary>
/// Routes the app to a screen based on how the debug console connection was started. Screen and
/// tutorial changes are sent as requests through the given processor, and the stored connection is
/// cleared once it has been acted on.
/// </summary>
public static class DialoguePopupOverlaysHelper
{
	public static void CheckConnectionIntent(IInputHandlerEventProcessorProvider zSystemInterface)
	{
		DebugConsoleConnectivityState consoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
		// Does nothing when either the connectivity state or its connection state is missing.
		if (consoleConnectivityState == null || consoleConnectivityState.ConnectionState == null)
		{
			return;
		}
		// A live connection whose ConnectionFrom is not its zero value is routed by origin. Manual
		// IP entry opens the manual IP screen prefilled with the stored Ip and activates the
		// manual IP tutorial. The other two listed origins go to INITIAL, and an unlisted origin
		// changes no screen. The connection is cleared afterwards in every one of these cases.
		if (consoleConnectivityState.HasConnection() && consoleConnectivityState.ConnectionState.ConnectionFrom != 0)
		{
			switch (consoleConnectivityState.ConnectionState.ConnectionFrom)
			{
			case DebugConsoleConnectionState.eStartedConnection.CHOOSE_PS4:
				zSystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
				break;
			case DebugConsoleConnectionState.eStartedConnection.MANUAL_IP_ENTRY:
			{
				ManualIpEntryScreenInitialConfiguration initialConfig = new ManualIpEntryScreenInitialConfiguration(SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.Ip);
				zSystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.MANUAL_IP_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, initialConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
				zSystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.MANUAL_IP));
				break;
			}
			case DebugConsoleConnectionState.eStartedConnection.AUTO_CONNECT:
				zSystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
				break;
			}
			SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
		}
		else
		{
			// Without a routable origin, any leftover connection is cleared and the app returns to
			// INITIAL unless it is already there.
			if (consoleConnectivityState.HasConnection())
			{
				SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
			}
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType != eGuiScreenType.INITIAL)
			{
				zSystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			}
		}
	}
}
