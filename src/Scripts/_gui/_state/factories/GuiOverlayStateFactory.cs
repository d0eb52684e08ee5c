/*
 * Turns an overlay type and an optional configuration into a new overlay state object. Build
 * switches on the type, casts the configuration with as to the class the chosen state expects, and
 * hands it to a private builder or constructor. A configuration of the wrong class therefore
 * arrives as null instead of failing the cast. Types that take no configuration ignore the
 * argument. NONE and unlisted types log an error through Unity's Debug and return null, so callers
 * must check the result.
 */
using UnityEngine;

public static class GuiOverlayStateFactory
{
	/// <summary>
	/// zInitialConfig defaults to null. For example, Build(NAVIGATION_BAR) with no configuration
	/// yields a state built from a clone of VanillaIn. Build(UNARY_POPUP) with no configuration
	/// passes null to UnaryPopupOverlayState, whose constructor then throws.
	/// </summary>
	public static GuiOverlayState Build(eGuiOverlayType zOverlayType, GuiOverlayInitialConfiguration zInitialConfig = null)
	{
		switch (zOverlayType)
		{
			case eGuiOverlayType.CAMERA_EFFECTS_PANEL:
				return BuildCameraEffectsPanelState();
			case eGuiOverlayType.SMALL_CAMERA:
				return BuildSmallCameraState();
			case eGuiOverlayType.FRAMERATE_DISPLAY:
				return BuildFramerateDisplayState();
			case eGuiOverlayType.BATTERY_DISPLAY:
				return BuildBatteryDisplayState();
			case eGuiOverlayType.PROFILE_ENTRY_CRUMBS:
				return BuildProfileEntryCrumbsState();
			case eGuiOverlayType.NAVIGATION_BAR:
				// The only case in this switch with a fallback when the cast yields null.
				return BuildNavigationBarState(zInitialConfig as NavigationBarOverlayInitialConfiguration);
			case eGuiOverlayType.DEBUG_BLOCKER:
				// DEBUG_BLOCKER, PARTY_GAME_CONNECTION_STATUS and NETWORK_DIAGNOSTICS are
				// constructed inline rather than through a helper.
				return new DebugBlockerOverlayState();
			case eGuiOverlayType.UNARY_POPUP:
				return BuildUnaryPopupOverlayState(zInitialConfig as UnaryPopupOverlayInitialConfiguration);
			case eGuiOverlayType.BINARY_POPUP:
				return BuildBinaryPopupOverlayState(zInitialConfig as BinaryPopupOverlayInitialConfiguration);
			case eGuiOverlayType.BINARY_OBJECT_POPUP:
				return BuildBinaryObjectPopupOverlayState(zInitialConfig as BinaryObjectPopupOverlayInitialConfiguration);
			case eGuiOverlayType.SLIDE_TO_CONFIRM:
				// SlideToConfirmOverlayState checks for null, so a missing configuration leaves
				// its construction null instead of throwing.
				return BuildSlideToConfirmOverlayState(zInitialConfig as SlideToConfirmOverlayInitialConfiguration);
			case eGuiOverlayType.CHAT_LOG_OVERLAY:
				return BuildChatLogOverlayState();
			case eGuiOverlayType.TIMER_DISPLAY:
				return BuildTimerDisplayOverlayState();
			case eGuiOverlayType.PAUSE:
				return BuildPauseOverlayState();
			case eGuiOverlayType.OPTIONS:
				// The options, intro slides, tutorial and Wi-Fi states read their configuration in
				// the constructor. A missing or mismatched configuration throws for these types.
				return BuildOptionsOverlayState(zInitialConfig as OptionsOverlayInitialConfiguration);
			case eGuiOverlayType.CONNECTION_WARNING:
				return BuildConnectionWarningPopupOverlayState(zInitialConfig as ConnectionWarningPopupOverlayInitialConfiguration);
			case eGuiOverlayType.INTRO_SLIDES:
				return BuildIntroSlidesOverlayState(zInitialConfig as IntroSlidesOverlayInitialConfiguration);
			case eGuiOverlayType.TUTORIAL:
				return BuildTutorialOverlayState(zInitialConfig as TutorialOverlayInitialConfiguration);
			case eGuiOverlayType.PARTY_GAME_CONNECTION_STATUS:
				return new PartyGameConnectionStatusOverlayState();
			case eGuiOverlayType.WIFI_CONNECTIVITY:
				return BuildWifiConnectivityState(zInitialConfig as WifiConnectivityOverlayStateInitialConfiguration);
			case eGuiOverlayType.DISCONNECTED_POPUP:
				return BuildDisconnectedPopupState();
			case eGuiOverlayType.NETWORK_DIAGNOSTICS:
				return new DebugNetworkDiagnosticsDisplayOverlayState();
			// NONE shares the default branch, so asking for no overlay is reported as an error
			// too.
			case eGuiOverlayType.NONE: // Fall-through.
			default:
				Debug.LogError("Unsupported overlay type " + zOverlayType);
				return null; 
		}
	}

	private static CameraEffectsPanelOverlayState BuildCameraEffectsPanelState()
	{
		return new CameraEffectsPanelOverlayState();
	}

	private static SmallCameraOverlayState BuildSmallCameraState()
	{
		return new SmallCameraOverlayState();
	}

	private static FramerateDisplayOverlayState BuildFramerateDisplayState()
	{
		return new FramerateDisplayOverlayState(" ");
	}

	private static BatteryDisplayOverlayState BuildBatteryDisplayState()
	{
		return new BatteryDisplayOverlayState(" ");
	}

	private static ProfileEntryCrumbsOverlayState BuildProfileEntryCrumbsState()
	{
		return new ProfileEntryCrumbsOverlayState();
	}

	/// <summary>
	/// Build always passes an argument here, possibly null after the cast.
	/// </summary>
	private static NavigationBarOverlayState BuildNavigationBarState(NavigationBarOverlayInitialConfiguration zConfig = null)
	{
		if (zConfig != null)
		{
			return new NavigationBarOverlayState(zConfig);
		}
		else
		{
			// A copy of VanillaIn, so both transitions are STANDARD_VANILLA and the shared preset
			// is not the instance given to the state.
			return new NavigationBarOverlayState(NavigationBarOverlayInitialConfiguration.Clone(NavigationBarOverlayInitialConfiguration.VanillaIn));
		}
	}

	/// <summary>
	/// The default only applies to direct callers. The constructor dereferences the configuration,
	/// so null throws.
	/// </summary>
	private static UnaryPopupOverlayState BuildUnaryPopupOverlayState(UnaryPopupOverlayInitialConfiguration zConfig = null)
	{
		return new UnaryPopupOverlayState(zConfig);
	}

	private static BinaryPopupOverlayState BuildBinaryPopupOverlayState(BinaryPopupOverlayInitialConfiguration zConfig = null)
	{
		return new BinaryPopupOverlayState(zConfig);
	}

	private static BinaryObjectPopupOverlayState BuildBinaryObjectPopupOverlayState(BinaryObjectPopupOverlayInitialConfiguration zConfig = null)
	{
		return new BinaryObjectPopupOverlayState(zConfig);
	}

	private static SlideToConfirmOverlayState BuildSlideToConfirmOverlayState(SlideToConfirmOverlayInitialConfiguration zConfig = null)
	{
		return new SlideToConfirmOverlayState(zConfig);
	}

	private static ConnectionWarningPopupOverlayState BuildConnectionWarningPopupOverlayState(ConnectionWarningPopupOverlayInitialConfiguration zConfig = null)
	{
		return new ConnectionWarningPopupOverlayState(zConfig);
	}

	private static ChatLogOverlayState BuildChatLogOverlayState()
	{
		return new ChatLogOverlayState();
	}

	private static TimerDisplayOverlayState BuildTimerDisplayOverlayState()
	{
		return new TimerDisplayOverlayState();
	}

	private static PauseOverlayState BuildPauseOverlayState()
	{
		return new PauseOverlayState();
	}

	/// <summary>
	/// No default parameter and no null check. The constructor reads zConfig at once.
	/// </summary>
	private static OptionsOverlayState BuildOptionsOverlayState(OptionsOverlayInitialConfiguration zConfig)
	{
		return new OptionsOverlayState(zConfig);
	}

	/// <summary>
	/// Same requirement as the options builder: zConfig must be a non-null
	/// IntroSlidesOverlayInitialConfiguration.
	/// </summary>
	private static IntroSlidesOverlayState BuildIntroSlidesOverlayState(IntroSlidesOverlayInitialConfiguration zConfig)
	{
		return new IntroSlidesOverlayState(zConfig);
	}

	/// <summary>
	/// The tutorial constructor reads TutorialType, AutoOpen and InTransitionType, so zConfig must
	/// not be null.
	/// </summary>
	private static TutorialOverlayState BuildTutorialOverlayState(TutorialOverlayInitialConfiguration zConfig)
	{
		return new TutorialOverlayState(zConfig);
	}

	/// <summary>
	/// Throws on null zConfig. Callers usually obtain one from the static Build methods on the
	/// configuration class.
	/// </summary>
	private static WifiConnectivityOverlayState BuildWifiConnectivityState(WifiConnectivityOverlayStateInitialConfiguration zConfig)
	{
		return new WifiConnectivityOverlayState(zConfig);
	}
	
	private static DisconnectedPopupOverlayState BuildDisconnectedPopupState()
	{
		return new DisconnectedPopupOverlayState();
	}
}
