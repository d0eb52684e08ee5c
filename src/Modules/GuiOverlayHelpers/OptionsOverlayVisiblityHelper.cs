/// <summary>
/// Decides whether the options overlay appears on a screen and which buttons it offers. The overlay
/// is forced onto every screen except STARTUP, and one overload also picks its starting
/// configuration from the transition. The Should...Show methods read the current screen type to
/// choose button visibility. ShouldLeaveButtonShow also reads game state and picks the leave
/// button's label string id.
/// </summary>
public static class OptionsOverlayVisiblityHelper
{
	public static eGuiScreenOverlaySupportType IsOptionsOverlayOnUpcomingScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, eGuiScreenTransitionType zTransitionType, out OptionsOverlayInitialConfiguration zConfig)
	{
		// zConfig starts as a clone of VanillaIn. It is replaced by a clone of InitialScreenIn
		// only for INITIAL reached with INITIAL_INTRO_ANIMATION, and it is assigned even when
		// STARTUP returns NOT_SUPPORTED.
		zConfig = OptionsOverlayInitialConfiguration.Clone(OptionsOverlayInitialConfiguration.VanillaIn);
		if (zScreenType == eGuiScreenType.INITIAL && zTransitionType == eGuiScreenTransitionType.INITIAL_INTRO_ANIMATION)
		{
			zConfig = OptionsOverlayInitialConfiguration.Clone(OptionsOverlayInitialConfiguration.InitialScreenIn);
		}
		if (zScreenType == eGuiScreenType.STARTUP)
		{
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
		return eGuiScreenOverlaySupportType.FORCE_APPEAR;
	}

	/// <summary>
	/// Gives the same support result without building a configuration.
	/// </summary>
	public static eGuiScreenOverlaySupportType IsOptionsOverlayOnUpcomingScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration)
	{
		if (zScreenType == eGuiScreenType.STARTUP)
		{
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
		return eGuiScreenOverlaySupportType.FORCE_APPEAR;
	}

	public static bool ShouldMuteButtonShow()
	{
		return true;
	}

	public static bool ShouldLeaveButtonShow(out string zButtonLabelStringId)
	{
		// flag records whether the current screen type may carry a leave button. The game-state
		// checks below pick the label and decide whether flag is used.
		bool flag = false;
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType)
		{
		case eGuiScreenType.NAME_ENTRY:
		case eGuiScreenType.WAIT:
		case eGuiScreenType.CARD_ENTRY:
		case eGuiScreenType.CONFIRM_PROFILE:
		case eGuiScreenType.PARTY_UGC_PICKER:
		case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
		case eGuiScreenType.JOINED_GAME:
		case eGuiScreenType.TAKE_PHOTO:
		case eGuiScreenType.CHOOSE_PLAYER_ANSWER:
		case eGuiScreenType.DRAWING:
		case eGuiScreenType.TEXT_ENTRY:
		case eGuiScreenType.MIMIC_PHOTO:
		case eGuiScreenType.QUICK_DRAW_PHOTO:
		case eGuiScreenType.JOKER_EARNED:
		case eGuiScreenType.GENERAL_HOLDING:
		case eGuiScreenType.OTHER_PHOTO_HOLDING:
		case eGuiScreenType.OTHER_UGC_HOLDING:
		case eGuiScreenType.LOOK_AT_TV_HOLDING:
		case eGuiScreenType.QUICK_DRAW_HOLDING:
		case eGuiScreenType.PARTY_CONTINUE:
		case eGuiScreenType.PASS_PLAY_PASS:
		case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
			flag = true;
			break;
		default:
			flag = false;
			break;
		}
		// Checks run in priority order: a party game wins, then certain pass-play states, then an
		// active UGC creation. The label is set even when the result is false, so a party game on
		// INITIAL returns false with the leave-game label.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			zButtonLabelStringId = "CogMenuLeaveGameButtonLabel";
			if (!flag)
			{
				return false;
			}
			return true;
		}
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame)
		{
			// Pass-play states other than the three listed fall through to the UGC check instead
			// of returning.
			switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.State)
			{
			case PassPlayState.eGameFlowState.TAKE_PHOTO:
			case PassPlayState.eGameFlowState.DRAWING:
			case PassPlayState.eGameFlowState.PASS_PLAYER:
				zButtonLabelStringId = "CogMenuLeaveGameButtonLabel";
				if (!flag)
				{
					return false;
				}
				return true;
			}
		}
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.HasActiveUgcState)
		{
			zButtonLabelStringId = "CogMenuLeaveButtonLabel";
			if (!flag)
			{
				return false;
			}
			return true;
		}
		// With no game or creation active, the label is empty and the button is hidden.
		zButtonLabelStringId = string.Empty;
		return false;
	}

	public static bool ShouldEnterIPButtonShow()
	{
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		if (screenType != eGuiScreenType.CHOOSE_PS4)
		{
			return false;
		}
		return true;
	}

	public static bool ShouldConnectionHelpButtonShow()
	{
		// Shown only on the four screen types listed here.
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType)
		{
		case eGuiScreenType.INITIAL:
		case eGuiScreenType.CHOOSE_PS4:
		case eGuiScreenType.MANUAL_IP_ENTRY:
		case eGuiScreenType.WIFI_DIRECT:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// The intro and legal info buttons appear only on INITIAL.
	/// </summary>
	public static bool ShouldIntroButtonShow()
	{
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		if (screenType != eGuiScreenType.INITIAL)
		{
			return false;
		}
		return true;
	}

	public static bool ShouldLegalInfoButtonShow()
	{
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		if (screenType != eGuiScreenType.INITIAL)
		{
			return false;
		}
		return true;
	}
}
