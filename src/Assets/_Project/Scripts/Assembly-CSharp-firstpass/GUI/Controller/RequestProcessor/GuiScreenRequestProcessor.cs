/*
 * Turns screen-change requests into calls on the screen system, and keeps GUI overlays, camera
 * settings and tutorial state in line with the screen being shown. A normal change on a settled
 * screen starts only the outro. When the outro-ended request arrives later, the target screen,
 * intro type and configuration stored in the transitioning screen state are read back to start the
 * intro. Immediate changes, and changes that arrive mid-transition, skip the outro and start the
 * intro at once. Every intro runs an overlay show pass. Changes that leave a screen also run a
 * hide pass that closes overlays the new screen does not support.
 */
using System.Linq;
using UnityEngine;

public class GuiScreenRequestProcessor : RequestProcessor
{
    /// <summary>
    /// NORMAL goes through the outro-then-intro path, which may do nothing if the screen is already
    /// shown. IMMEDIATE starts the intro straight away and closes unsupported overlays without
    /// animation. Any other priority is only logged.
    /// </summary>
    public void ProcessRequest(GuiChangeScreenRequest zR)
    {
        switch (zR.ChangePriority)
        {
            case GuiChangeScreenRequest.eChangePriority.NORMAL:
                this.ChangeScreen(zR.ScreenType, zR.OutroTransitionType, zR.SubsequentIntroTransitionType, zR.InitialConfiguration);
                break;

            case GuiChangeScreenRequest.eChangePriority.IMMEDIATE:
                ChangeScreenImmediate(zR.ScreenType, zR.OutroTransitionType, zR.SubsequentIntroTransitionType, true, zR.InitialConfiguration);
                break;

            default:
                zR.ChangePriority.LogUnhandledError();
                break;
        }
    }

    /// <summary>
    /// Tells the screen system that the current screen's intro has finished.
    /// </summary>
    public void ProcessRequest(GUIEndIntroTransitionRequest zR)
    {
        this.SystemInterface.GuiController.ScreenSystem.CurrentScreenIntroTransitionFinished();
    }

    /// <summary>
    /// This is the second half of a normal change: the outro started by ChangeScreen has ended, so
    /// the stored follow-up intro can begin.
    /// </summary>
    public void ProcessRequest(GUIEndOutroTransitionRequest zR)
    {
        TransitioningGuiScreenState transitioningGuiScreenState = StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
        // Without a transitioning screen state there is no ConstructionInfo to read the target
        // screen from.
        if (transitioningGuiScreenState == null)
        {
            // Screen is not transitioning, there is no intro to start
            return;
        }

        ScreenChangeStartIntro();
    }

    public void ProcessRequest(GUIStartIntroTransitionRequest zR)
    {
        this.SystemInterface.GuiController.ScreenSystem.StartIntro(zR.ScreenState, zR.TransitionType, zR.Config);
    }

    /// <summary>
    /// Reads back what InternalStartOutro's call to ChangeScreenExoticOutro stored for the pending
    /// change. It then starts that screen's intro with the stored intro transition and
    /// configuration.
    /// </summary>
    protected void ScreenChangeStartIntro()
    {
        GuiScreenState gstate = StateManager.Instance.AppState.GuiState.CurrentScreen;

        TransitioningGuiScreenState st = gstate as TransitioningGuiScreenState;

        TransitioningGuiScreenState.ScreenConstructionInfo info = st.ConstructionInfo;

        eGuiScreenType scrtype = info.screenType;
        GuiScreenInitialConfiguration initialConfig = info.initialConfig;
        eGuiScreenTransitionType introtype = info.subsequentTransitionType;

        InternalStartIntro(scrtype, introtype, initialConfig);
    }

    /// <summary>
    /// Four cases, traced. If no screen is shown, or its type is NONE, the new screen's intro
    /// starts at once. If the screen is mid-transition to a different screen, or is on its way out,
    /// overlays are hidden and the intro starts without an outro. If it is mid-intro to the same
    /// screen, nothing happens. If it is settled on a different screen, overlays are hidden and the
    /// outro starts. If it is settled on the same screen, nothing happens.
    /// </summary>
    protected void ChangeScreen(eGuiScreenType zNewScreen, eGuiScreenTransitionType zOutroTransitionType, eGuiScreenTransitionType zSubsequentIntroTransitionType, GuiScreenInitialConfiguration zInitialConfiguration = null)
    {
        TransitioningGuiScreenState screenStateObject = StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
        // no screen is visible, just show the new one
        if (screenStateObject == null || screenStateObject.ScreenType == eGuiScreenType.NONE)
        {
            InternalStartIntro(zNewScreen, zSubsequentIntroTransitionType, zInitialConfiguration);
            return;
        }

        eGuiScreenType currentScreenType = screenStateObject.ScreenType;

        // change request comes in mid transition
        if (screenStateObject.IsMidTransition)
        {
            // we're trying to change to a screen that's different from the current one
            // OR
            // the current screen is on its way out
            if (currentScreenType != zNewScreen ||
                TransitionPhaseEnum.GetTransitionType(screenStateObject.TransitionPhase) == eTransitionType.OUT)
            {
                // The current screen is already moving, so its outro is skipped and the new intro
                // interrupts it.
                EnsureIncorrectScreenOverlaysHidden(zNewScreen, zInitialConfiguration);
                InternalStartIntro(zNewScreen, zSubsequentIntroTransitionType, zInitialConfiguration);
            }
        }
        else
        {
            // A settled screen of the same type is left alone, so repeated requests for the shown
            // screen do nothing.
            if (screenStateObject.ScreenType != zNewScreen)
            {
                EnsureIncorrectScreenOverlaysHidden(zNewScreen, zInitialConfiguration);
                // Only the outro starts here; the intro follows when GUIEndOutroTransitionRequest
                // reaches ScreenChangeStartIntro.
                InternalStartOutro(zNewScreen, zOutroTransitionType, zSubsequentIntroTransitionType, zInitialConfiguration);
            }
        }
    }

    /// <summary>
    /// Skips the outro in every case. The only early exit is when the target is already the current
    /// screen and that screen is not mid-transition on its way out. ProcessRequest always passes
    /// true for zImmediateClose, so overlays close without animation.
    /// </summary>
    private void ChangeScreenImmediate(eGuiScreenType zNewScreen, eGuiScreenTransitionType zOutroTransitionType, eGuiScreenTransitionType zSubsequentIntroTransitionType, bool zImmediateClose, GuiScreenInitialConfiguration zInitialConfiguration = null)
    {
        TransitioningGuiScreenState screenStateObject = StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
        bool isCurrentScreen = screenStateObject != null && screenStateObject.ScreenType == zNewScreen;
        // True when there is no screen state, when the screen is not mid-transition, or when the
        // phase's transition type is not OUT. For example, a screen settled on the target type
        // gives true, so the change is dropped. A screen leaving with an OUT phase gives false, so
        // its intro is started again.
        bool isTransitioningButNotIntoTheNewScreen = screenStateObject == null || !screenStateObject.IsMidTransition || !(TransitionPhaseEnum.GetTransitionType(screenStateObject.TransitionPhase) == eTransitionType.OUT);

        // already on the new screen and it is not on its way out, do nothing
        if (isCurrentScreen && isTransitioningButNotIntoTheNewScreen)
        {
            return;
        }

        // Unlike ChangeScreen, the intro starts before the hide pass runs.
        InternalStartIntro(zNewScreen, zSubsequentIntroTransitionType, zInitialConfiguration);
        EnsureIncorrectScreenOverlaysHidden(zNewScreen, zInitialConfiguration, zImmediateClose);
    }

    /// <summary>
    /// Every path that shows a screen ends here. After the screen system starts the intro, overlays
    /// are opened or closed for the new screen type and camera settings are applied.
    /// </summary>
    private void InternalStartIntro(eGuiScreenType zScreenType, eGuiScreenTransitionType zIntroTransitionType, GuiScreenInitialConfiguration zConfig)
    {
        SystemInterface.GuiController.ScreenSystem.ChangeScreenExoticIntro(zScreenType, zIntroTransitionType, zConfig);
        EnsureCorrectScreenOverlaysShown(zScreenType, zConfig, zIntroTransitionType);
        EnsureCameraSettingsAreCorrect(true);
    }

    /// <summary>
    /// Changes the screen (with transitions).
    /// </summary>

    private void InternalStartOutro(eGuiScreenType zNewScreen, eGuiScreenTransitionType zOutroTransitionType, eGuiScreenTransitionType zSubsequentIntroTransitionType, GuiScreenInitialConfiguration zInitialConfiguration = null)
    {
        // Passes the follow-up intro type and configuration along so they can be read back later
        // from the transitioning state's ConstructionInfo.
        SystemInterface.GuiController.ScreenSystem.ChangeScreenExoticOutro(zNewScreen, zOutroTransitionType, zSubsequentIntroTransitionType, zInitialConfiguration);
    }

    /// <summary>
    /// Runs the per-overlay support check for each listed overlay against the new screen. The intro
    /// transition type is passed because the support decision can depend on it. Unlike the hide
    /// pass, this pass can also open overlays.
    /// </summary>
    private void EnsureCorrectScreenOverlaysShown(eGuiScreenType zNewScreenType, GuiScreenInitialConfiguration zInitialConfiguration, eGuiScreenTransitionType zIntroTransitionType)
    {
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.NAVIGATION_BAR, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.SMALL_CAMERA, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.PROFILE_ENTRY_CRUMBS, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.SLIDE_TO_CONFIRM, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.CHAT_LOG_OVERLAY, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.TIMER_DISPLAY,zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.PAUSE,zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.OPTIONS,zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.BINARY_POPUP, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
        EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType.DISCONNECTED_POPUP, zNewScreenType, zInitialConfiguration, zIntroTransitionType);
    }

    /// <summary>
    /// Closes only the overlays the new screen reports as NOT_SUPPORTED; overlays it supports are
    /// left as they are. BINARY_POPUP is not checked here, so only the show pass sets its
    /// visibility.
    /// </summary>
    private void EnsureIncorrectScreenOverlaysHidden(eGuiScreenType zNewScreenType, GuiScreenInitialConfiguration zInitialConfiguration, bool zImmediateClose = false)
    {
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.SMALL_CAMERA, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.PROFILE_ENTRY_CRUMBS, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.NAVIGATION_BAR, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.CHAT_LOG_OVERLAY, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.TIMER_DISPLAY, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.PAUSE, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.OPTIONS, zNewScreenType, zInitialConfiguration, zImmediateClose);
        EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType.DISCONNECTED_POPUP, zNewScreenType, zInitialConfiguration, zImmediateClose);

        // SLIDE_TO_CONFIRM is closed on every change, whatever the new screen supports.
        SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed(eGuiOverlayType.SLIDE_TO_CONFIRM, zImmediateClose);

        // Must run after SMALL_CAMERA may have been closed above, so the panel follows that
        // overlay's new state.
        HideCameraEffectsPanelIfSmallCameraOverlayIsClosed();

        HideTutorialOverlay(zNewScreenType);
    }

    /// <summary>
    /// When ShouldSetAsActiveTutorial is false, the previous tutorial type is cleared. Otherwise
    /// the active tutorial is set to NONE.
    /// </summary>
    private void HideTutorialOverlay(eGuiScreenType zNewScreenType)
    {
        bool shouldSetAsActiveTutorial = ShouldSetAsActiveTutorial(zNewScreenType);

        if (!shouldSetAsActiveTutorial)
        {
            SystemInterface.TutorialController.ClearPreviousTutorialType();
            return;
        }

        SystemInterface.TutorialController.SetActiveTutorialType(eTutorialType.NONE);
    }

    /// <summary>
    /// Returns true for the INITIAL screen. For any other screen it returns false when the chat log
    /// overlay is fully open or the chat bar tutorial is active, and true otherwise. The chat log
    /// state may be null, which counts as not fully open.
    /// </summary>
    private bool ShouldSetAsActiveTutorial(eGuiScreenType zNewScreenType)
    {
        ChatLogOverlayState chatLogOverlayState = StateManager.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.CHAT_LOG_OVERLAY) as ChatLogOverlayState;

        if (zNewScreenType == eGuiScreenType.INITIAL)
        {
            return true;
        }

        // the chat log is fully open
        if (chatLogOverlayState != null && chatLogOverlayState.ViewState == ChatLogOverlayState.eViewState.FULL)
        {
            return false;
        }

        // the chat bar tutorial is active
        if (StateManager.Instance.AppState.TutorialState.ActiveTutorialType == eTutorialType.CHAT_BAR)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns whether the overlay ends up open. FORCE_APPEAR opens it with the helper's overlay
    /// configuration and returns true. SUPPORTED_IF_OPEN changes nothing and reports the overlay's
    /// current open state. NOT_SUPPORTED closes it with animation and returns false.
    /// </summary>
    private bool EnsureScreenOverlayVisibilityIsCorrect(eGuiOverlayType zOverlayType, eGuiScreenType zScreenType, GuiScreenInitialConfiguration zScreenInitialConfiguration, eGuiScreenTransitionType zIntroTransitionType)
    {
        // The helper fills this out parameter; only the FORCE_APPEAR case uses it.
        GuiOverlayInitialConfiguration overlayInitialConfig = null;
        eGuiScreenOverlaySupportType overlaySupportType = GuiScreenOverlayHelper.DoesScreenSupportOverlay(zOverlayType, zScreenType, zScreenInitialConfiguration, out overlayInitialConfig, zIntroTransitionType);

        switch (overlaySupportType)
        {
            case eGuiScreenOverlaySupportType.FORCE_APPEAR:	  // screen forces overlay to appear
                SystemInterface.GuiController.OverlaySystem.EnsureOverlayOpen(zOverlayType, overlayInitialConfig);
                return true;

            case eGuiScreenOverlaySupportType.SUPPORTED_IF_OPEN:
                return StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(zOverlayType);

            case eGuiScreenOverlaySupportType.NOT_SUPPORTED:
                SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed(zOverlayType, false);
                return false;
        }
        // A support type outside the three handled cases is logged and treated like NOT_SUPPORTED.
        Debug.LogError("unsupported support type " + overlaySupportType);
        SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed(zOverlayType, false);
        return false;
    }

    /// <summary>
    /// Closes the overlay only when the new screen does not support it. FORCE_APPEAR and
    /// SUPPORTED_IF_OPEN overlays stay as they are until the show pass runs.
    /// </summary>
    private void EnsureScreenOverlayHiddenIfAppropriate(eGuiOverlayType zOverlayType, eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, bool zImmediateClose)
    {
        GuiOverlayInitialConfiguration overlayInitialConfig;
        // The support check here always uses STANDARD_VANILLA as the transition type, rather than
        // the real intro type.
        eGuiScreenOverlaySupportType overlaySupportType = GuiScreenOverlayHelper.DoesScreenSupportOverlay(zOverlayType, zScreenType, zInitialConfiguration, out overlayInitialConfig, eGuiScreenTransitionType.STANDARD_VANILLA);

        if (overlaySupportType == eGuiScreenOverlaySupportType.NOT_SUPPORTED)
        {
            SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed(zOverlayType, zImmediateClose);
        }
    }

    /// <summary>
    /// CAMERA_EFFECTS_PANEL is closed whenever SMALL_CAMERA is not open.
    /// </summary>
    private void HideCameraEffectsPanelIfSmallCameraOverlayIsClosed()
    {
        if (StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SMALL_CAMERA) == false)
        {
            SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed(eGuiOverlayType.CAMERA_EFFECTS_PANEL, false);
        }
    }
}
