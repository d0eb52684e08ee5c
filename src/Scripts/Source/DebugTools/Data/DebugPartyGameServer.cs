/*
 * Fakes a party-game server so the client can be driven without a network: a state machine steps
 * through connection, profile setup, the start button, a configured list of question rounds,
 * voting and continue, and sends the matching events through a DebugPartyGameServerHelper. Events
 * raised by the helper are re-raised on ConsoleConnectivityEvent, so a listener there sees
 * everything this class produces. Progress comes from two sources: UpdateTime counts down
 * internalTimer in timed states and calls ProgressToNextStage when it reaches zero, while the
 * public Receive methods react to what the local client sends and move untimed states on. Remote
 * players, their answers, drawings, text entries and photos are made up locally from
 * random-coloured textures and random strings. Per-question skip flags and times from the config
 * shorten or bypass stages, and the question list can loop or end the game.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A single instance holds one simulated session: players, answer lists, the drawing canvas, the
/// question cursor and the countdown are all fields shared between the timer path and the Receive
/// methods.
/// </summary>
public class DebugPartyGameServer
{
    /// <summary>
    /// Appended to a name to build that player's PSN name, so a remote player named "Bob" gets
    /// "Bob_PSN"; the local player gets the same treatment at connection until
    /// ReceivePlayerProfileSetup replaces it with the allocated value.
    /// </summary>
    public const string PSN_SUFFIX = "_PSN";
    /// <summary>
    /// IsWaitingForTimer splits these states into timed ones, which UpdateTime advances through
    /// ProgressToNextStage once internalTimer reaches zero, and untimed AWAITING_ ones, which only
    /// change when a matching Receive or Grab call arrives. Some AWAITING_ states, such as the vote
    /// states and AWAITING_CONTINUE, are timed, so their expiry acts as a timeout.
    /// </summary>
    private enum eState
    {
        NONE,

        AWAITING_PLAYER_CONNECTION,
        PRETENDING_TO_PROCESS_PLAYER_CONNECTION,

        PRETENDING_TO_WAIT_FOR_OTHER_PLAYERS,// ok

        AWAITING_PLAYER_DRAWING_PHOTO,
        PRETENDING_TO_PROCESS_PLAYER_DRAWING_PHOTO,// ok

        WAITING_FOR_DRAWING_TIMER,
        AWAITING_PLAYER_DRAWING_ENTRY,
        PRETENDING_TO_PROCESS_PLAYER_DRAWING_ENTRY,// ok

        AWAITING_PLAYER_ACTIVITY_VOTE,
        PRETENDING_TO_PROCESS_PLAYER_ACTIVITY_VOTE,// ok

        AWAITING_CONTINUE,
        PRETENDING_TO_PROCESS_CONTINUE,//ok

        AWAITING_PLAYER_IMAGE_VOTE, //ok
        PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE,//ok

        WAITING_FOR_TEXT_ENTRY_TIMER,
        AWAITING_PLAYER_TEXT_ENTRY_ENTRY,
        PRETENDING_TO_PROCESS_PLAYER_TEXT_ENTRY_ENTRY,// ok

        WAITING_FOR_CANVAS_OPINION_TIMER,
        PRETENDING_TO_PROCESS_PLAYER_CANVAS_OPINION_ENTRY,
        AWAITING_PLAYER_CANVAS_OPINION_ENTRY,// ok

        PRETENDING_TO_PROCESS_START_QUESTION,
        PRETENDING_TO_PROCESS_QUESTION_BEGINNING,
        PRETENDING_TO_PROCESS_PLAYER_PROFILE, // ok
        AWAITING_PLAYER_PROFILE,// ok
        AWAITING_START_GAME,

        PRETENDING_TO_PROCESS_PLAYER_JOKER,// ok

        PRETENDING_TO_PROCESS_CONFIRMED_PROFILES,

        WAITING_FOR_MIMIC_THIS_TIMER,
        AWAITING_PLAYER_MIMIC_THIS_ENTRY,
        PRETENDING_TO_PROCESS_MIMIC_THIS_ENTRIES,// ok

        AWAITING_PLAYER_QUICK_DRAW_ENTRY,
        PRETENDING_TO_PROCESS_QUICK_DRAW_ENTRIES,

        WAITING_FOR_QUICK_DRAW_DRAWING_TIMER,
        AWAITING_PLAYER_QUICK_DRAW_DRAWING_ENTRY,
        PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES,

        AWAITING_WOULD_YOU_RATHER_VOTE,
        PRETENDING_TO_PROCESS_WOULD_YOU_RATHER_VOTE,

        PRETENDING_OTHER_PLAYER_TAKING_DRAWING_PHOTO,

        PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES_HOLDING_SCREEN
    }

    /// <summary>
    /// Seconds used by ChangeCurrentState for states where the player is expected to act (drawing,
    /// text entry, votes, mimic and quick-draw timers, confirmed profiles). It starts at 30, so
    /// before any question's times are loaded the confirmed-profiles pause lasts 30 seconds.
    /// </summary>
    private float QUESTION_WAIT_TIME = 30;
    /// <summary>
    /// The duration both timers fall to when SetTimer(true) is called, so a skipped stage still
    /// passes through one 0.1 second tick instead of being jumped in the same call.
    /// </summary>
    private const float MIN_WAIT_TIME = 0.1f;
    /// <summary>
    /// Seconds used for every other state entered through ChangeCurrentState, the short pauses that
    /// stand in for server processing.
    /// </summary>
    private float PRETEND_WAIT_TIME = MIN_WAIT_TIME;

    /// <summary>
    /// IDs are handed out in creation order starting at 1: remote players from the config get 1..N
    /// in the constructor, and the local player gets N+1 when it connects.
    /// </summary>
    private int nextPlayerID = 1;

    /// <summary>
    /// Null until ReceiveConnection and again after Disconnect; most stages dereference it, so they
    /// assume a connection has been received.
    /// </summary>
    private DebugPartyGamePlayer localPlayer;
    /// <summary>
    /// Holds the local player plus every remote player and is the list sent with most helper
    /// events; its order is reshuffled by the helper's comparison when the local player joins.
    /// </summary>
    private List<DebugPartyGamePlayer> allPlayers;
    /// <summary>
    /// Remote players only, filled once in the constructor; quick draw walks this list by index to
    /// pick whose photo is drawn on next.
    /// </summary>
    private List<DebugPartyGamePlayer> otherPlayers;

    private string sessionId;

    private int maxNumOfAnswers = 4;
    /// <summary>
    /// allAnswers and allAnswerGUIDs are parallel: texture i goes with GUID i. Both start with
    /// maxNumOfAnswers random textures and are replaced by the collected drawings at the end of a
    /// quick-draw round.
    /// </summary>
    private List<Texture2D> allAnswers;
    private List<string> allAnswerGUIDs;

    /// <summary>
    /// Shared canvas that other players' drawings are copied from; it starts as a 10x10 texture and
    /// is resized and overwritten whenever a new background is received or generated.
    /// </summary>
    private Texture2D pictureToDrawOn;
    private string pictureToDrawOnGUID;

    /// <summary>
    /// The constructor sets this again through ChangeCurrentState; Disconnect and StopCurrentGame
    /// assign it directly, which leaves internalTimer as it was, since the connection state is
    /// untimed.
    /// </summary>
    private eState currentState = eState.AWAITING_PLAYER_CONNECTION;

    /// <summary>
    /// Backing field for CurrentScenario; read it only through the property so the quick-draw rule
    /// below is applied.
    /// </summary>
    private Scenario.eScenarioType scenario;
    private Scenario.eScenarioType CurrentScenario
    {
        get { return scenario; }
        // The setter reads roundType at the moment of assignment, so roundType has to be set
        // first: for a QUICK_DRAW question the stored scenario becomes HOME whatever value is
        // passed.
        set
        {
            if (roundType == RoundTypeEnumUtil.eRoundType.QUICK_DRAW)
            {
                scenario = Scenario.eScenarioType.HOME;
            }
            else scenario = value;
        }
    }

    /// <summary>
    /// Round type of the question at nextQuestionIndex; it decides which branch NewRound takes and
    /// is passed along with resource, question and answer events.
    /// </summary>
    private RoundTypeEnumUtil.eRoundType roundType;
    /// <summary>
    /// Index into questions of the question being played; it is incremented on continue and wrapped
    /// to 0 when looping, and every questions[nextQuestionIndex] lookup relies on it staying in
    /// range.
    /// </summary>
    private int nextQuestionIndex;
    private List<DebugConsoleConnectivityQuestionConfig> questions;

    /// <summary>
    /// When set, the local player's name is announced straight away and the profile stage passes on
    /// a timer instead of waiting for ReceivePlayerProfileSetup.
    /// </summary>
    private bool skipPlayerProfileEntry;

    /// <summary>
    /// When set, the flow moves from confirmed profiles straight to starting the first question
    /// instead of waiting for ReceiveStartGame.
    /// </summary>
    private bool skipStartGameButton;

    private DebugConsoleConnectivityJokerConfig jokerConfig;
    /// <summary>
    /// Passed with each question and would-you-rather event; jokersAtStart is the count the local
    /// player is reset to when the first question starts, and jokersPerScenario is the bonus added
    /// whenever the scenario changes between questions.
    /// </summary>
    private bool jokersEnabled;
    private int jokersPerScenario;
    private int jokersAtStart;

    /// <summary>
    /// Builds and raises every outgoing event; this class decides which ones to send and in what
    /// order.
    /// </summary>
    private DebugPartyGameServerHelper serverHelper;

    /// <summary>
    /// Events raised here directly, and all events from serverHelper, which the constructor
    /// forwards into this one by registering its Trigger as a listener.
    /// </summary>
    protected WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
    public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent { get { return consoleConnectivityEvent; } }

    /// <summary>
    /// Seconds left in the current timed state; ChangeCurrentState reloads it on every transition
    /// and ChangeInternalTimer can overwrite it.
    /// </summary>
    private float internalTimer;
    /// <summary>
    /// When true, finishing the last question wraps back to the first; otherwise the game is
    /// stopped and a game-finished event is sent.
    /// </summary>
    private bool shouldLoop;
    
    /// <summary>
    /// Position in otherPlayers of the next photo to be drawn on; it is reset to 0 once the remote
    /// photos are generated and is also used to work out how many remain.
    /// </summary>
    private int quickDrawCurrentPhotoIndex;
    /// <summary>
    /// Parallel lists of the local player's quick-draw drawings plus, at the end, the local
    /// player's own photo; they become the answer lists and are cleared when the next question
    /// begins.
    /// </summary>
    private List<string> quickDrawDrawingGuids;
    private List<Texture2D> quickDrawDrawingTextures;

    /// <summary>
    /// UGC id from the profile step, sent with the UGC request in UGC round types.
    /// </summary>
    private string chosenUGCId;

    /// <summary>
    /// Sent to the client once the connection is processed; the public SendUgcEnabledMessage
    /// ignores it and sends a fixed value.
    /// </summary>
    private eUgcEnabledState ugcEnabledState;

    /// <summary>
    /// Passed on only with the start-profile-creation event.
    /// </summary>
    private bool onlineMode;

    #region server setup methods

    /// <summary>
    /// Everything the session needs is prepared here from the config, and it ends in the untimed
    /// AWAITING_PLAYER_CONNECTION state, so nothing happens until ReceiveConnection is called.
    /// </summary>
    public DebugPartyGameServer(DebugConsoleConnectivityConfig zConfig)
    {
        serverHelper = new DebugPartyGameServerHelper();
        // Registering before anything is sent makes sure no helper event is missed by listeners of
        // ConsoleConnectivityEvent.
        serverHelper.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);

        allPlayers = new List<DebugPartyGamePlayer>();
        otherPlayers = new List<DebugPartyGamePlayer>();

        // Create the answersTextureList and answerGUIDTextureList
        allAnswers = new List<Texture2D>();
        allAnswerGUIDs = new List<string>();

        // The canvas starts as a plain 10x10 texture and is only given real pixels when a
        // background is received or generated.
        pictureToDrawOn = GetFakeTexture();

        quickDrawDrawingGuids = new List<string>();
        quickDrawDrawingTextures = new List<Texture2D>();

        skipPlayerProfileEntry = zConfig.SkipPlayerProfileEntry;

        skipStartGameButton = zConfig.SkipStartGameButton;

        jokerConfig = zConfig.JokersConfig;
        jokersEnabled = jokerConfig.Enabled;
        jokersPerScenario = jokerConfig.NumberOfJokersPerScenario;
        jokersAtStart = jokerConfig.NumberOfJokersAtStart;

        shouldLoop = zConfig.Loop;

        questions = zConfig.Questions;

        // nextQuestionIndex is still 0 here, so the config must contain at least one question or
        // this lookup throws. Scenario is assigned before roundType, so the quick-draw rule in the
        // setter is checked against roundType's default value here.
        CurrentScenario = questions[nextQuestionIndex].Scenario;
        roundType = questions[nextQuestionIndex].RoundType;

        ugcEnabledState = zConfig.UgcEnabledState;
        onlineMode = zConfig.OnlineMode;

        // A fresh session id is the current tick count as a string; otherwise the id saved by
        // DebugGameDataSaveAndLoad is reused.
        if (zConfig.FreshSession)
        {
            sessionId = DateTime.Now.Ticks.ToString();
        }
        else
        {
            sessionId = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldSessionId();
        }

        // Create the other players
        foreach (string playerName in zConfig.RemotePlayers)
        {
            // Each remote player gets a 50x50 portrait filled with two random colours and a PSN
            // name built from the config name plus the suffix.
            Texture2D portraitTexture = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);

            portraitTexture.FillWithColors(ColorUtil.RandomColor(), ColorUtil.RandomColor());

            string playerPsnName = playerName + PSN_SUFFIX;

            // The helper overload assigns the next ID and derives the UUID from the device UID and
            // the counter after it has been incremented, so the first remote player, ID 1, gets
            // the device UID followed by "2".
            DebugPartyGamePlayer player = CreatePlayer(playerName, playerPsnName, portraitTexture);

            allPlayers.Add(player);
            otherPlayers.Add(player);
        }

        // Create a bunch of answers
        for (int i = 0; i < maxNumOfAnswers; i++)
        {
            // Four placeholder answers (maxNumOfAnswers) are made, each a random two-colour 50x50
            // texture paired with a new GUID at the same index.
            Texture2D answerTexture = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);

            answerTexture.FillWithColors(ColorUtil.RandomColor(), ColorUtil.RandomColor());

            allAnswers.Add(answerTexture);
            string newGUID = Guid.NewGuid().ToString();
            allAnswerGUIDs.Add(newGUID);
        }

        // Going through ChangeCurrentState also loads internalTimer, although UpdateTime ignores
        // it while waiting for a connection.
        ChangeCurrentState(eState.AWAITING_PLAYER_CONNECTION);
    }

    #endregion

    #region updates

    /// <summary>
    /// True for every state that ends on its own after internalTimer runs out; every state listed
    /// here has its own case in ProgressToNextStage. States not listed wait indefinitely for a
    /// Receive or Grab call.
    /// </summary>
    private bool IsWaitingForTimer
    {
        get
        {
            switch(currentState)
            {
                case eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_PHOTO:// after a wait
                case eState.WAITING_FOR_DRAWING_TIMER:
                case eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_ENTRY:// after a wait
                case eState.AWAITING_PLAYER_ACTIVITY_VOTE:
                case eState.PRETENDING_TO_PROCESS_PLAYER_ACTIVITY_VOTE:// after a wait
                case eState.AWAITING_CONTINUE:
                case eState.PRETENDING_TO_PROCESS_CONTINUE:// after a wait
                case eState.AWAITING_PLAYER_IMAGE_VOTE:
                case eState.PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE:// after a wait
                case eState.WAITING_FOR_TEXT_ENTRY_TIMER:
                case eState.PRETENDING_TO_PROCESS_PLAYER_TEXT_ENTRY_ENTRY:
                case eState.WAITING_FOR_CANVAS_OPINION_TIMER:
                case eState.PRETENDING_TO_PROCESS_PLAYER_CANVAS_OPINION_ENTRY:
                case eState.PRETENDING_TO_PROCESS_START_QUESTION:
                case eState.PRETENDING_TO_PROCESS_QUESTION_BEGINNING:
                case eState.PRETENDING_TO_PROCESS_PLAYER_PROFILE:
                case eState.PRETENDING_TO_PROCESS_PLAYER_JOKER:
                case eState.PRETENDING_TO_PROCESS_CONFIRMED_PROFILES:
                case eState.WAITING_FOR_MIMIC_THIS_TIMER:// after a wait
                case eState.PRETENDING_TO_PROCESS_MIMIC_THIS_ENTRIES:
                case eState.PRETENDING_TO_PROCESS_QUICK_DRAW_ENTRIES:
                case eState.WAITING_FOR_QUICK_DRAW_DRAWING_TIMER:// after a wait
                case eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES:
                case eState.AWAITING_WOULD_YOU_RATHER_VOTE:
                case eState.PRETENDING_TO_PROCESS_WOULD_YOU_RATHER_VOTE:
                case eState.PRETENDING_OTHER_PLAYER_TAKING_DRAWING_PHOTO:
                case eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES_HOLDING_SCREEN:
                case eState.PRETENDING_TO_PROCESS_PLAYER_CONNECTION:
                case eState.PRETENDING_TO_WAIT_FOR_OTHER_PLAYERS:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Counts down by the frame delta, clamped at zero, and makes at most one transition per call.
    /// With a 0.1 second wait and 0.016 second frames, the seventh call takes the timer from 0.004
    /// to 0 and advances the state.
    /// </summary>
    public void UpdateTime(float zDeltaTime)
    {
        if(IsWaitingForTimer)
        {
            internalTimer = Mathf.Max(internalTimer - zDeltaTime, 0);

            if(internalTimer <= 0)
            {
                ProgressToNextStage();
            }
        }
    }

    #endregion

    #region "receive" methods

    /// <summary>
    /// Ignored unless the server is waiting for a connection, so repeated calls cannot add the
    /// local player twice. The local player takes the next ID after the remote players, slot 0, the
    /// device UID as its UUID and a fresh placeholder portrait.
    /// </summary>
    public void ReceiveConnection()
    {
        if (currentState == eState.AWAITING_PLAYER_CONNECTION)
        {
            localPlayer = CreatePlayer();
            localPlayer.SetName("Debugman");
            localPlayer.Slot = 0;
            localPlayer.SetUUID(DeviceUIDUtil.DeviceUID);
            localPlayer.SetPsnName(localPlayer.Name + PSN_SUFFIX);

            localPlayer.SetPicture(GetFakeTexture(), Guid.NewGuid().ToString());

            allPlayers.Add(localPlayer);

            // The list order is rearranged with the helper's comparison, which changes the order
            // in which players are announced and sent with later events.
            allPlayers.Sort(serverHelper.Shuffle);

            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_CONNECTION);
        }
    }

    /// <summary>
    /// Only honoured while the start button is showing; otherwise the call is dropped.
    /// </summary>
    public void ReceiveStartGame()
    {
        if (currentState == eState.AWAITING_START_GAME)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_START_QUESTION);
        }
    }

    /// <summary>
    /// Accepted only in AWAITING_CONTINUE; until then that state re-sends the continue button event
    /// every time its timer expires.
    /// </summary>
    public void ReceiveContinue()
    {
        if (currentState == eState.AWAITING_CONTINUE)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_CONTINUE);
        }
    }

    /// <summary>
    /// Accepted both while the text-entry timer is still running and after it has expired, so an
    /// early submission ends the timed wait. The answer is set on localPlayer and again on the
    /// entry in allPlayers with the same ID.
    /// </summary>
    public void GrabLocalPlayerTextEntry(string zEntry)
    {
        if(currentState == eState.AWAITING_PLAYER_TEXT_ENTRY_ENTRY || currentState == eState.WAITING_FOR_TEXT_ENTRY_TIMER)
        {
            localPlayer.SetTextEntryAnswer(zEntry);
            allPlayers.Find(x => x.ID == localPlayer.ID).SetTextEntryAnswer(zEntry);
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_TEXT_ENTRY_ENTRY);
        }
    }

    /// <summary>
    /// SetTimer runs first so the next state's wait already uses the right duration: 0.1 seconds
    /// when the question skips continue, otherwise its configured times. The skip path goes
    /// straight to processing continue whatever the current state is.
    /// </summary>
    public void ReceiveAnswer(string zAnswer)
    {
        SetTimer(questions[nextQuestionIndex].SkipContinue);
        if(questions[nextQuestionIndex].SkipContinue)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_CONTINUE);
            serverHelper.SendQuestionEndEvent();
        }
        else
        {
            // Without the skip, only the two vote states react; an answer in any other state
            // changes only the timer durations.
            switch(currentState)
            {
                case eState.AWAITING_PLAYER_ACTIVITY_VOTE:
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_ACTIVITY_VOTE);
                    break;
                case eState.AWAITING_PLAYER_IMAGE_VOTE:
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE);
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Acts in any state; a played joker lowers the local count by one and reports the new count
    /// before the short processing pause.
    /// </summary>
    public void ReceiveJoker(bool zJokerPlayed)
    {
        // Use a joker on the current question
        if (zJokerPlayed)
        {
            int updatedJokerCount = localPlayer.JokersRemaining - 1;
            localPlayer.SetJokersRemaining(updatedJokerCount);
            serverHelper.SendPlayerJokerAmountReceivedEvent(localPlayer.ID, updatedJokerCount);
        }

        ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_JOKER);
    }

    /// <summary>
    /// After a joker the flow always waits for continue, announced with a continue button event.
    /// </summary>
    private void FinishProcessingPlayerJoker()
    {
        ChangeCurrentState(eState.AWAITING_CONTINUE);
        serverHelper.SendContinueButtonEvent();
    }

    /// <summary>
    /// Removes the local player and returns to waiting for a connection. SetTimer(true) makes the
    /// next timed stages use the 0.1 second minimum.
    /// </summary>
    public void Disconnect()
    {
        allPlayers.Remove(localPlayer);
        localPlayer = null;
        currentState = eState.AWAITING_PLAYER_CONNECTION;

        SetTimer(true);

        // Players ID's found in other players objects (DebugPartyGamePlayer) are now out of sync so reset ID's

        nextPlayerID--;

        nextQuestionIndex = 0;

        // Scenario and round type go back to the first question's, as in the constructor; with an
        // empty list they keep their current values.
        if (questions.Count > 0)
        {
            CurrentScenario = questions[nextQuestionIndex].Scenario;
            roundType = questions[nextQuestionIndex].RoundType;
        }
    }

    /// <summary>
    /// The texture is fetched from the debug texture provider by GUID and routed by image type; any
    /// other type is ignored.
    /// </summary>
    public void ReceiveImage(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
    {
        TextureHolder holder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zGUID);

        switch (zImgType)
        {
            case ClientImageResourceContentTransferMessage.ImageType.DrawingCanvas:
                ReceiveLocalPlayerBackImage(holder.Texture2D, zGUID);
                break;
            case ClientImageResourceContentTransferMessage.ImageType.PlayerDrawing:
                ReceiveLocalPlayerDrawing(holder.Texture2D, zGUID);
                break;
            case ClientImageResourceContentTransferMessage.ImageType.PlayerPortrait:
                ReceiveLocalPlayerPhoto(holder.Texture2D, zGUID);
                break;
            case ClientImageResourceContentTransferMessage.ImageType.MimicPhoto:
                ReceiveMimicPhoto(holder.Texture2D, zGUID);
                break;
            case ClientImageResourceContentTransferMessage.ImageType.QuickDraw:
                ReceiveQuickDrawPhoto(holder.Texture2D, zGUID);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Confirms the photo taken for drawing; ignored outside AWAITING_PLAYER_DRAWING_PHOTO.
    /// </summary>
    public void ReceiveUsePic()
    {
        if(currentState == eState.AWAITING_PLAYER_DRAWING_PHOTO)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_PHOTO);
        }
    }

    /// <summary>
    /// The name, PSN name and chosen UGC id are applied in any state, taken from the local player's
    /// details in the app state, but the flow only moves on when the server is waiting for a
    /// profile.
    /// </summary>
    public void ReceivePlayerProfileSetup(string zChosenUGCId)
    {
        PlayerDetailState playerDetailState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
        string allocatedName = playerDetailState.Name;
        localPlayer.SetName(allocatedName);

        chosenUGCId = zChosenUGCId;

        string allocatedPsnName = playerDetailState.PsnName;
        localPlayer.SetPsnName(allocatedPsnName);

        if (currentState == eState.AWAITING_PLAYER_PROFILE)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_PROFILE);
        }
    }

    /// <summary>
    /// When awaiting a player action, setting this to 0 will mean the wait immediately ends.  Used to fast forward through pretend wait times
    /// </summary>
    /// <param name="zSkipTo"></param>
    public void ChangeInternalTimer(float zSkipTo)
    {
        // The value is only acted on in a timed state; with 0 the next UpdateTime call performs
        // exactly one transition.
        internalTimer = zSkipTo;
    }

    #endregion

    #region state machine
    /// <summary>
    /// This is the pretend-delay state machine that basically works through each server request in turn w/ a small pause each in between
    /// </summary>
    private void ProgressToNextStage()
    {
        // Each case changes state before sending its events, and ChangeCurrentState reloads
        // internalTimer, so the durations in force at that moment decide how long the new state
        // lasts.
        switch (currentState)
        {
            case eState.PRETENDING_TO_PROCESS_PLAYER_CONNECTION:
                ChangeCurrentState(eState.PRETENDING_TO_WAIT_FOR_OTHER_PLAYERS);
                // Order of announcements: session data, start game, the local player as LOCAL,
                // then each remote player as NETWORK with its name, image, portrait and thumbnail,
                // and finally the HOME scenario and the UGC state.
                serverHelper.SendSessionDataEvent(sessionId);
                serverHelper.SendStartGameEvent();

                // Local player joined
                serverHelper.SendPlayerJoinedEvent(localPlayer.ID, localPlayer.Slot, localPlayer.Slot, localPlayer.PlayerNetworkGUID, PlayerJoinedGameEventArgs.ePlayerType.LOCAL, localPlayer.UUID, localPlayer.PsnName, localPlayer.Name);

                // Remote players joined
                foreach (var player in allPlayers)
                {
                    if (player.ID != localPlayer.ID)
                    {
                        serverHelper.SendPlayerJoinedEvent(player.ID, player.Slot, player.Slot, player.PlayerNetworkGUID, PlayerJoinedGameEventArgs.ePlayerType.NETWORK, player.UUID, player.PsnName, player.Name);
                        serverHelper.SendPlayerNameReceivedEvent(player.ID, player.Name);
                        serverHelper.SendPlayerImage(player.ID, player.PortraitGUID, player.Picture);
                        // Portraits are read back from the debug texture provider by each player's
                        // portrait GUID, not taken from the Picture field sent just above.
                        serverHelper.SendPlayerPortraitReceivedEvent(player.ID, player.PortraitGUID, SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(player.PortraitGUID));
                        serverHelper.SendPlayerPortraitThumbnailReceivedEvent(player.ID, SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(player.PortraitGUID));

                    }
                }
                serverHelper.SendSetScenario(Scenario.eScenarioType.HOME);
                serverHelper.SendUgcEnabledMessage(ugcEnabledState);
                break;

            case eState.PRETENDING_TO_WAIT_FOR_OTHER_PLAYERS:
                // Without the skip the server waits for ReceivePlayerProfileSetup; with it the
                // local name is announced now and the profile stage passes on a timer. The
                // profile-creation event is sent either way, carrying the skip flag.
                if (!skipPlayerProfileEntry)
                {
                    ChangeCurrentState(eState.AWAITING_PLAYER_PROFILE);
                }
                else if(skipPlayerProfileEntry)
                {
                    serverHelper.SendPlayerNameReceivedEvent(localPlayer.ID, localPlayer.Name);
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_PROFILE);
                }

                serverHelper.SendStartProfileCreationEvent(skipPlayerProfileEntry, onlineMode);

                break;

            case eState.PRETENDING_TO_PROCESS_PLAYER_PROFILE:
                ChangeCurrentState(eState.PRETENDING_TO_PROCESS_CONFIRMED_PROFILES);
                break;

            // # ALL EVENTS
            // ## SET SCENARIO
            // ## SET ROUND TYPES
            // ## SET QUESTION INDEX
            case eState.PRETENDING_TO_PROCESS_START_QUESTION:
                // The first question is announced the same way PRETENDING_TO_PROCESS_CONTINUE
                // announces later ones, and the local joker count is reset to jokersAtStart here.
                serverHelper.SendSetScenario(CurrentScenario);
                serverHelper.SendSetRoundType(roundType);
                serverHelper.SendSetQuestionIndex(nextQuestionIndex);

                localPlayer.SetJokersRemaining(jokersAtStart);
                serverHelper.SendPlayerJokerAmountReceivedEvent(localPlayer.ID, localPlayer.JokersRemaining);

                // Loads the first question's times before any state change so the round's waits
                // use them instead of the startup values.
                SetTimer(false);
                SendQuestionAndAnswers();

                ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUESTION_BEGINNING);

                // NewRound runs in this same call and normally replaces the question-beginning
                // state straight away; only an unhandled round type leaves it in place, so
                // NewRound is retried after each wait.
                NewRound();
                break;
            case eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_PHOTO:
                // force all player vue pics to update
                foreach (DebugPartyGamePlayer player in allPlayers)
                {
                    // Every remote player's drawing becomes a copy of the current canvas under a
                    // new GUID, so they all have an image to show later.
                    if (player.ID != localPlayer.ID)
                    {
                        string newGuid = System.Guid.NewGuid().ToString();
                        player.SetDrawingPicture(pictureToDrawOn.GetPixels(), pictureToDrawOn.width, pictureToDrawOn.height, newGuid);
                    }
                }
                // With the activity skipped the drawing stage is bypassed after the 0.1 second
                // minimum; otherwise the drawing timer gets the question's QuestionTime.
                SetTimer(questions[nextQuestionIndex].SkipActivity);

                if(!questions[nextQuestionIndex].SkipActivity)
                {
                    ChangeCurrentState(eState.WAITING_FOR_DRAWING_TIMER);
                    serverHelper.StartDrawingDirectCommandEvent(pictureToDrawOnGUID);
                }
                else if(questions[nextQuestionIndex].SkipActivity)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_ENTRY);
                }

                break;
            case eState.WAITING_FOR_DRAWING_TIMER:
                // When drawing time runs out the client is told to stop and asked for the required
                // images; the state then waits for ReceiveImage to deliver the drawing.
                ChangeCurrentState(eState.AWAITING_PLAYER_DRAWING_ENTRY);
                
                // ## Drawing stop event
                serverHelper.SendStopDrawingEvent();
                
                // ## REQUEST IMAGES
                serverHelper.SendResourceRequirements(roundType, allAnswerGUIDs, allPlayers);
                break;
            case eState.WAITING_FOR_QUICK_DRAW_DRAWING_TIMER:
                ChangeCurrentState(eState.AWAITING_PLAYER_QUICK_DRAW_DRAWING_ENTRY);
                serverHelper.SendQuickDrawStopDrawingEvent();
                break;
            // Both cases send every player's drawing, the local player's included, then move on to
            // voting through ActivityProcessed.
            case eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_ENTRY:
            case eState.PRETENDING_TO_PROCESS_PLAYER_CANVAS_OPINION_ENTRY:

                // Other players
                foreach (DebugPartyGamePlayer player in allPlayers)
                {
                    serverHelper.SendPlayerImage(player.ID, player.DrawingGUID, player.DrawingPicture);
                }
                ActivityProcessed();
                break;
            case eState.WAITING_FOR_TEXT_ENTRY_TIMER:
                ChangeCurrentState(eState.AWAITING_PLAYER_TEXT_ENTRY_ENTRY);
                serverHelper.SendStopTextEntryEvent(questions[nextQuestionIndex].QuestionTitle);
                break;
            case eState.PRETENDING_TO_PROCESS_PLAYER_TEXT_ENTRY_ENTRY:

                foreach (DebugPartyGamePlayer player in allPlayers)
                {
                    if (player.ID != localPlayer.ID)
                    {
                        // Remote text answers are made up as "Debug" plus a random float, so each
                        // differs between rounds.
                        string entry = "Debug " + UnityEngine.Random.value + "!";
                        player.SetTextEntryAnswer(entry);
                    }
                }

                ActivityProcessed();
                break;
            case eState.WAITING_FOR_CANVAS_OPINION_TIMER:
                // Mirrors the drawing timer: stop the drawing, request images, then wait for the
                // drawing to arrive.
                ChangeCurrentState(eState.AWAITING_PLAYER_CANVAS_OPINION_ENTRY);
                
                // ## Drawing stop event
                serverHelper.SendStopDrawingEvent();
                
                // ## REQUEST IMAGES
                serverHelper.SendResourceRequirements(roundType, allAnswerGUIDs, allPlayers);

                break;
            // Reached when no vote arrived before the timer ran out, and follows the same paths as
            // ReceiveAnswer. The current state is read before being replaced to choose between the
            // image-vote and activity-vote processing states.
            case eState.AWAITING_PLAYER_ACTIVITY_VOTE:
            case eState.AWAITING_PLAYER_IMAGE_VOTE:
                SetTimer(questions[nextQuestionIndex].SkipContinue);
                if(questions[nextQuestionIndex].SkipContinue)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_CONTINUE);
                    serverHelper.SendQuestionEndEvent();
                }
                else if (currentState == eState.AWAITING_PLAYER_IMAGE_VOTE)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE);
                }
                else
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_ACTIVITY_VOTE);
                }
                serverHelper.SendQuestionEndEvent();
                break;
            // Same timeout handling for would-you-rather, without sending the question-end event
            // unless continue is skipped.
            case eState.AWAITING_WOULD_YOU_RATHER_VOTE:
                SetTimer(questions[nextQuestionIndex].SkipContinue);
                if(questions[nextQuestionIndex].SkipContinue)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_CONTINUE);
                    serverHelper.SendQuestionEndEvent();
                }
                else
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_WOULD_YOU_RATHER_VOTE);
                }
                break;
            // After any vote the server ends the question and waits for continue.
            case eState.PRETENDING_TO_PROCESS_PLAYER_ACTIVITY_VOTE:
            case eState.PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE:
            case eState.PRETENDING_TO_PROCESS_WOULD_YOU_RATHER_VOTE:
                ChangeCurrentState(eState.AWAITING_CONTINUE);
                serverHelper.SendQuestionEndEvent();
                break;
            case eState.PRETENDING_OTHER_PLAYER_TAKING_DRAWING_PHOTO:

                // A random single-colour 50x50 background is made, stored in the texture provider
                // under a new GUID and copied into the canvas, standing in for a photo taken by
                // someone else.
                Texture2D imageTexture = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);
                imageTexture.FillWithColor(ColorUtil.RandomColor());

                string newGUID = System.Guid.NewGuid().ToString();
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(imageTexture, newGUID, false);

                SetPictureToDrawOn(imageTexture.GetPixels(), imageTexture.width, imageTexture.height);
                pictureToDrawOnGUID = newGUID;

                // force all player vue pics to update
                foreach (DebugPartyGamePlayer player in allPlayers)
                {
                    if (player.ID != localPlayer.ID)
                    {
                        string playerNewGuid = System.Guid.NewGuid().ToString();
                        player.SetDrawingPicture(pictureToDrawOn.GetPixels(), pictureToDrawOn.width, pictureToDrawOn.height, playerNewGuid);
                    }
                }

                // From here the flow is the same as when the local player confirms their own
                // photo.
                ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_PHOTO);

                break;
            case eState.AWAITING_CONTINUE:
                // Re-sending the button and re-entering the same state restarts the timer, so the
                // event repeats every PRETEND_WAIT_TIME seconds until ReceiveContinue arrives.
                serverHelper.SendContinueButtonEvent();
                ChangeCurrentState(eState.AWAITING_CONTINUE);
                break;
            case eState.PRETENDING_TO_PROCESS_CONTINUE:
                nextQuestionIndex++;
                // With 3 questions, leaving index 2 makes it 3: without looping the game stops and
                // returns before any question events; with looping the index wraps to 0.
                if ((nextQuestionIndex >= questions.Count))
                {
                    if(!shouldLoop)
                    {
                        StopCurrentGame();

                        serverHelper.SendGameFinishedEvent();

                        return;
                    }

                    nextQuestionIndex = 0;
                }

                DebugConsoleConnectivityQuestionConfig question = questions[nextQuestionIndex];

                // Compared before CurrentScenario is overwritten. For quick-draw questions the
                // stored value is HOME, so the comparison uses HOME rather than the configured
                // scenario.
                bool scenarioChanged = CurrentScenario != question.Scenario;

                // Round type is set before the scenario because the CurrentScenario setter reads
                // it.
                roundType = question.RoundType;
                CurrentScenario = question.Scenario;

                // ## SET SCENARIO
                serverHelper.SendSetScenario(CurrentScenario);
                // ## SET ROUND TYPE
                serverHelper.SendSetRoundType(roundType);
                // ## SET QUESTION INDEX
                serverHelper.SendSetQuestionIndex(nextQuestionIndex);

                // Joker amount handled here
                // ## SHOW JOKER SCREEN
                // ## JOKERS REMAINING
                // ## ADJUST JOKER COUNT
                serverHelper.SendPlayerJokerAmountReceivedEvent(localPlayer.ID, localPlayer.JokersRemaining);

                // Same effect as SetTimer(false); the question-beginning wait entered below
                // already uses the new WaitingTime.
                QUESTION_WAIT_TIME = question.QuestionTime;
                PRETEND_WAIT_TIME = question.WaitingTime;

                // For example, with 2 jokers left and 1 per scenario, the joker screen is sent
                // showing 2 going to 3 and the local count becomes 3.
                if (scenarioChanged && jokersPerScenario > 0)
                {
                    int updatedJokerCount = localPlayer.JokersRemaining + jokersPerScenario;
                    serverHelper.SendShowJokerScreen(localPlayer.JokersRemaining, updatedJokerCount);
                    localPlayer.SetJokersRemaining(updatedJokerCount);
                }

                // Clear any data kept in match sessions
                quickDrawDrawingGuids.Clear();
                quickDrawDrawingTextures.Clear();
                SendQuestionAndAnswers();

                ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUESTION_BEGINNING);
                break;

            // Unlike the first question, later questions pause here for the pretend wait before
            // NewRound picks the round's first state.
            case eState.PRETENDING_TO_PROCESS_QUESTION_BEGINNING:
                NewRound();
                break;
            case eState.PRETENDING_TO_PROCESS_PLAYER_JOKER:
                FinishProcessingPlayerJoker();
                break;
            case eState.PRETENDING_TO_PROCESS_CONFIRMED_PROFILES:
                ConfirmPlayerProfilesShowStartButton();
                break;
            case eState.PRETENDING_TO_PROCESS_MIMIC_THIS_ENTRIES:

                // Each remote player gets a random two-colour circle as their mimic photo under a
                // new GUID.
                foreach (DebugPartyGamePlayer player in allPlayers)
                {
                    if (player.ID != localPlayer.ID)
                    {
                        Texture2D entryImageTexture = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);
                        entryImageTexture.FillWithCircle(ColorUtil.RandomColor(), ColorUtil.RandomColor());

                        string entryImageNewGUID = System.Guid.NewGuid().ToString();
                        
                        player.SetMimicPhoto(entryImageTexture.GetPixels(), entryImageTexture.width, entryImageTexture.height, entryImageNewGUID);
                    }
                }

                // Send out all player mimic images
                foreach (DebugPartyGamePlayer player in allPlayers)
                {
                    serverHelper.SendPlayerImage(player.ID, player.MimicPhotoGUID, player.MimicPhoto);
                }

                ActivityProcessed();
                break;
            case eState.PRETENDING_TO_PROCESS_QUICK_DRAW_ENTRIES:
                
                // Each remote player gets a random circle photo for the local player to draw on
                // later; the list is then walked from index 0.
                foreach (DebugPartyGamePlayer player in otherPlayers)
                {
                    Texture2D imageTexture2 = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);
                    imageTexture2.FillWithCircle(ColorUtil.RandomColor(), ColorUtil.RandomColor());

                    string newGUID2 = System.Guid.NewGuid().ToString();

                    player.SetQuickDrawPhoto(imageTexture2.GetPixels(), imageTexture2.width, imageTexture2.height, newGUID2);
                    allPlayers.Find(x => x == player).SetQuickDrawPhoto(imageTexture2.GetPixels(), imageTexture2.width, imageTexture2.height, newGUID2);
                }

                quickDrawCurrentPhotoIndex = 0;

                ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES_HOLDING_SCREEN);
                
                break;

            // When mimic time runs out the client is told to stop and asked for images; the state
            // then waits for the mimic photo.
            case eState.WAITING_FOR_MIMIC_THIS_TIMER:
                ChangeCurrentState(eState.AWAITING_PLAYER_MIMIC_THIS_ENTRY);

                // ## Drawing stop event
                serverHelper.SendStopMimicPhotoEvent();
                
                // ## REQUEST IMAGES
                serverHelper.SendResourceRequirements(roundType, allAnswerGUIDs, allPlayers);
                break;
            case eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES:

                // Do they have more images to process?
                if (quickDrawCurrentPhotoIndex < otherPlayers.Count)
                {
                    DebugPartyGamePlayer playerToEdit = otherPlayers[quickDrawCurrentPhotoIndex];
                    quickDrawCurrentPhotoIndex++;

                    ChangeCurrentState(eState.WAITING_FOR_QUICK_DRAW_DRAWING_TIMER);
                    serverHelper.SendQuickDrawStartDrawingEvent();
                    serverHelper.SendUseAnswerImageAsBackgroundEvent(playerToEdit.QuickDrawPhotoGuid);
                }
                else
                {
                    // With every remote photo drawn on, the local player's own photo is added
                    // last, so with 3 remote players the answers are the 3 drawings plus that
                    // photo. The answer lists become copies of these collections, then questions,
                    // answers and voting follow.
                    quickDrawDrawingGuids.Add(localPlayer.QuickDrawPhotoGuid);
                    quickDrawDrawingTextures.Add(localPlayer.QuickDrawPhoto);

                    serverHelper.SendResourceRequirements(roundType, quickDrawDrawingGuids, allPlayers);

                    allAnswerGUIDs = new List<string>(quickDrawDrawingGuids);
                    allAnswers = new List<Texture2D>(quickDrawDrawingTextures);

                    SendQuestionAndAnswers();

                    ActivityProcessed();
                }

                break;
            case eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES_HOLDING_SCREEN:
                // Remaining counts photos not yet drawn on: with 3 remote players and index 0 the
                // holding screen shows 3, and after the first drawing it shows 2. When none remain
                // the holding screen is skipped.
                int remaining = otherPlayers.Count - quickDrawCurrentPhotoIndex;
                if (quickDrawCurrentPhotoIndex < otherPlayers.Count)
                {
                    DebugPartyGamePlayer playerToTellTheWorldAbout = otherPlayers[quickDrawCurrentPhotoIndex];
                    serverHelper.SendQuickDrawSetRemainingEvent(remaining);

                    const string TEMP_NAME = "DEBUG";
                    serverHelper.SendToQuickDrawHoldingScreen(playerToTellTheWorldAbout.QuickDrawPhotoGuid, TEMP_NAME, playerToTellTheWorldAbout.QuickDrawPhoto);
                }

                ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES);
                break;
            default:
                UnityEngine.Debug.LogError("ending pretend wait when not actually in one?");
                break;
        }
    }

    /// <summary>
    /// Reloads internalTimer on every transition, including into untimed states where it is
    /// ignored. States listed below get QUESTION_WAIT_TIME, the rest PRETEND_WAIT_TIME; with
    /// QuestionTime 30 and WaitingTime 2, WAITING_FOR_DRAWING_TIMER lasts 30 seconds and the
    /// following drawing-entry processing lasts 2.
    /// </summary>
    private void ChangeCurrentState(eState zNewState)
    {
        currentState = zNewState;

        if (zNewState == eState.WAITING_FOR_DRAWING_TIMER ||
            zNewState == eState.AWAITING_PLAYER_IMAGE_VOTE ||
            zNewState == eState.AWAITING_PLAYER_ACTIVITY_VOTE ||
            zNewState == eState.WAITING_FOR_TEXT_ENTRY_TIMER ||
            zNewState == eState.WAITING_FOR_CANVAS_OPINION_TIMER ||
            zNewState == eState.PRETENDING_TO_PROCESS_CONFIRMED_PROFILES ||
            zNewState == eState.WAITING_FOR_MIMIC_THIS_TIMER ||
            zNewState == eState.WAITING_FOR_QUICK_DRAW_DRAWING_TIMER)
        {

            internalTimer = QUESTION_WAIT_TIME;

        }
        else
        {
            internalTimer = PRETEND_WAIT_TIME;
        }
    }
    #endregion

    #region custom methods

    /// <summary>
    /// Assigns the current counter value as the ID and advances it, so IDs are never reused except
    /// through the decrement in Disconnect.
    /// </summary>
    private DebugPartyGamePlayer CreatePlayer()
    {
        DebugPartyGamePlayer player = new DebugPartyGamePlayer(nextPlayerID);
        nextPlayerID++;
        return player;
    }

    /// <summary>
    /// The UUID is built after CreatePlayer has advanced the counter, so it ends in the player's ID
    /// plus one.
    /// </summary>
    private DebugPartyGamePlayer CreatePlayer(string zName, string zPsnName, Texture2D zPortrait)
    {
        DebugPartyGamePlayer player = CreatePlayer();
        
        player.SetName(zName);
        player.SetPsnName(zPsnName);

        player.SetUUID(DeviceUIDUtil.DeviceUID + string.Empty + nextPlayerID);

        string newImageGUID = System.Guid.NewGuid().ToString();

        player.SetPicture(zPortrait, newImageGUID);
        
        return player;
    }

    private void CheckScenarioChange(Scenario.eScenarioType zScenario)
    {
        // Add artificial jokers every time the scenario changes (If the config file allows for this behaviour)
        if(zScenario != CurrentScenario)
        {
            localPlayer.SetJokersRemaining(localPlayer.JokersRemaining + jokersPerScenario);
        }
    }

    /// <summary>
    /// Texture2D.SetPixels needs an array of exactly width times height colours, so the canvas is
    /// resized to the source's size first.
    /// </summary>
    private void SetPictureToDrawOn(Color[] zColours, int zWidth, int zHeight)
    {
        pictureToDrawOn.Resize(zWidth, zHeight);
        pictureToDrawOn.SetPixels(zColours);
    }

    /// <summary>
    /// if true then configured wait time only
    /// if false then plus skip to next wait time
    /// </summary>
    /// <param name="zMinimum"></param>
    private void SetTimer(bool zMinimum)
    {
        if(zMinimum)
        {
            QUESTION_WAIT_TIME = MIN_WAIT_TIME;
            PRETEND_WAIT_TIME = MIN_WAIT_TIME;
        }
        else
        {
            // Uses the question at the current index, so it must be called after nextQuestionIndex
            // is in range.
            QUESTION_WAIT_TIME = questions[nextQuestionIndex].QuestionTime;
            PRETEND_WAIT_TIME = questions[nextQuestionIndex].WaitingTime;
        }
    }

    #endregion

    #region methods for each round type
    
    /// <summary>
    /// Chooses the round's first state from roundType and the question's skip flags, sends the
    /// events that open it, and usually sets the timer durations for the following stages. Skip
    /// flags lead to the matching processing state, which then passes after its short wait.
    /// </summary>
    private void NewRound()
    {
        bool skipVote = questions[nextQuestionIndex].SkipVoting;
        bool skipCamera = questions[nextQuestionIndex].SkipPhotoForDrawing;
        bool skipDrawing = questions[nextQuestionIndex].SkipActivity;

        switch (roundType)
        {
            case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
            case RoundTypeEnumUtil.eRoundType.TEXT_UGC:
            case RoundTypeEnumUtil.eRoundType.EITHER_UGC:
                
                // UGC rounds go straight to voting: the UGC request uses the id chosen at profile
                // setup and the question event carries the current answer GUIDs.
                if (!skipVote)
                {
                    ChangeCurrentState(eState.AWAITING_PLAYER_IMAGE_VOTE);
                }
                else if (skipVote)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE);
                }

                // Request UGC
                serverHelper.SendUGCRequest(chosenUGCId);
                const string DEBUG_CAPTION = DisplayTextConstants.DEBUG_PREFIX + " Choose!";
                serverHelper.SendQuestionEvent(roundType, DEBUG_CAPTION, jokersEnabled, allAnswerGUIDs, DEBUG_CAPTION, allPlayers);
                
                SetTimer(skipVote);
                break;
            // Portrait and picture-answer rounds go straight to an image vote on the existing
            // answers, without a UGC request.
            case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
            case RoundTypeEnumUtil.eRoundType.PICTURE_ANSWER_IMAGE:
                if (!skipVote)
                {
                    ChangeCurrentState(eState.AWAITING_PLAYER_IMAGE_VOTE);
                }
                else if (skipVote)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_IMAGE_VOTE);
                }

                string DEBUG_CAPTION_2 = DisplayTextConstants.DEBUG_PREFIX + " Choose!";
                serverHelper.SendQuestionEvent(roundType, DEBUG_CAPTION_2, jokersEnabled, allAnswerGUIDs, DEBUG_CAPTION_2, allPlayers);
                SetTimer(skipVote);
                break;

            // Would-you-rather sends two fixed debug prompts instead of the answer lists.
            case RoundTypeEnumUtil.eRoundType.WOULD_YOU_RATHER:
                // ## WOULD YOU RATHER TITLE
                if (!skipVote)
                {
                    ChangeCurrentState(eState.AWAITING_WOULD_YOU_RATHER_VOTE);
                }
                else if (skipVote)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_WOULD_YOU_RATHER_VOTE);
                }

                const string WOULD_YOU_RATHER_THIS_DEBUG_PROMPT = DisplayTextConstants.DEBUG_PREFIX + "This?";
                const string WOULD_YOU_RATHER_THAT_DEBUG_PROMPT = DisplayTextConstants.DEBUG_PREFIX + "That?";
                serverHelper.SendWouldYouRatherEvent(WOULD_YOU_RATHER_THIS_DEBUG_PROMPT, WOULD_YOU_RATHER_THAT_DEBUG_PROMPT, jokersEnabled);

                SetTimer(skipVote);
                break;

            case RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING:
                // A photo is needed first unless SkipPhotoForDrawing is set; with the skip the
                // canvas is used as it stands.
                if (!skipCamera)
                {
                    // Either the local player or remote player takes the photo
                    if (UnityEngine.Random.value < 1.1f)
                    {
                        ChangeCurrentState(eState.AWAITING_PLAYER_DRAWING_PHOTO);

                        // ## TAKE A PHOTO FOR DRAWING
                        // ## TAKE A PHOTO FOR DRAWING PHRASE!
                        const string DEBUG_PROMPT = DisplayTextConstants.DEBUG_PREFIX + "Take a pic!";
                        serverHelper.SendTakePhotoForDrawingEvent(DEBUG_PROMPT);
                    }
                    else
                    {
                        ChangeCurrentState(eState.PRETENDING_OTHER_PLAYER_TAKING_DRAWING_PHOTO);

                        // ## OTHER PLAYER TAKING DRAWING PHOTO
                        const string DEBUG_OTHER_PLAYER_NAME = "DebugMan69";
                        serverHelper.SendOtherPhotoHoldingEvent(DEBUG_OTHER_PLAYER_NAME);
                    }
                }
                else if (skipCamera)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_PHOTO);
                }
                
                SetTimer(skipCamera);
                break;
            case RoundTypeEnumUtil.eRoundType.TEXT_ENTRY:
                // TEXT_ENTRY uses the question's SkipActivity flag, and the title is sent when
                // text entry starts and again when it stops.
                if (!skipDrawing)
                {
                    ChangeCurrentState(eState.WAITING_FOR_TEXT_ENTRY_TIMER);
                    serverHelper.SendStartTextEntryEvent(questions[nextQuestionIndex].QuestionTitle);
                }
                else if (skipDrawing)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_TEXT_ENTRY_ENTRY);
                }
                
                SetTimer(skipDrawing);
                break;
            case RoundTypeEnumUtil.eRoundType.CANVAS_OPINION:

                // Create a background image
                if (!skipDrawing)
                {
                    ChangeCurrentState(eState.WAITING_FOR_CANVAS_OPINION_TIMER);
                    
                    Texture2D imageTexture = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);
                    imageTexture.FillWithColor(ColorUtil.RandomColor());

                    string newGUID = System.Guid.NewGuid().ToString();
                    SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(imageTexture, newGUID, false);

                    SetPictureToDrawOn(imageTexture.GetPixels(), imageTexture.width, imageTexture.height);
                    pictureToDrawOnGUID = newGUID;

                    // force all player vue pics to update
                    foreach (DebugPartyGamePlayer player in allPlayers)
                    {
                        if (player.ID != localPlayer.ID)
                        {
                            string playerNewGuid = System.Guid.NewGuid().ToString();
                            player.SetDrawingPicture(pictureToDrawOn.GetPixels(), pictureToDrawOn.width, pictureToDrawOn.height, playerNewGuid);
                        }
                    }

                    serverHelper.StartDrawingDirectCommandEvent(pictureToDrawOnGUID);
                    serverHelper.SendUseAnswerImageAsBackgroundEvent(pictureToDrawOnGUID);
                }
                else if (skipDrawing)
                {
                    ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_CANVAS_OPINION_ENTRY);
                }
                
                SetTimer(skipDrawing);
                break;

            // Mimic rounds always start their timer here, with no skip flag and no SetTimer call,
            // using a random circle image whose GUID is returned by the texture provider.
            case RoundTypeEnumUtil.eRoundType.MIMIC_THIS:
                // ## MIMIC THIS QUESTION TEXT
                ChangeCurrentState(eState.WAITING_FOR_MIMIC_THIS_TIMER);

                Texture2D imageTexture2 = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, TextureFormat.ARGB32, true);
                imageTexture2.FillWithCircle(ColorUtil.RandomColor(), ColorUtil.RandomColor());
                string newGUID2 = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(imageTexture2, false);

                serverHelper.StartMimicPhotoDirectCommandEvent(newGUID2);

                break;

            // Quick draw waits, untimed, for the local player's photo to arrive through
            // ReceiveImage.
            case RoundTypeEnumUtil.eRoundType.QUICK_DRAW:
                // ## QUICK DRAW QUESTION TEXT
                ChangeCurrentState(eState.AWAITING_PLAYER_QUICK_DRAW_ENTRY);
                
                const string DEBUG_USERNAME = "DEBUG";
                serverHelper.StartQuickDrawPhotoDirectCommandEvent(DEBUG_USERNAME);
                break;

            default:
                UnityEngine.Debug.LogError("The round does not have any functionality, " + roundType);
                break;
        }
    }

    /// <summary>
    /// All players have finished with their activity, now we send everyone out to vote
    /// </summary>
    private void ActivityProcessed()
    {
        // Both branches send the same question event; only the state differs. SetTimer runs first,
        // so with SkipVoting the vote processing lasts 0.1 seconds, and otherwise the vote wait
        // lasts the question's QuestionTime.
        const string DEBUG_MODE_TEXT = DisplayTextConstants.DEBUG_PREFIX + "Choose!";
        SetTimer(questions[nextQuestionIndex].SkipVoting);
        if (!questions[nextQuestionIndex].SkipVoting)
        {
            ChangeCurrentState(eState.AWAITING_PLAYER_ACTIVITY_VOTE);
            serverHelper.SendQuestionEvent(roundType, DEBUG_MODE_TEXT, jokersEnabled, allAnswerGUIDs, DEBUG_MODE_TEXT, allPlayers);
        }
        else if (questions[nextQuestionIndex].SkipVoting)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_ACTIVITY_VOTE);
            serverHelper.SendQuestionEvent(roundType, DEBUG_MODE_TEXT, jokersEnabled, allAnswerGUIDs, DEBUG_MODE_TEXT, allPlayers);
        }
    }

    #endregion

    #region sends

    /// <summary>
    /// Clears the last question and answers then sends data to display the new ones
    /// </summary>
    private void SendQuestionAndAnswers()
    {
        // The clear is sent first so the client drops the previous question before the new
        // resources and answers arrive; the last event needs localPlayer to be set.
        serverHelper.SendClearEvent();

        serverHelper.SendResourceRequirements(roundType, allAnswerGUIDs, allPlayers);

        serverHelper.SendQuestionAndAnswers(roundType, allAnswers, allAnswerGUIDs, allPlayers, localPlayer.ID);
    }
    #endregion

    #region receives

    /// <summary>
    /// Replaces the local portrait and sends its thumbnail, read back from the texture provider by
    /// the new portrait GUID.
    /// </summary>
    private void ReceiveLocalPlayerPhoto(Texture2D imageTexture, string zGUID)
    {
        localPlayer.SetPicture(imageTexture, zGUID);
        serverHelper.SendPlayerPortraitThumbnailReceivedEvent(localPlayer.ID, SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(localPlayer.PortraitGUID));
    }

    /// <summary>
    /// Only replaces the canvas and its GUID; the flow moves on through ReceiveUsePic, not here.
    /// </summary>
    private void ReceiveLocalPlayerBackImage(Texture2D imageTexture, string zGUID)
    {
        SetPictureToDrawOn(imageTexture.GetPixels(), imageTexture.width, imageTexture.height);
        
        pictureToDrawOnGUID = zGUID;
    }

    /// <summary>
    /// The drawing is always stored on the local player; what happens next depends on the state.
    /// When it arrives while a timer is still running, the stop-drawing and image-request events
    /// that the timer would have sent are sent here instead.
    /// </summary>
    private void ReceiveLocalPlayerDrawing(Texture2D imageTexture, string zGUID)
    {
        localPlayer.SetDrawingPicture(imageTexture.GetPixels(), imageTexture.width, imageTexture.height, zGUID);

        // In quick draw each drawing is collected with its GUID, then the holding screen for the
        // next photo follows.
        if(currentState == eState.AWAITING_PLAYER_QUICK_DRAW_DRAWING_ENTRY)
        {
            quickDrawDrawingGuids.Add(zGUID);
            quickDrawDrawingTextures.Add(imageTexture);
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES_HOLDING_SCREEN);
        }
        else if (currentState == eState.AWAITING_PLAYER_CANVAS_OPINION_ENTRY)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_CANVAS_OPINION_ENTRY);
        }
        else if (currentState == eState.AWAITING_PLAYER_DRAWING_ENTRY)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_ENTRY);
        }
        else if (currentState == eState.WAITING_FOR_CANVAS_OPINION_TIMER)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_CANVAS_OPINION_ENTRY);

            // ## Drawing stop event
            serverHelper.SendStopDrawingEvent();
            
            // ## REQUEST IMAGES
            serverHelper.SendResourceRequirements(roundType, allAnswerGUIDs, allPlayers);
        }
        else if (currentState == eState.WAITING_FOR_DRAWING_TIMER)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_PLAYER_DRAWING_ENTRY);
            
            // ## Drawing stop event
            serverHelper.SendStopDrawingEvent();
            
            // ## REQUEST IMAGES
            serverHelper.SendResourceRequirements(roundType, allAnswerGUIDs, allPlayers);
        }
        else if (currentState == eState.WAITING_FOR_QUICK_DRAW_DRAWING_TIMER)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUICK_DRAW_DRAWING_ENTRIES_HOLDING_SCREEN);

            quickDrawDrawingGuids.Add(zGUID);
            quickDrawDrawingTextures.Add(imageTexture);
        }
        
    }

    /// <summary>
    /// Accepted both while the mimic timer is running and after it has expired; in any other state
    /// the photo is kept but the flow does not move.
    /// </summary>
    private void ReceiveMimicPhoto(Texture2D imageTexture, string zGUID)
    {
        localPlayer.SetMimicPhoto(imageTexture.GetPixels(), imageTexture.width, imageTexture.height, zGUID);

        if(currentState == eState.AWAITING_PLAYER_MIMIC_THIS_ENTRY || currentState == eState.WAITING_FOR_MIMIC_THIS_TIMER)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_MIMIC_THIS_ENTRIES);
        }
    }

    /// <summary>
    /// The photo is always stored on the local player, where the end of a quick-draw round picks it
    /// up as the last answer.
    /// </summary>
    private void ReceiveQuickDrawPhoto(Texture2D zImageTexture, string zGUID)
    {
        localPlayer.SetQuickDrawPhoto(zImageTexture.GetPixels(), zImageTexture.width, zImageTexture.height, zGUID);

        // Shouldn't happen, but hey
        if (currentState == eState.AWAITING_PLAYER_QUICK_DRAW_ENTRY)
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_QUICK_DRAW_ENTRIES);
        }
    }
    #endregion

    #region utilities

    /// <summary>
    /// Creates a blank 10x10 texture; its pixels are never filled.
    /// </summary>
    private Texture2D GetFakeTexture()
    {
        return TextureHelper.CreateTexture2DWithDefaultSettings(10, 10, TextureFormat.ARGB32, true);
    }

    #endregion

    #region new methods

    /// <summary>
    /// Releases the remote players' portraits from the texture provider, keeping the local
    /// player's, then empties the players, answers and quick-draw collections and rewinds to the
    /// first question. The state is set directly, so nothing further happens until
    /// ReceiveConnection.
    /// </summary>
    private void StopCurrentGame()
    {
        foreach(DebugPartyGamePlayer player in allPlayers)
        {
            if (player != localPlayer)
            {
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(player.PortraitGUID, true);
            }
        }

        allPlayers.Clear();
        allAnswers.Clear();
        allAnswerGUIDs.Clear();
        quickDrawDrawingTextures.Clear();
        quickDrawDrawingGuids.Clear();

        nextQuestionIndex = 0;
        // The first question is read again, so the list must still hold at least one entry.
        CurrentScenario = questions[nextQuestionIndex].Scenario;
        roundType = questions[nextQuestionIndex].RoundType;

        currentState = eState.AWAITING_PLAYER_CONNECTION;
    }

    /// <summary>
    /// Either shows the start button and waits for ReceiveStartGame, or goes straight to starting
    /// the first question. SetTimer(false) comes after the state change, so the start-question wait
    /// keeps the earlier pretend duration.
    /// </summary>
    private void ConfirmPlayerProfilesShowStartButton()
    {
        if(!skipStartGameButton)
        {
            ChangeCurrentState(eState.AWAITING_START_GAME);
            serverHelper.SendShowStartGameButton();
        }
        else
        {
            ChangeCurrentState(eState.PRETENDING_TO_PROCESS_START_QUESTION);
        }

        SetTimer(false);
    }

    #endregion

    #region debugging

    /// <summary>
    /// Raises an image-received event directly on consoleConnectivityEvent, not through the helper,
    /// using a random 20x20 texture under the texture id of the local player's portrait in the app
    /// state.
    /// </summary>
    public void PretendToHaveDownloadedPlayerPortrait()
    {
        Texture2D imageTexture = TextureHelper.CreateTexture2DWithDefaultSettings(20, 20, TextureFormat.ARGB32, true);
        imageTexture.FillWithColors(ColorUtil.RandomColor(), ColorUtil.RandomColor());

        string textureId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().PlayerPortrait.TextureId;

        TextureHolder holder = new JPEGTextureHolder(imageTexture, textureId);

        consoleConnectivityEvent.Trigger(new ImageResourceReceivedEventArgs(holder, textureId));
    }

    /// <summary>
    /// Always sends DISABLED_FIRST_RUN, whatever the configured ugcEnabledState.
    /// </summary>
    public void SendUgcEnabledMessage()
    {
        serverHelper.SendUgcEnabledMessage(eUgcEnabledState.DISABLED_FIRST_RUN);
    }
    #endregion
}
