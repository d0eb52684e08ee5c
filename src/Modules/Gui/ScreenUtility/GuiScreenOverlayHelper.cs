/*
 * Answers whether a screen about to be shown supports a given overlay, by dispatching on the
 * overlay type to the per-overlay visibility helpers. Helpers that also build an overlay
 * configuration return it through their own typed out parameter. That value is handed back as the
 * base GuiOverlayInitialConfiguration; for other overlay types the out value stays null.
 * IsSupported then folds the resulting support type into a yes/no answer.
 */
using UnityEngine;

public static class GuiScreenOverlayHelper
{
	public static eGuiScreenOverlaySupportType DoesScreenSupportOverlay(eGuiOverlayType zOverlayType, eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, out GuiOverlayInitialConfiguration zOverlayInitialConfig, eGuiScreenTransitionType zTransitionType = eGuiScreenTransitionType.STANDARD_VANILLA)
	{
		// Set to null up front so that every branch, including the default, leaves the out
		// parameter assigned.
		zOverlayInitialConfig = null;
		switch (zOverlayType)
		{
		case eGuiOverlayType.SMALL_CAMERA:
			return SmallCameraOverlayVisibilityHelper.IsSmallCameraSupportedByScreen(zScreenType, zInitialConfiguration);
		case eGuiOverlayType.PROFILE_ENTRY_CRUMBS:
			return ProfileEntryCrumbsOverlayVisibilityHelper.IsProfileEntryCrumbsOverlaySupportedByScreen(zScreenType, zInitialConfiguration);
		case eGuiOverlayType.NAVIGATION_BAR:
		{
			NavigationBarOverlayInitialConfiguration zConfig;
			eGuiScreenOverlaySupportType result = NavigationBarOverlayVisibilityHelper.IsNavigationBarOverlaySupportedByScreen(zScreenType, zInitialConfiguration, out zConfig);
			zOverlayInitialConfig = zConfig;
			return result;
		}
		case eGuiOverlayType.TIMER_DISPLAY:
		{
			TimerDisplayOverlayInitialConfiguration zConfig;
			eGuiScreenOverlaySupportType result = TimerDisplayOverlayVisibilityHelper.IsTimerDisplaySupportedByScreen(zScreenType, zInitialConfiguration, out zConfig);
			zOverlayInitialConfig = zConfig;
			return result;
		}
		case eGuiOverlayType.CHAT_LOG_OVERLAY:
		{
			eGuiScreenOverlaySupportType result = ChatLogOverlayVisibilityHelper.IsChatLogOverlaySupportedByScreen(zScreenType, zInitialConfiguration);
			return result;
		}
		case eGuiOverlayType.BINARY_POPUP:
		{
			BinaryPopupOverlayInitialConfiguration zOverlayInitialConfig2;
			eGuiScreenOverlaySupportType result = BinaryPopupOverlayVisibilityHelper.IsBinaryPopupSupportedByScreen(zScreenType, zInitialConfiguration, out zOverlayInitialConfig2);
			zOverlayInitialConfig = zOverlayInitialConfig2;
			return result;
		}
		case eGuiOverlayType.OPTIONS:
		{
			OptionsOverlayInitialConfiguration zConfig;
			// Only the options overlay receives zTransitionType, which decides the preset its
			// configuration starts from.
			eGuiScreenOverlaySupportType result = OptionsOverlayVisiblityHelper.IsOptionsOverlayOnUpcomingScreen(zScreenType, zInitialConfiguration, zTransitionType, out zConfig);
			zOverlayInitialConfig = zConfig;
			return result;
		}
		// These overlays do not depend on the screen. Each is reported as SUPPORTED_IF_OPEN for
		// any screen type and configuration, with no overlay configuration.
		case eGuiOverlayType.UNARY_POPUP:
		case eGuiOverlayType.BINARY_OBJECT_POPUP:
		case eGuiOverlayType.SLIDE_TO_CONFIRM:
		case eGuiOverlayType.PAUSE:
		case eGuiOverlayType.FRAMERATE_DISPLAY:
		case eGuiOverlayType.DEBUG_BLOCKER:
		case eGuiOverlayType.INTRO_SLIDES:
		case eGuiOverlayType.DISCONNECTED_POPUP:
		case eGuiOverlayType.CONNECTION_WARNING:
		case eGuiOverlayType.NETWORK_DIAGNOSTICS:
			return eGuiScreenOverlaySupportType.SUPPORTED_IF_OPEN;
		// Any overlay type not listed above is treated as not belonging to a screen, so it is
		// logged as a warning and reported NOT_SUPPORTED.
		default:
			Debug.LogWarning("Asked whether to show an overlay for screen, but the overlay is not a per-screen overlay!");
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
	}

	/// <summary>
	/// Extension that maps a support type to a yes/no answer. SUPPORTED_IF_OPEN and FORCE_APPEAR
	/// count as supported; NONE, NOT_SUPPORTED and any unlisted value do not.
	/// </summary>
	public static bool IsSupported(this eGuiScreenOverlaySupportType zSupportType)
	{
		switch (zSupportType)
		{
		case eGuiScreenOverlaySupportType.SUPPORTED_IF_OPEN:
		case eGuiScreenOverlaySupportType.FORCE_APPEAR:
			return true;
		case eGuiScreenOverlaySupportType.NONE:
		case eGuiScreenOverlaySupportType.NOT_SUPPORTED:
		default:
			return false;
		}
	}
}
