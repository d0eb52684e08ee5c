/*
 * Responds to a click on one entry in the list of available consoles. For an index inside that
 * list, it switches the GUI back to the initial screen and sends the console's IP address, then
 * its name, as information strings. It then requests a connect action marked as started from this
 * chooser.
 */
using UnityEngine;

public class ChoosePS4ScreenInputHandler : InputHandler
{
	public void HandleEvent(ChoosePS4ScreenConsoleConnectButtonClickedEventArgs zE)
	{
		// An index at or past the end, such as 3 with three consoles, skips every connection step;
		// the click sound still plays.
		if (zE.ConsoleIdx < SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.AvailableConsoles.Count)
		{
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA));
			AvailableConsole availableConsole = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.AvailableConsoles[zE.ConsoleIdx];
			SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, availableConsole.IPAddress));
			SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.SERVER_NAME, availableConsole.ConsoleName));
			SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONNECT, DebugConsoleConnectionState.eStartedConnection.CHOOSE_PS4));
		}
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}
}
