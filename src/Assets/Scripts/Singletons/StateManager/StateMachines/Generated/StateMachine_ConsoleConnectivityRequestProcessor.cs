/// <summary>
/// Turns console-connectivity requests into calls on the connectivity worker, the party game
/// controller, GUI screens and telemetry. Each ProcessRequest overload handles one request type,
/// and requests that carry a type enum fan out through a switch in which unmatched types do
/// nothing. Several handlers read the StateManager singleton (party game flags, the current screen,
/// the active server and its id) before acting. Some write flags back through the party game
/// controller, so later requests see them. Disconnecting ends with one shared teardown of the game,
/// camera, answer resources, sound and debug textures.
/// </summary>
public class ConsoleConnectivityRequestProcessor : RequestProcessor
{
    
    public ConsoleConnectivityRequestProcessor()
    {
    }
    public void ProcessRequest(ConsoleConnectivityDebugConfigRequest zR)
    {
        SystemInterface.ConsoleConnectivityWorker.ChangeDebugConfiguration(zR.DebugConfig);
    }
    
    public void ProcessRequest(ConsoleConnectivityActionRequest zR)
    {
        
        // Each type maps to exactly one worker call; CONNECT also sends a telemetry event.
        switch ( zR.Type ) {
            
            case ConsoleConnectivityActionRequest.eType.CONNECT:
            {
                SystemInterface.ConsoleConnectivityWorker.Connect(zR.StartedConnectFrom);
            
                // The event goes out right after Connect returns and always carries a success flag
                // of true; failures are reported separately through the CONNECTION_FAILED
                // information request.
                TelemetryConnectToPs4Event();
                break;
            }
            case ConsoleConnectivityActionRequest.eType.CONTINUE:
            {
                SystemInterface.ConsoleConnectivityWorker.Continue();
                break;
            }
            case ConsoleConnectivityActionRequest.eType.START_GAME:
            {
                SystemInterface.ConsoleConnectivityWorker.StartGame();
                break;
            }
            case ConsoleConnectivityActionRequest.eType.START_CONNECTION:
            {
                SystemInterface.ConsoleConnectivityWorker.StartSearchingForConnections();
                break;
            }
            case ConsoleConnectivityActionRequest.eType.CANCEL_CONNECTION:
            {
                SystemInterface.ConsoleConnectivityWorker.CancelConnection();
                break;
            }
            // Any other type falls through here and the request has no effect.
            default:
            break;
            
        }
        
    }
    
    public void ProcessRequest(ConsoleConnectivitySendInformationStringRequest zR)
    {
        
        switch ( zR.Type ) {
            
            case ConsoleConnectivitySendInformationStringRequest.eType.ANSWER:
            {
                // The flag is read from the app state singleton at the moment the request is
                // processed.
                AppState.PartyGameStateClass aPartyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
                
                // A repeated ANSWER request finds AnswerSent already true and sends nothing;
                // SetAnswerSent(true) is called only after a send.
                if ( !aPartyGameState.AnswerSent ) {
                    SystemInterface.ConsoleConnectivityWorker.SendAnswer( zR.Information );
                    SystemInterface.PartyGameController.SetAnswerSent(true);
                }
                
                break;
            
            }
            
            case ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS:
            {
                // The address is stored even when it fails validation, and its validity is stored
                // next to it, so later code can store a typed-in value and check it separately.
                bool aIpIsValid = IPUtil.IsIPAddressValid( zR.Information );
                SystemInterface.ConsoleConnectivityWorker.SetConsoleIPAddress( zR.Information );
                SystemInterface.ConsoleConnectivityWorker.SetValidConsoleIPAddress( aIpIsValid );
                break;
            }
            
            case ConsoleConnectivitySendInformationStringRequest.eType.SERVER_NAME:
            {
                SystemInterface.ConsoleConnectivityWorker.SetConsoleName( zR.Information );
                break;
            }
            
            case ConsoleConnectivitySendInformationStringRequest.eType.SEND_PLAYER_NAME:
            {
                SystemInterface.PartyGameController.SetLocalPlayerName( zR.Information );
                break;
            }
            
            case ConsoleConnectivitySendInformationStringRequest.eType.CONNECTION_FAILED:
            {
                // Information holds the failure text, which becomes the info string of the failed
                // connectivity event.
                TelemetryFailedToConnectToPs4Event( zR.Information );
                break;
            }
            
            default:
            break;
        }
        
    }
    
    public void ProcessRequest(ConsoleConnectivitySendJokerRequest zR)
    {    
        // Spending a joker and counting it need jokers enabled, one marked used, and none sent
        // yet.
        AppState.PartyGameStateClass aPartyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
        // Once JokerSent is true, a repeated request skips the spend and the count, so one joker
        // is not counted twice.
        if( aPartyGameState.JokersEnabled && !aPartyGameState.JokerSent && aPartyGameState.JokerUsed )
        {
            SystemInterface.PartyGameController.JokerSpent();
            SystemInterface.PartyGameController.IncreaseNumJokersUsedInPartyGame();
        }
        
        // These two calls run whatever the flags are, so the joker is sent and JokerSent is set on
        // every request.
        SystemInterface.ConsoleConnectivityWorker.SendJoker();
        SystemInterface.PartyGameController.SetJokerSent(true);
    }
    
    public void ProcessRequest(ConsoleConnectivityChooseAnswerFinishedDirectCommandRequest zR)
    {
        // The "as" cast gives null when the current screen is any other screen state, and then the
        // request is ignored.
        ChoosePlayerAnswerScreenState aScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as ChoosePlayerAnswerScreenState;
    
        if( aScreenState == null )
        {
            return;
        }
        
        // While the screen is waiting for answers, the answers animate out with a swoosh. The
        // leave flag is set at once only when ChosenAnswerId is -1, the value the continue handler
        // resets it to.
        if ( aScreenState.State == ChoosePlayerAnswerScreenState.eScreenFlowState.WAITING_FOR_ANSWERS )
        {
            SystemInterface.GuiController.Screens.ChoosePlayerAnswerScreenController.ChangeAnswerScreenState(ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING);
            SystemInterface.SoundWorker.PlaySound(SoundEvent.eSoundEvent.CARDS_SWOOSH_DOWN,0.0f,0.0f);
            if ( SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId == -1 )
            {
                SystemInterface.GuiController.Screens.ChoosePlayerAnswerScreenController.SetLeaveScreenState(true);
            }
        }
        else
        {
            // In any other flow state the screen is told to leave straight away.
            SystemInterface.GuiController.Screens.ChoosePlayerAnswerScreenController.SetLeaveScreenState(true);
        }
    }
    
    
    public void ProcessRequest(ConsoleConnectivitySendUgcCreationDataDirectCommandRequest zR)
        {
            // Forwards the creation id to the worker.
            SystemInterface.ConsoleConnectivityWorker.SendUGC(zR.UgcCreationId);
        }
    
        public void ProcessRequest(ConsoleConnectivityAnswerQuestionDirectCommandRequest zR)
        {
            // Loads the answer images and the answer text entry; the continue and text-entry
            // handlers clear both again.
            SystemInterface.QuestionResourcesController.SetAnswerImages();
            
            SystemInterface.QuestionResourcesController.SetAnswerTextEntry();
        }
        
        public void ProcessRequest(ConsoleConnectivityContinueButtonDirectCommandRequest zR)
                {

                    // Clears the answer resources and resets the chosen answer to -1, which the
                    // finish handler checks to decide when the screen may leave.
                    SystemInterface.QuestionResourcesController.ClearAnswerImages();
                    SystemInterface.QuestionResourcesController.ClearAnswerTextEntry();
                    SystemInterface.PartyGameController.SetChosenAnswer( -1 );
                }
                
                
                public void ProcessRequest(ConsoleConnectivityTextEntryDirectCommandRequest zR)
                        {
                            // Clears the same resources as continue but leaves the chosen answer
                            // id unchanged.
                            SystemInterface.QuestionResourcesController.ClearAnswerImages();
                            SystemInterface.QuestionResourcesController.ClearAnswerTextEntry();
                        }
                 
    public void ProcessRequest(ConsoleConnectivitySendDeviceInfoDirectCommandRequest zR)
    {
        SystemInterface.ConsoleConnectivityWorker.SendDeviceInfo();
    }
    
    public void ProcessRequest(ConsoleConnectivityDisconnectRequest zR)
    {
        // DisconnectSelf picks between ending the link from this side and only recording that it
        // has ended.
        if ( zR.DisconnectSelf )
        {
            // Only DEBUG_SERVER disconnects directly. Any other server, including the PS4_SERVER
            // value set by the find-game request, is sent a client-disconnect message instead.
            if ( SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer == DebugConsoleConnectivityState.GameServer.DEBUG_SERVER)
            {
                SystemInterface.ConsoleConnectivityWorker.Disconnect();
            }
            else
            {
                SystemInterface.ConsoleConnectivityWorker.SendClientDisconnectFromServerMessage();
            }
        }
        else
        {
            // Nothing is sent here; the worker is only marked as disconnected.
            SystemInterface.ConsoleConnectivityWorker.SetDisconnected();
        }
        
        // Teardown runs on both branches: the game ends, camera effect and intent go to NONE,
        // answer resources are cleared, the chat-return sound stops, and debug textures are
        // cleared.
        SystemInterface.PartyGameController.EndGame();
        SystemInterface.CameraController.ChooseCameraEffect( eCameraEffect.NONE );
        SystemInterface.CameraController.SetCameraIntent( eCameraIntent.NONE );

        SystemInterface.QuestionResourcesController.ClearAnswerImages();
        SystemInterface.QuestionResourcesController.ClearAnswerTextEntry();

        SystemInterface.SoundWorker.StopSound(SoundEvent.eSoundEvent.CHAT_RETURN_TO_GAME,0.0f);

        SingletonMonoBehaviour<DebugTextureProvider>.Instance.Clear( null );
    }
    
    
    public void ProcessRequest(ConsolesDiscoveredUpdateRequest zR)
    {
        SystemInterface.ConsoleConnectivityWorker.SetAvailableConsoles(zR.AvailableConsoles);
    }
    
    /// <summary>
    /// Reads ServerId when the event is sent and reports success with an empty info string.
    /// </summary>
    private void TelemetryConnectToPs4Event()
    {
        DebugConsoleConnectivityState aConsoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
        string aConnectedToServer = aConsoleConnectivityState.ServerId;

        SystemInterface.TelemetryWorker.SendClientPs4ConnectivityEvent(aConnectedToServer, true, string.Empty);
    }

    /// <summary>
    /// Same server lookup as the success event, but reports failure with the given info text.
    /// </summary>
    private void TelemetryFailedToConnectToPs4Event(string zInfo)
    {
        DebugConsoleConnectivityState aConsoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
        string aConnectedToServer = aConsoleConnectivityState.ServerId;
        
        SystemInterface.TelemetryWorker.SendClientPs4ConnectivityEvent(aConnectedToServer, false, zInfo);
    }
}
