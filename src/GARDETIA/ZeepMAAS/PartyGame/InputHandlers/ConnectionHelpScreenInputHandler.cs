/*
 * Routes the connection help screen's two choices, each with the options button sound. One opens
 * the WiFi Direct screen; the other opens manual IP entry and sets the manual IP tutorial.
 */
using UnityEngine;

public class ConnectionHelpScreenInputHandler : InputHandler
{
	public void HandleEvent(ConnectionHelpScreenWiFiDirectEventArgs zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.WIFI_DIRECT, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA));
	}

	public void HandleEvent(ConnectionHelpScreenIpAddressEventArgs zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));
		// The IP held in console connectivity state seeds the manual entry screen's initial
		// configuration.
		string ip = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.Ip;
		ManualIpEntryScreenInitialConfiguration zScreenInitialConfiguration = new ManualIpEntryScreenInitialConfiguration(ip);
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.MANUAL_IP_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, zScreenInitialConfiguration));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.MANUAL_IP));
	}
}
