/*
 * Turns the disconnected popup's three buttons into typed user input events. Awake registers a
 * listener on each button, and each handler raises userInputEvent with the matching
 * DisconnectedPopupUserInputEventArgs type. The buttons must therefore be assigned in the
 * serialized device-specific inputs before Awake runs.
 */
using System;
using UnityEngine;

[Serializable]
public class DisconnectedPopupOverlayDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView connectionHelpButton;

	[SerializeField]
	public GuiSimpleButtonView reconnectButton;

	[SerializeField]
	public GuiSimpleButtonView dismissButton;
}

/// <summary>
/// Holds no inputs; the popup's buttons live only in the device-specific set.
/// </summary>
[Serializable]
public class DisconnectedPopupOverlaySharedUserInputs
{
}

public class DisconnectedPopupOverlayInputRelayer : GuiUserInputRelayer<DisconnectedPopupOverlayDeviceSpecificUserInputs, DisconnectedPopupOverlaySharedUserInputs>
{
	void Awake()
	{
		RegisterHandlers();
	}

	private void RegisterHandlers()
	{
		var delegateHolder = DeviceSpecificInputs;

		delegateHolder.connectionHelpButton.ButtonClickedEvent.RegisterListener(HandleConnectionHelp);
		delegateHolder.reconnectButton.ButtonClickedEvent.RegisterListener(HandleReconnect);
		delegateHolder.dismissButton.ButtonClickedEvent.RegisterListener(HandleDismiss);
	}

	private void HandleDismiss()
	{
		userInputEvent.Trigger(new DisconnectedPopupUserInputEventArgs(DisconnectedPopupUserInputEventArgs.eEventType.DISMISS));
	}

	private void HandleReconnect()
	{
		userInputEvent.Trigger(new DisconnectedPopupUserInputEventArgs(DisconnectedPopupUserInputEventArgs.eEventType.RECONNECT));
	}

	private void HandleConnectionHelp()
	{
		userInputEvent.Trigger(new DisconnectedPopupUserInputEventArgs(DisconnectedPopupUserInputEventArgs.eEventType.CONNECTION_HELP));
	}
}
