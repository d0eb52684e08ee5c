/*
 * Stands in for a console connection while debugging. Outgoing client actions go to an in-process
 * DebugPartyGameServer, and the events that server raises are relayed through
 * consoleConnectivityEvent. The server exists only after ChangeDebugConfiguration has run. After
 * that, Update advances its clock every frame, and most outgoing calls assume it is already set.
 * Cheats registered in Awake let a developer move the server's internal timer, fake a portrait
 * download, and inject connection-quality events.
 */
using NetworkLibrary;
using UnityEngine;

public class DebugConsoleConnectivityWorker : ConsoleConnectivityWorker
{
    /// <summary>
    /// When true, ChangeDebugConfiguration ignores the config it is given and builds the server
    /// from the inspector-assigned configuration below.
    /// </summary>
    [SerializeField] private bool useEditorConfig;
    /// <summary>
    /// The value handed to the server's ChangeInternalTimer by the Next cheat.
    /// </summary>
    [SerializeField] private float internalTimerSkipTo;
    [SerializeField] private DebugConsoleConnectivityConfig configuration;

    /// <summary>
    /// Null until ChangeDebugConfiguration runs; each later call replaces it with a new instance.
    /// </summary>
    private DebugPartyGameServer fakeServer;

    #region MonoBehaviour

    protected virtual void Awake()
    {
        // Next and Pause get keypad shortcuts, so they can fire before any server exists; that is
        // why the cheat methods check for null.
        StaticCheatObject.RegisterForCheat("DebugServer/NextStep", Next, KeyCode.Keypad2);
        StaticCheatObject.RegisterForCheat("DebugServer/PauseServer", Pause, KeyCode.Keypad3);
        StaticCheatObject.RegisterForCheat("DebugServer/DownloadImage", PretendToHaveDownloadedPlayerPortrait);
        StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/Debug_BadConnection", SendBadConnection);
        StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/Debug_GoodConnection", SendGoodConnection);
    }

    protected virtual void Update()
    {
        // Nothing to advance until a server has been configured.
        if (fakeServer == null)
        {
            return;
        }

        // Time.deltaTime follows Unity's time scale, so the fake server's clock slows or stops
        // along with the game.
        fakeServer.UpdateTime(Time.deltaTime);
    }

    #endregion

    #region PartyGameConnectivity

    public override void ChangeDebugConfiguration(DebugConsoleConnectivityConfig zConfig)
    {
        if (useEditorConfig) 
        {
            fakeServer = new DebugPartyGameServer(configuration);
        }
        else
        {
            fakeServer = new DebugPartyGameServer(zConfig);
        }
        
        // Every event the new server raises is relayed to listeners of this worker's
        // consoleConnectivityEvent.
        fakeServer.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
    }

    public override void SendAnswer(string zAnswer)
    {
        // Like most overrides here, this uses fakeServer without a null check, so
        // ChangeDebugConfiguration must have run first.
        fakeServer.ReceiveAnswer(zAnswer);
    }

    public override void SendJoker()
    {
        // The call is forwarded only when jokers are enabled in shared app state, and the server
        // gets the current JokerUsed flag from that state.
        if (StateManager.Instance.AppState.PartyGameState.JokersEnabled)
        {
            fakeServer.ReceiveJoker(StateManager.Instance.AppState.PartyGameState.JokerUsed);
        }
    }

    public override void Connect(DebugConsoleConnectionState.eStartedConnection zConnectFrom)
    {
        // zConnectFrom is not used; the server is told a connection arrived whatever the source.
        fakeServer.ReceiveConnection();
    }

    public override void SendDeviceInfo()
    {
        
    }

    public override void Disconnect()
    {
        fakeServer.Disconnect();
    }

    public override void SetDisconnected()
    {
    }

    public override void StartSearchingForConnections()
    {
    }

    public override void CancelConnection()
    {
    }

    public override void SendClientDisconnectFromServerMessage()
    {
    }

    public override void Continue()
    {
        fakeServer.ReceiveContinue();
    }

    public override void StartGame()
    {
        fakeServer.ReceiveStartGame();
    }

    public override void SendTextEntryAnswer(string zTextEntry)
    {
        fakeServer.GrabLocalPlayerTextEntry(zTextEntry);
    }

    public override void SendBackImageUsePic()
    {
        fakeServer.ReceiveUsePic();
    }

    public override void SendPlayerSetupInfo()
    {
        // Sends the UGC id currently selected in app state as the profile setup.
        fakeServer.ReceivePlayerProfileSetup(StateManager.Instance.AppState.PartyGameState.SelectedUGCId);
    }

    public override void SendUGC(string zUGCId)
    {
    }

    public override void SendImageResource(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
    {
        fakeServer.ReceiveImage(zImgType, zGUID);
    }

    public override void SendTrophyPhotoFXInfoMessage(string zImageGUID, bool zUsesFX)
    {
    }

    public override void SendTrophyDrawingColouringInfoMessage(int zColoursAvail, int zColoursUsed)
    {
    }

    public override void SendChatLogMessage(string zMessage)
    {
    }

    public override void SendChatLogAudioMessage(SoundRecording zRecording)
    {
    }

    #endregion

    #region Cheats
    private void Next()
    {
        if(fakeServer != null)
        {
            fakeServer.ChangeInternalTimer(internalTimerSkipTo);
        }
    }
    
    private void Pause()
    {
        if(fakeServer != null)
        {
            // Passes float.PositiveInfinity instead of the inspector value that Next uses.
            fakeServer.ChangeInternalTimer(float.PositiveInfinity);
        }
    }

    private void PretendToHaveDownloadedPlayerPortrait()
    {
        if(fakeServer != null)
        {
            fakeServer.PretendToHaveDownloadedPlayerPortrait();
        }
    }

    private void SendBadConnection()
    {
        // Goes straight to inputEvent without involving the fake server, so this cheat works even
        // before a server exists.
        inputEvent.Trigger(new PartyGameChangeConnectionStatusEvent(NetworkLibrary.ePartyGameConnectionStatus.BAD));
    }

    private void SendGoodConnection()
    {
        inputEvent.Trigger(new PartyGameChangeConnectionStatusEvent(NetworkLibrary.ePartyGameConnectionStatus.GOOD));
    }
    #endregion
}
