/*
 * Owns the app's runtime state objects and exposes each one through a read-only type and, for most
 * of them, a writable interface that returns the same instance. Awake builds default states and
 * the UGC limit values. SetAppState and SetAppTelemetryState later install loaded states and drive
 * the GUI to match them by sending requests to the EventProcessorSystem found in the scene.
 * SetAppState chooses between restarting at STARTUP and resuming the saved screen or its pending
 * transition, then resets the background and closes transient overlays.
 */
using UnityEngine;

/// <summary>
/// Abstract with a protected, empty constructor, so it can only be used as a base type.
/// </summary>
public abstract class SaveableState
{
	protected SaveableState()
	{
	}
}

/// <summary>
/// Game State Manager - manages our op app state.
/// </summary>
public class StateManager : SingletonMonoBehaviour<StateManager>
{
    /// <summary>
    /// Built in Awake from the UGCChallengeDataList limits; callers read them through the integer
    /// properties below.
    /// </summary>
    private CheatFloat ugcDrawingLimit;
    private CheatFloat ugcQuestionLimit;
    private AppState appState;
    private DebugConsoleConnectivityState consoleConnectivityState;
    private QuestionResourcesState questionResourcesState;
    private UGCState ugcState;
    private AppTelemetryState appTelemetryState;
    private PermissionsState permissionsState;

	private void OnApplicationPause(bool zIsPause)
	{
	}
	
	private void OnApplicationQuit()
	{
	}
	
	public AppState AppState { get { return appState; } }

    public IWritableDebugConsoleConnectivityState WritableConsoleConnectivityState { get { return consoleConnectivityState; } }
    /// <summary>
    /// This property and the writable one above return the same object, so changes made through the
    /// interface show up here.
    /// </summary>
    public DebugConsoleConnectivityState ConsoleConnectivityState { get { return consoleConnectivityState; } }

    public IWritableQuestionResourcesState WritableQuestionResourcesState { get { return questionResourcesState; } }
    public QuestionResourcesState QuestionResourcesState { get { return questionResourcesState; } }

    public UGCState UGCState { get { return ugcState; } }

    /// <summary>
    /// The setter converts with `as`, so any value that is not a UGCState is stored as null.
    /// </summary>
    public IWritableUGCState WritableUGCState { get { return ugcState; } set { ugcState = value as UGCState; } }

    public AppTelemetryState AppTelemetryState { get { return appTelemetryState; } }

    public IWritableAppTelemetryState WritableAppTelemetryState { get { return appTelemetryState; } }

    public PermissionsState PermissionsState { get { return permissionsState; } }

    public IWritablePermissionsState WritablePermissionsState { get { return permissionsState; } }

    public int UgcDrawingLimit
    {
        get {
            // The value is cast to int, so any fractional part is dropped.
            return (int)ugcDrawingLimit.Value;
            }
    }

    public int UgcQuestionsLimit
    {
        get {
            return (int)ugcQuestionLimit.Value;
            }
    }

    protected virtual void Awake()
    {
        // States are built before the limits, and building the limits requires the
        // UGCChallengeDataList instance to already exist.
        BuildStates();
        ugcDrawingLimit = new CheatFloat("Debug/Ugc/UGCDrawingLimit", SingletonMonoBehaviour<UGCChallengeDataList>.Instance.DrawingCreationsLimit, 1.0f, SingletonMonoBehaviour<UGCChallengeDataList>.Instance.DrawingCreationsLimit);
        ugcQuestionLimit = new CheatFloat("Debug/Ugc/UGCQuestionLimit", SingletonMonoBehaviour<UGCChallengeDataList>.Instance.QuestionCreationsLimit, 1,  SingletonMonoBehaviour<UGCChallengeDataList>.Instance.QuestionCreationsLimit);
    }

    /// <summary>
    /// The app, telemetry and permissions states are created only when absent, so instances
    /// installed by the setters survive a rebuild. Console connectivity and question resources are
    /// replaced every time. PostLoad runs only on a newly created permissions state.
    /// </summary>
    private void BuildStates(string zDumpToReinstate = null)
    {
        if (appState == null)
        {
            appState = new AppState();
        }

        consoleConnectivityState = new DebugConsoleConnectivityState();

        questionResourcesState = new QuestionResourcesState();
        
        if (appTelemetryState == null)
        {
            appTelemetryState = new AppTelemetryState();
        }

        if (permissionsState == null)
        {
            permissionsState = new PermissionsState();
            permissionsState.PostLoad();
        }

    }

    public void SetAppState(AppState zState)
    {
        // A null state is ignored and the current state is kept.
        if (zState == null)
            return;

        appState = zState;

        bool zIsInPartyGame = false;
        // Both flags are computed from the loaded state before any request is sent, and
        // appState.PartyGameState must not be null here.
        zIsInPartyGame = appState.PartyGameState.IsInPartyGame();
        bool zNotSupportedScreen = !CheckForSupportedScreen(appState.GuiState);

        // The processor is looked up in the scene on each call; every later request in this method
        // goes through it.
        EventProcessorSystem system = GameObject.FindObjectOfType<EventProcessorSystem>();
        system.ProcessRequest(new PostLoadAppRequest(zIsInPartyGame));
        
        eGuiScreenType intendedScreenType = eGuiScreenType.INITIAL;

        // A missing GUI state, or no saved screen outside a party game, gets a fresh GuiState and
        // an immediate change to STARTUP.
        if (appState.GuiState == null || (appState.GuiState.CurrentScreen == null && (zIsInPartyGame == false)))
        {
            ((IWritableAppState)appState).GuiState = new GuiState();
            system.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.STARTUP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
            intendedScreenType = eGuiScreenType.STARTUP;
        }
        else if (zIsInPartyGame || zNotSupportedScreen)
        {
            ((IWritableAppState)appState).GuiState = new GuiState();
            system.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.STARTUP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
            intendedScreenType = eGuiScreenType.STARTUP;
        }
        else
        {
            // The saved screen is read as a transitioning screen state, and its type becomes the
            // default target for the background.
            TransitioningGuiScreenState state = appState.GuiState.CurrentScreen as TransitioningGuiScreenState;
            intendedScreenType = state.ScreenType;

            if (state.IsMidTransition)
            {
                eTransitionPhase phase = state.TransitionPhase;

                // Only a screen that was transitioning out is handled: the change to its
                // destination is issued again, and that destination becomes the target. For
                // example, a save taken while leaving A for B resumes at B. Other phases send no
                // request.
                switch (phase)
                {
                    case eTransitionPhase.TRANSITIONING_OUT:
                        system.ProcessRequest(new GuiChangeScreenRequest(state.ConstructionInfo.screenType, state.ConstructionInfo.transitionType, state.ConstructionInfo.subsequentTransitionType, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
                        intendedScreenType = state.ConstructionInfo.screenType;
                        break;
                }
            }
            else if (state.ScreenType == eGuiScreenType.PASS_PLAY_TAKE_PHOTO)
            {
                system.ProcessRequest(new GUIStartIntroTransitionRequest(state, eGuiScreenTransitionType.STANDARD_VANILLA));
            }
            else if (state.ScreenType == eGuiScreenType.TAKE_PHOTO)
            {
                system.ProcessRequest(new GUIStartIntroTransitionRequest(state, eGuiScreenTransitionType.STANDARD_VANILLA));
            }
            else if (state.ScreenType == eGuiScreenType.INITIAL)
            {
                system.ProcessRequest(new GUIStartIntroTransitionRequest(state, eGuiScreenTransitionType.INITIAL_INTRO_ANIMATION));
                InitialiseOptionsOverlay(system);
            }
            else if (state.ScreenType == eGuiScreenType.PASS_PLAY_FINISHED_DRAWING)
            {
                system.ProcessRequest(new GUIStartIntroTransitionRequest(state, eGuiScreenTransitionType.STANDARD_VANILLA));
            }

            // Checked outside the chain above, so a saved DRAWING screen loads its sounds whether
            // or not it was mid-transition.
            if (state.ScreenType == eGuiScreenType.DRAWING)
            {
                system.ProcessRequest(new LoadDrawingSoundsRequest());
            }
        }

        // Uses the screen the app is heading to, not the saved one, so the background matches the
        // screen that will appear.
        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ForceParticularBg(intendedScreenType);

        // GuiState cannot be null here, because every branch that found it null replaced it.
        if (appState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.OPTIONS))
        {
            system.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY));
        }

        // Transient overlays are closed through requests, while slide-to-confirm is removed
        // directly from the state container below.
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.PAUSE));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CHAT_LOG_OVERLAY));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CONNECTION_WARNING));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.UNARY_POPUP));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_POPUP));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
        system.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.TUTORIAL));

        RemoveOverlay(appState.GuiState, eGuiOverlayType.SLIDE_TO_CONFIRM);
    }

    /// <summary>
    /// Returns false for a null state, a null screen, or any listed screen type, and true for every
    /// other screen.
    /// </summary>
    private bool CheckForSupportedScreen(GuiState zGuiState)
    {
        bool result = true;

        if (zGuiState == null)
            return false;

        if (zGuiState.CurrentScreen == null)
            return false;

        switch (zGuiState.CurrentScreen.ScreenType)
        {
            case eGuiScreenType.MIMIC_PHOTO:
            case eGuiScreenType.QUICK_DRAW_PHOTO:
            case eGuiScreenType.CARD_ENTRY:
            case eGuiScreenType.CONFIRM_PROFILE:
            case eGuiScreenType.PARTY_UGC_PICKER:
            case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
            case eGuiScreenType.JOKER_EARNED:
            case eGuiScreenType.GENERAL_HOLDING:
            case eGuiScreenType.OTHER_PHOTO_HOLDING:
            case eGuiScreenType.OTHER_UGC_HOLDING:
            case eGuiScreenType.LOOK_AT_TV_HOLDING:
            case eGuiScreenType.QUICK_DRAW_HOLDING:
            case eGuiScreenType.PARTY_CONTINUE:
            case eGuiScreenType.JOINED_GAME:
            case eGuiScreenType.CHOOSE_PLAYER_ANSWER:
            case eGuiScreenType.MANUAL_IP_ENTRY:
            case eGuiScreenType.CHOOSE_PS4:
                result = false;
                break;
        }

        return result;
    }

    private void RemoveOverlay(GuiState zGuiState, eGuiOverlayType zType)
    {
        zGuiState.WritableOverlayStateContainer.RemoveOverlayStatesOfType(zType);
    }

    public void SetAppTelemetryState(AppTelemetryState zState)
    {
        if (zState == null)
            return;

        appTelemetryState = zState;
        EventProcessorSystem system = GameObject.FindObjectOfType<EventProcessorSystem>();

        // A player who has not seen the intro is sent to STARTUP with the intro slides overlay
        // opened on top, built from a clone of the VanillaIn configuration.
        if (!appTelemetryState.HaveSeenIntro)
        {
            IntroSlidesOverlayInitialConfiguration config = IntroSlidesOverlayInitialConfiguration.Clone(IntroSlidesOverlayInitialConfiguration.VanillaIn);

            system.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.STARTUP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
            system.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.INTRO_SLIDES, config));
        }

        // Runs on every accepted state, so the loaded mute setting is always applied.
        system.ProcessRequest(new SoundSetMuteRequest(appTelemetryState.IsAudioMuted));
    }

    public void SetPermissionsState(PermissionsState zState)
    {
        // Unlike the other setters there is no null check, so a null state is stored as given.
        permissionsState = zState;
    }

    private bool IsInPartyGame(AppState zAppState)
    {
        if (zAppState.PartyGameState.IsInPartyGame())
        {
            return true;
        }

        return false;
    }

    private void InitialiseOptionsOverlay(EventProcessorSystem system)
    {
        // Called only from the INITIAL branch of SetAppState; it clones the initial-screen
        // configuration and forces the OPTIONS overlay to initialise with it.
        OptionsOverlayInitialConfiguration config = OptionsOverlayInitialConfiguration.Clone(OptionsOverlayInitialConfiguration.InitialScreenIn);
        system.ProcessRequest(new GuiForceOverlayInitialiseRequest(eGuiOverlayType.OPTIONS, config));
    }
}
