/*
 * Handles the manual IP entry screen. Submitted text is stored through a set-IP request. Pressing
 * connect sends the stored IP and a server name built from it to console connectivity. It then
 * reads the connectivity state's IpIsValid flag. Only when that flag is set does it return to the
 * initial screen and start a connection marked as started from manual IP entry.
 */
using System;
using UnityEngine;

public class ManualIpEntryScreenInputHandler : InputHandler
{
	/// <summary>
	/// Prefix placed before the last dot-separated part of the entered IP to form the server name.
	/// </summary>
	public const string CUSTOM_IP_SERVER_NAME = "PS4_";

	public void HandleEvent(ManualIpEntryScreenConnectButtonClickedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
		// Sends the IP and server name before IpIsValid is read, so the check sees the state after
		// these requests.
		SetConsoleIpAddress();
		DebugConsoleConnectivityState consoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
		if (consoleConnectivityState.IpIsValid)
		{
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONNECT, DebugConsoleConnectionState.eStartedConnection.MANUAL_IP_ENTRY));
		}
	}

	public void HandleEvent(ManualIpEntryScreenSubmitIPEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ManualIpEntryScreenSetIpRequest(zE.IPAddress));
	}

	/// <summary>
	/// Reads the IP from the current ManualIpEntryScreenState, which
	/// ManualIpEntryScreenSubmitIPEventArgs updates through ManualIpEntryScreenSetIpRequest.
	/// </summary>
	private void SetConsoleIpAddress()
	{
		ManualIpEntryScreenState manualIpEntryScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as ManualIpEntryScreenState;
		string ip = manualIpEntryScreenState.Ip;
		SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, ip));
		int startIndex = ip.LastIndexOf('.') + 1;
		int length = ip.Length;
		int suffixLength = length - startIndex;
		string text = ip.Substring(startIndex, suffixLength);
		SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.SERVER_NAME, CUSTOM_IP_SERVER_NAME + text));
	}
}
