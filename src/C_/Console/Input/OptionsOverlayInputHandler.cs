/*
 * Handles the options overlay's buttons. The open/close button toggles the overlay between
 * top-bar-only and full-screen modes. Disconnect opens a confirmation popup chosen by what the app
 * is currently doing. The other buttons change screen, open the intro slides, toggle mute or
 * forward an action. Buttons that leave for another screen also toggle the overlay mode through
 * ManageOpenClose and cancel any console search or connection attempt through CancelConnection.
 */
using System;

public class OptionsOverlayInputHandler : InputHandler
{
	public OptionsOverlayInputHandler()
	{
	}

	public void HandleEvent(OptionsOverlayButtonClickedEventArgs zE)
	{
		// Only the open/close button plays the options sound in this method; no other button
		// requests a sound here.
		if (zE.Type == OptionsOverlayButtonClickedEventArgs.eType.OPEN_CLOSE)
		{
			base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));
		}
		switch (zE.Type)
		{
		case OptionsOverlayButtonClickedEventArgs.eType.OPEN_CLOSE:
			this.ManageOpenClose();
			break;
		case OptionsOverlayButtonClickedEventArgs.eType.DISCONNECT:
		{
			bool flag = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame();
			bool flag2 = SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame;
			bool hasActiveUgcState = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.HasActiveUgcState;
			// The checks run in priority order: party game first, then pass-and-play, then active
			// UGC. So at most one popup opens, and when none of these hold the button does
			// nothing.
			if (flag)
			{
				BinaryPopupOverlayInitialConfiguration zInitialConfiguration = BinaryPopupOverlayInitialConfiguration.BuildDisconnectPopupConfig();
				base.SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, zInitialConfiguration));
			}
			else if (flag2)
			{
				BinaryPopupOverlayInitialConfiguration zInitialConfiguration2 = BinaryPopupOverlayInitialConfiguration.BuildQuitPassPlayPopupConfig();
				base.SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, zInitialConfiguration2));
			}
			else if (hasActiveUgcState)
			{
				BinaryPopupOverlayInitialConfiguration zInitialConfiguration3 = BinaryPopupOverlayInitialConfiguration.BuildStopUgcActivityPopupConfig();
				base.SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, zInitialConfiguration3));
			}
			break;
		}
		case OptionsOverlayButtonClickedEventArgs.eType.DO_SOMETHING:
			base.SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.DO_SOMETHING));
			break;
		case OptionsOverlayButtonClickedEventArgs.eType.OPEN_MANUAL_IP:
		{
			// The manual IP screen is prefilled with the console IP held in the connectivity
			// state, and the active tutorial switches to the manual IP one.
			ManualIpEntryScreenInitialConfiguration zInitialConfiguration4 = new ManualIpEntryScreenInitialConfiguration(SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.Ip);
			base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.MANUAL_IP_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, zInitialConfiguration4, GuiChangeScreenRequest.eChangePriority.NORMAL));
			base.SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.MANUAL_IP));
			this.ManageOpenClose();
			this.CancelConnection();
			break;
		}
		case OptionsOverlayButtonClickedEventArgs.eType.OPEN_CONNECTION_HELP:
			base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CONNECTION_HELP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			this.ManageOpenClose();
			this.CancelConnection();
			break;
		case OptionsOverlayButtonClickedEventArgs.eType.OPEN_INTRO_SLIDES:
		{
			this.CancelConnection();
			IntroSlidesOverlayInitialConfiguration zInitialConfiguration5 = IntroSlidesOverlayInitialConfiguration.Clone(IntroSlidesOverlayInitialConfiguration.FromOptionsMenu);
			// The intro slides overlay is opened before the change to the INITIAL_INTRO screen is
			// requested.
			base.SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.INTRO_SLIDES, zInitialConfiguration5));
			base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL_INTRO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			this.ManageOpenClose();
			this.CancelConnection();
			break;
		}
		case OptionsOverlayButtonClickedEventArgs.eType.MUTE_AUDIO:
		{
			// Mute is a toggle: the requested value is the inverse of the current
			// SoundState.Muted.
			bool muted = SingletonMonoBehaviour<StateManager>.Instance.AppState.SoundState.Muted;
			base.SystemInterface.ProcessRequest(new SoundSetMuteRequest(!muted));
			break;
		}
		case OptionsOverlayButtonClickedEventArgs.eType.OPEN_LEGAL_INFO:
			base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LEGAL_INFO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			this.ManageOpenClose();
			this.CancelConnection();
			break;
		}
	}

	/// <summary>
	/// Flips the mode: TOP_BAR_ONLY becomes full screen, and any other mode becomes top-bar-only.
	/// The options overlay state must be present, because the cast result is read directly.
	/// </summary>
	private void ManageOpenClose()
	{
		OptionsOverlayState optionsOverlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.OPTIONS) as OptionsOverlayState;
		OptionsOverlayState.eMode mode = optionsOverlayState.Mode;
		if (mode == OptionsOverlayState.eMode.TOP_BAR_ONLY)
		{
			base.SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_FULL_SCREEN));
		}
		else
		{
			base.SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY));
		}
	}

	/// <summary>
	/// A cancel request is sent only while a search or connection attempt is under way, so calling
	/// this when idle sends nothing.
	/// </summary>
	private void CancelConnection()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.IsSearchingOrTryingToConnect())
		{
			base.SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CANCEL_CONNECTION, DebugConsoleConnectionState.eStartedConnection.NONE));
		}
	}
}
