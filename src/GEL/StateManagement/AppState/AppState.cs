/*
 * Aggregates every sub-state of the app and hands each out twice: as its concrete type for reading
 * and as a writable interface for code that changes it. Only fields marked JsonProperty are saved,
 * so sound state, debug state and the client session id come from the constructor and are never
 * restored. The pass-play state starts null and is set only through the explicit IWritableAppState
 * setter or by loading saved data. That explicit setter is also how the GUI state can be swapped.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class AppState : SaveableState, IWritableAppState
{
    /// <summary>
    /// Read-only view over four party game flags; each property reads the wrapped state live.
    /// </summary>
    public class PartyGameStateClass
    {
        private readonly PartyGameState state;

        public PartyGameStateClass(PartyGameState zState)
        {
            state = zState;
        }

        public bool AnswerSent { get { return state.AnswerSent; } }
        public bool JokersEnabled { get { return state.JokersEnabled; } }
        public bool JokerSent { get { return state.JokerSent; } }
        public bool JokerUsed { get { return state.JokerUsed; } }

        /// <summary>
        /// Lets a PartyGameState be assigned where this view is expected; a null state converts to
        /// null instead of a view wrapping null.
        /// </summary>
        public static implicit operator PartyGameStateClass(PartyGameState zState)
        {
            return zState == null ? null : new PartyGameStateClass(zState);
        }
    }

    [JsonProperty] private AppStateSerialisationData serialisationData;
    [JsonProperty] private GuiState guiState;
    [JsonProperty] private PartyGameState partyGameState;
    [JsonProperty] private CameraState cameraState;
    [JsonProperty] private ActivityStateContainer activityStateContainer;
    [JsonProperty] private PassPlayState passPlayState;
    [JsonProperty] private AppImageContainerState appImageContainerState;
    [JsonProperty] private UgcActiveCreationStateContainer ugcActiveCreationStateContainer;
    [JsonProperty] private TutorialState tutorialState;
    private SoundState soundState;
    private DebugAppState debugAppState;
    private string clientSessionId;

    public AppState()
    {
        serialisationData = new AppStateSerialisationData();
        guiState = new GuiState();
        partyGameState = new PartyGameState();
        cameraState = new CameraState();
        activityStateContainer = new ActivityStateContainer();
        appImageContainerState = new AppImageContainerState();
        ugcActiveCreationStateContainer = new UgcActiveCreationStateContainer();
        tutorialState = new TutorialState();
        soundState = new SoundState();
        debugAppState = new DebugAppState();
        // A fresh GUID per construction, so each instance, including one rebuilt from saved data,
        // gets its own id.
        clientSessionId = Guid.NewGuid().ToString();
    }

    public AppStateSerialisationData SerialisationData { get { return serialisationData; } }
    public GuiState GuiState { get { return guiState; } }
    public PartyGameState PartyGameState { get { return partyGameState; } }
    public CameraState CameraState { get { return cameraState; } }
    public ActivityStateContainer ActivityStateContainer { get { return activityStateContainer; } }
    public PassPlayState PassPlayState { get { return passPlayState; } }
    /// <summary>
    /// True exactly while passPlayState is non-null, so clearing it through the writable setter
    /// ends the game as far as this flag shows.
    /// </summary>
    public bool InPassPlayGame { get { return passPlayState != null; } }
    public AppImageContainerState AppImageContainerState { get { return appImageContainerState; } }
    public UgcActiveCreationStateContainer UgcActiveCreationStateContainer { get { return ugcActiveCreationStateContainer; } }
    public TutorialState TutorialState { get { return tutorialState; } }
    public SoundState SoundState { get { return soundState; } }
    public DebugAppState DebugAppState { get { return debugAppState; } }
    public string ClientSessionId { get { return clientSessionId; } }

    public IWritableGuiState WritableGuiState { get { return guiState; } }
    public IWritablePartyGameState WritablePartyGameState { get { return partyGameState; } }
    public IWritableCameraState WritableCameraState { get { return cameraState; } }
    public IWritableActivityStateContainer WritableActivityStateContainer { get { return activityStateContainer; } }
    /// <summary>
    /// Null outside a pass play game, like PassPlayState.
    /// </summary>
    public IWritablePassPlayState WritablePassPlayState { get { return passPlayState; } }
    public IWritableAppImageContainerState WritableAppImageContainerState { get { return appImageContainerState; } }
    public IWritableUgcActiveCreationStateContainer WritableUgcActiveCreationStateContainer { get { return ugcActiveCreationStateContainer; } }
    public IWritableTutorialState WritableTutorialState { get { return tutorialState; } }

    /// <summary>
    /// Replacing guiState here leaves earlier references to the old GuiState or its writable view
    /// pointing at the old object.
    /// </summary>
    GuiState IWritableAppState.GuiState { get { return guiState; } set { guiState = value; } }
    PassPlayState IWritableAppState.PassPlayState { get { return passPlayState; } set { passPlayState = value; } }
}
