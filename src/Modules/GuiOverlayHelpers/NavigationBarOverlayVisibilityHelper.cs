/// <summary>
/// Decides whether the navigation bar appears on a screen and which of its parts apply. The entry
/// method never builds a configuration and rules out three start screens. It then tests a chain of
/// conditions in order and forces the bar on the first one that holds. The back-button checks come
/// in an upcoming form, which reads the initial configuration, and a current form, which reads the
/// live screen state; both meet in one switch over screen types.
/// </summary>
public static class NavigationBarOverlayVisibilityHelper
{
	public static eGuiScreenOverlaySupportType IsNavigationBarOverlaySupportedByScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, out NavigationBarOverlayInitialConfiguration zConfig)
	{
		zConfig = null;
		// INITIAL, STARTUP and INITIAL_INTRO never show the bar, whatever the later conditions
		// say.
		if (zScreenType == eGuiScreenType.INITIAL)
		{
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
		if (zScreenType == eGuiScreenType.STARTUP)
		{
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
		if (zScreenType == eGuiScreenType.INITIAL_INTRO)
		{
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
		// The two-argument options check returns FORCE_APPEAR for every screen type except
		// STARTUP.
		if (OptionsOverlayVisiblityHelper.IsOptionsOverlayOnUpcomingScreen(zScreenType, zInitialConfiguration) == eGuiScreenOverlaySupportType.FORCE_APPEAR)
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		// The remaining conditions, in order, are a back button from the initial configuration, an
		// active tutorial, a visible quit button, the pass-play finished button, and an existing
		// chat log overlay state.
		if (IsBackButtonOnUpcomingScreen(zScreenType, zInitialConfiguration))
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		if (IsTutorialOnUpcomingScreen())
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		if (IsQuitButtonVisible(zScreenType))
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		if (IsPassPlayFinishedGameButtonOnScreen(zScreenType))
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		if (IsChatLogOverlayVisible())
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
	}

	public static bool IsTutorialOnUpcomingScreen()
	{
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.TutorialState.ActiveTutorialType != eTutorialType.NONE;
	}

	/// <summary>
	/// Upcoming form: passes the configuration and no state, so the type-specific checks read the
	/// configuration.
	/// </summary>
	public static bool IsBackButtonOnUpcomingScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration)
	{
		return IsBackButtonOnScreenInternal(zScreenType, zInitialConfiguration, null);
	}

	/// <summary>
	/// Current form: passes the live state and no configuration. zScreenState must not be null,
	/// because its ScreenType is read first.
	/// </summary>
	public static bool IsBackButtonOnCurrentScreen(GuiScreenState zScreenState)
	{
		return IsBackButtonOnScreenInternal(zScreenState.ScreenType, null, zScreenState);
	}

	/// <summary>
	/// True only for TEXT_ENTRY when the configuration is a TextEntryScreenInitialConfiguration
	/// with CHALLENGE_QUESTION intent. Any other configuration type, or null, gives false.
	/// </summary>
	public static bool IsBackButtonOnUpcomingTextScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfig)
	{
		if (zScreenType != eGuiScreenType.TEXT_ENTRY)
		{
			return false;
		}
		TextEntryScreenInitialConfiguration textEntryScreenInitialConfiguration = zInitialConfig as TextEntryScreenInitialConfiguration;
		return textEntryScreenInitialConfiguration != null && textEntryScreenInitialConfiguration.Intent == eTextEntryScreenIntent.CHALLENGE_QUESTION;
	}

	public static bool IsBackButtonOnCurrentTextScreen(GuiScreenState zScreenState)
	{
		eGuiScreenType screenType = zScreenState.ScreenType;
		if (screenType != eGuiScreenType.TEXT_ENTRY)
		{
			return false;
		}
		TextEntryScreenState textEntryScreenState = zScreenState as TextEntryScreenState;
		return textEntryScreenState != null && textEntryScreenState.Intent == eTextEntryScreenIntent.CHALLENGE_QUESTION;
	}

	public static bool IsPassPlayFinishedGameButtonOnScreen(eGuiScreenType zScreenType)
	{
		PassPlayFinishedDrawingScreenState passPlayFinishedDrawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PassPlayFinishedDrawingScreenState;
		// Reads the current screen, not an upcoming one. The result is true only when zScreenType
		// is PASS_PLAY_FINISHED_DRAWING and that screen is not mid-transition. Because && stops
		// early, the current screen must be a PassPlayFinishedDrawingScreenState only when the
		// types match.
		if (zScreenType == eGuiScreenType.PASS_PLAY_FINISHED_DRAWING && !passPlayFinishedDrawingScreenState.IsMidTransition)
		{
			return true;
		}
		return false;
	}

	public static bool IsQuitButtonVisible(eGuiScreenType zScreenType)
	{
		// True for any screen except INITIAL while a pass-play game is running.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame && zScreenType != eGuiScreenType.INITIAL)
		{
			return true;
		}
		return false;
	}

	public static bool IsTitleVisible(eGuiScreenType zScreenType)
	{
		return false;
	}

	private static bool IsBackButtonOnScreenInternal(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, GuiScreenState zScreenState)
	{
		switch (zScreenType)
		{
		case eGuiScreenType.NAME_ENTRY:
		case eGuiScreenType.DEBUG_SERVER_SETUP:
		case eGuiScreenType.PARTY_UGC_PICKER:
		case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
		case eGuiScreenType.MANUAL_IP_ENTRY:
		case eGuiScreenType.CHOOSE_PS4:
		case eGuiScreenType.MARKETING:
		case eGuiScreenType.LEGAL_INFO:
		case eGuiScreenType.CONNECTION_HELP:
		case eGuiScreenType.WIFI_DIRECT:
		case eGuiScreenType.UGC_CHALLENGE:
		case eGuiScreenType.UGC_CREATE_HUB:
		case eGuiScreenType.CAMERA_FX_PROTOTYPE:
		case eGuiScreenType.FLICK_TEST:
			return true;
		case eGuiScreenType.TAKE_PHOTO:
			// A non-null configuration selects the upcoming check and a null one falls back to the
			// state. If the state is also null, TAKE_PHOTO and DRAWING yield false.
			return zInitialConfiguration == null ? IsBackButtonVisibleInTakePhotoScreen(zScreenState as TakePhotoScreenState) : IsBackButtonVisibleInTakePhotoScreen(zInitialConfiguration as TakePhotoScreenInitialConfiguration);
		case eGuiScreenType.DRAWING:
			return zInitialConfiguration == null ? IsBackButtonVisibleInDrawingScreen(zScreenState as DrawingScreenState) : IsBackButtonVisibleInDrawingScreen(zInitialConfiguration as DrawingScreenInitialConfiguration);
		case eGuiScreenType.TEXT_ENTRY:
			return (zInitialConfiguration == null) ? IsBackButtonOnCurrentTextScreen(zScreenState) : IsBackButtonOnUpcomingTextScreen(eGuiScreenType.TEXT_ENTRY, zInitialConfiguration);
		case eGuiScreenType.CONFIRM_PROFILE:
		{
			// zScreenState must be a TransitioningGuiScreenState here. The button hides only while
			// transitioning out with CONFIRM_PROFILE_OUTRO_PROFILE_FLOW. Transitioning in, or out
			// with any other transition type, keeps it shown.
			TransitioningGuiScreenState transitioningGuiScreenState = zScreenState as TransitioningGuiScreenState;
			if (transitioningGuiScreenState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT && transitioningGuiScreenState.ConstructionInfo.transitionType == eGuiScreenTransitionType.CONFIRM_PROFILE_OUTRO_PROFILE_FLOW)
			{
				return false;
			}
			return true;
		}
		case eGuiScreenType.CARD_ENTRY:
		case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
			return false;
		case eGuiScreenType.PASS_PLAY_PASS:
			// Only the START flow state of a running pass-play game shows a back button on the
			// pass screen.
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame && SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.State == PassPlayState.eGameFlowState.START)
			{
				return true;
			}
			return false;
		default:
			return false;
		}
	}

	/// <summary>
	/// The four helpers below show the button only when the given object is non-null and its
	/// NavigationAreaMode is SHOWING_BACK_BUTTON.
	/// </summary>
	private static bool IsBackButtonVisibleInTakePhotoScreen(TakePhotoScreenInitialConfiguration zInitialConfiguration)
	{
		return zInitialConfiguration != null && zInitialConfiguration.NavigationAreaMode == eGuiNavigationAreaMode.SHOWING_BACK_BUTTON;
	}

	private static bool IsBackButtonVisibleInTakePhotoScreen(TakePhotoScreenState zScreenState)
	{
		return zScreenState != null && zScreenState.NavigationAreaMode == eGuiNavigationAreaMode.SHOWING_BACK_BUTTON;
	}

	private static bool IsBackButtonVisibleInDrawingScreen(DrawingScreenState zScreenState)
	{
		return zScreenState != null && zScreenState.NavigationAreaMode == eGuiNavigationAreaMode.SHOWING_BACK_BUTTON;
	}

	private static bool IsBackButtonVisibleInDrawingScreen(DrawingScreenInitialConfiguration zInitialConfiguration)
	{
		return zInitialConfiguration != null && zInitialConfiguration.NavigationAreaMode == eGuiNavigationAreaMode.SHOWING_BACK_BUTTON;
	}

	private static bool IsChatLogOverlayVisible()
	{
		// Tests whether the chat log overlay's state exists, rather than calling IsOverlayOpen.
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.CHAT_LOG_OVERLAY);
	}
}
