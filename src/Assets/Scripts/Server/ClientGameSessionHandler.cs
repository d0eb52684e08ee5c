/*
 * Turns JSON messages from the game server into typed events for the client. HandleJSON tries each
 * known message type in a fixed order and passes the first match to a private Receive method. Most
 * Receive methods wrap the payload in event args and trigger one of four events:
 * prototypeConnectivityEvent for player join and leave, connectivityEvent for session, version,
 * pause, disconnect and game state, inputEvent for chat log lines, and assignPlayerIDEvent for the
 * local player's ID. Some of them also read StateManager for the local player ID or the connection
 * status. The constructor registers debug cheats that build messages in code and call the same
 * Receive methods, so listeners get the same events as from the network.
 */
using System;
using System.Collections.Generic;
using NetworkLibrary;
using UnityEngine;

public class ClientGameSessionHandler : IJSONHandler
{

    /// <summary>
    /// Shared by all instances and counts how many handlers have been constructed. It is appended
    /// to every cheat name, so each instance registers distinct names, and it also picks hotkeys.
    /// </summary>
    static int cheatint = 0;

    public ClientGameSessionHandler()
    {
        // The first instance (cheatint 0) binds the fake chat message to F3, and every later
        // instance binds it to F4.
        StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/FakeLogMessage " + cheatint, CreateFakeChatLogMessage, cheatint == 0 ? KeyCode.F3 : KeyCode.F4);
        StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/FakeDCMessage " + cheatint, CreateFakeDisconnectMessage);
        // The pause, join/leave, online-state and UGC cheats are registered only by the first
        // instance, so F8, F7 and F5 are bound once.
        if (cheatint == 0)
        {
            StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/Pause " + cheatint, CreateFakePauseMessage, KeyCode.F8);
            StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/UnPause " + cheatint, CreateFakeUnPauseMessage, KeyCode.F7);
            StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/JoinLeave" + cheatint, CreateFakeJoinLeaveMessage);
            StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/CreateFakeGameOnlineMessage" + cheatint, CreateFakeGameOnlineMessage, KeyCode.F5);
            StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/CreateFakeGameOfflineMessage" + cheatint, CreateFakeGameOfflineMessage);

            // Registers one handler twice with fixed int arguments, which
            // CreateFakeUgcStateMessage casts directly to eEnabledUgcState.
            StaticCheatObject.RegisterForCheat<int>("Debug/NetworkMessages/FakeUGC5" + cheatint, CreateFakeUgcStateMessage, 5);
            StaticCheatObject.RegisterForCheat<int>("Debug/NetworkMessages/FakeUGC2" + cheatint, CreateFakeUgcStateMessage, 2);
        }

        // Incremented only after registration, so the first instance's names end in 0, for example
        // "Debug/NetworkMessages/FakeLogMessage 0".
        cheatint++;
    }

    /// <summary>
    /// Carries player join and leave args from ReceivePlayerJoined, ReceivePlayerLeft and
    /// ReceivePlayerIDAndSlot.
    /// </summary>
    protected WrappedEvent<PrototypeConnectivityEventArgs> prototypeConnectivityEvent = new WrappedEvent<PrototypeConnectivityEventArgs>();
    public IListenableEvent<PrototypeConnectivityEventArgs> PrototypeConnectivityEvent { get { return prototypeConnectivityEvent; } }

    /// <summary>
    /// Carries session, version, name, joker, answer, disconnect, pause, profile, online, game ID
    /// and UGC args.
    /// </summary>
    protected WrappedEvent<ConsoleConnectivityEventArgs> connectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
    public IListenableEvent<ConsoleConnectivityEventArgs> ConnectivityEvent { get { return connectivityEvent; } }

    /// <summary>
    /// Carries only chat log args from ReceiveChatLogMessage.
    /// </summary>
    protected WrappedEvent<InputEventArgs> inputEvent = new WrappedEvent<InputEventArgs>();
    public IListenableEvent<InputEventArgs> InputEvent { get { return inputEvent; } }

    /// <summary>
    /// Triggered with the server-assigned ID before the local player's join args are sent.
    /// </summary>
    protected WrappedEvent<int> assignPlayerIDEvent = new WrappedEvent<int>();
    public IListenableEvent<int> AssignPlayerIDEvent { get { return assignPlayerIDEvent; } }

    private void CreateFakeChatLogMessage()
    {
        // Random.Range with int arguments excludes its maximum, so adding 1 gives IDs from 1 to N.
        // With 3 players the result is 1, 2 or 3.
        int playerId = UnityEngine.Random.Range(1, StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetNumPlayers() + 1);
        PlayerDetailState state = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(playerId);
        // No message is faked when no player has the chosen ID.
        if (state == null)
        {
            return;
        }

        string message = DisplayTextConstants.DEBUG_PREFIX + "something long, over 40 characters and therefore hopefully will show the chatlog message problem";
        string psnId = state.PsnName;
        string uuid = state.PlayerUUID;
        // Uses the current local time in ticks, minus one tick.
        long tickTimestamp = System.DateTime.Now.Ticks - 1;
        // SlotID is not set, so the receiver gets the default value.
        ClientReceiveChatLogMessage msg = new ClientReceiveChatLogMessage() { PlayerId = playerId, Message = message, PSNID = psnId, TickTimestamp = tickTimestamp, ClientUID = uuid, DisplayName = state.Name };
        // Calls the receive method directly, without JSON, so inputEvent listeners get the same
        // args a server message would give.
        this.ReceiveChatLogMessage(msg); 
    }

    private void CreateFakeDisconnectMessage()
    {
        DisconnectCommandMessage msg = new DisconnectCommandMessage();
        this.ReceiveDisconnectMessage(msg);
    }

    private void CreateFakePauseMessage()
    {
        PauseMessage message = new PauseMessage() { type = ePauseMessageType.PAUSE };
        this.ReceivePauseMessage(message);
    }

    private void CreateFakeUnPauseMessage()
    {
        PauseMessage message = new PauseMessage() { type = ePauseMessageType.UNPAUSE };
        this.ReceivePauseMessage(message);
    }

    private void CreateFakeJoinLeaveMessage()
    {
        JoinLeaveMessage msg = new JoinLeaveMessage();
        this.ReceiveJoinLeaveMessage(msg);
    }

    private void CreateFakeGameOnlineMessage()
    {
        ClientOnlineStateMessage message = new ClientOnlineStateMessage() { IsOnline = true };
        this.ReceiveClientOnlineStateMessage(message);
    }

    private void CreateFakeGameOfflineMessage()
    {
        ClientOnlineStateMessage message = new ClientOnlineStateMessage() { IsOnline = false };
        this.ReceiveClientOnlineStateMessage(message);
    }

    public void Update()
    {
    }

    /// <summary>
    /// Each TryHandle runs only while no earlier one has reported the message handled, so the first
    /// matching type wins and later types are not tried. The lambda gives the parsed message to its
    /// Receive method.
    /// </summary>
    public bool HandleJSON(Type messageType, string json, double timestamp)
    {
        bool handled;
        handled = JSONReceive.TryHandle<SessionStateMessage>(messageType, json, (message) => this.ReceiveSessionState(message));
        if (!handled)
        {
            handled = JSONReceive.TryHandle<InterfaceVersionMessage>(messageType, json, (message) => this.ReceiveInterfaceVersion(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<PlayerJoinedMessage>(messageType, json, (message) => this.ReceivePlayerJoined(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<PlayerLeftMessage>(messageType, json, (message) => this.ReceivePlayerLeft(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<AnswerTextQuizStateMessage>(messageType, json, (message) => this.ReceivePlayerTextAnswer(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<SyncJokersQuizStateMessage>(messageType, json, (message) => this.ReceiveSyncJokers(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<PlayerNameQuizStateMessage>(messageType, json, (message) => this.ReceivePlayerName(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<AssignPlayerIDAndSlotMessage>(messageType, json, (message) => this.ReceivePlayerIDAndSlot(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<ClientReceiveChatLogMessage>(messageType, json, (message) => this.ReceiveChatLogMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<DisconnectCommandMessage>(messageType, json, (message) => this.ReceiveDisconnectMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<WouldYouRatherAnswerTextQuizMessage>(messageType, json, (message) => this.ReceiveWouldYouRatherTextAnswer(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<JoinLeaveMessage>(messageType, json, (message) => this.ReceiveJoinLeaveMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<PauseMessage>(messageType, json, (message) => this.ReceivePauseMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<RejoiningClientOwnProfileMessage>(messageType, json, (message) => this.ReceiveRejoiningProfileMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<ClientOnlineStateMessage>(messageType, json, (message) => this.ReceiveClientOnlineStateMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<ClientUGCStateMessage>(messageType, json, (message) => this.ReceiveClientUgcStateMessage(message));
        }
        if (!handled)
        {
            handled = JSONReceive.TryHandle<ClientGameIDMessage>(messageType, json, (message) => this.ReceiveGameIdMessage(message));
        }

        // Returns false when none of the listed types claimed the message.
        return handled;
    }

    private void ReceiveSessionState(SessionStateMessage zMessage)
    {
        // Concatenating with string.Empty turns the session ID into its string form. The session
        // args are triggered before the game-started args, so listeners see the ID first.
        connectivityEvent.Trigger(new GameSessionEventArgs(string.Empty + zMessage.SessionID));
        // Game is now started
        connectivityEvent.Trigger(new GameStartedEventArgs());
    }

    private void ReceivePlayerJoined(PlayerJoinedMessage zMessage)
    {
        PrototypePlayerJoinedEventArgs.ePlayerType playerType = PrototypePlayerJoinedEventArgs.ePlayerType.NETWORK;

        // The local player may be null when no local player has been set, so it is checked before
        // any field is read.
        PlayerDetailState localPlayerState = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();

        if (localPlayerState != null)
        {
            if (localPlayerState.SlotId == zMessage.SlotID && localPlayerState.PlayerId == zMessage.CurrentPlayerID)
            {
            }
        }

        string oldPlayerIDString = "Old Player ID = " + zMessage.OldPlayerID + " New player ID " + zMessage.CurrentPlayerID + " Slot " + zMessage.SlotID + " UUID: ";
        // The UUID and ID strings are built from the player ID. For CurrentPlayerID 3 they are
        // "UUID_3" and "PSN_ID_ 3", with the space kept.
        string playerUUIDString = "UUID_" + zMessage.CurrentPlayerID;
        string playerPSNIDString = "PSN_ID_ " + zMessage.CurrentPlayerID;

        // Joins from this message are always NETWORK players. The third argument is -1 where
        // ReceivePlayerIDAndSlot passes a UDP port offset, and the fourth is the old player ID.
        PrototypePlayerJoinedEventArgs e = new PrototypePlayerJoinedEventArgs(zMessage.CurrentPlayerID, zMessage.SlotID, -1, zMessage.OldPlayerID, playerType, playerUUIDString, playerPSNIDString, string.Empty);

        prototypeConnectivityEvent.Trigger(e);
    }

    private void ReceivePlayerLeft(PlayerLeftMessage zMessage)
    {
        // Only the player ID goes into the args.
        PrototypePlayerLeftEventArgs e = new PrototypePlayerLeftEventArgs(zMessage.PlayerID);
        prototypeConnectivityEvent.Trigger(e);
    }

    private void ReceiveInterfaceVersion(InterfaceVersionMessage zMessage)
    {
        string clientVersion = NetworkLibrary.Version.Interface;
        string serverVersion = zMessage.InterfaceVersion;

        // Uses ordinal string comparison, so any difference, including letter case, triggers a
        // disconnect with VersionDisparity. Matching versions trigger no event.
        if (clientVersion != serverVersion)
        {
            connectivityEvent.Trigger(new DisconnectFromServerEventArgs(true, NetworkLibrary.eDisconnectDisplayMessage.VersionDisparity));
        }
    }

    private void ReceivePlayerName(PlayerNameQuizStateMessage zMessage)
    {
        connectivityEvent.Trigger(new PlayerNameReceivedEventArgs(zMessage.PlayerID, zMessage.PlayerName));
    }

    private void ReceiveSyncJokers(SyncJokersQuizStateMessage zMessage)
    {
        // The joker count is given to the local player's ID from app state, not to an ID from the
        // message.
        int localPlayerID = StateManager.Instance.AppState.PartyGameState.LocalPlayerId;
        connectivityEvent.Trigger(new PlayerJokerSyncReceivedEventArgs(localPlayerID, zMessage.NumJokers));
    }

    private void ReceivePlayerTextAnswer(AnswerTextQuizStateMessage zMessage)
    {
        // Copies the player ID and answer text into the args.
        connectivityEvent.Trigger(new PlayerTextEntryReceivedEventArgs(zMessage.PlayerID, zMessage.AnswerText));
    }

    private void ReceiveWouldYouRatherTextAnswer(WouldYouRatherAnswerTextQuizMessage zMessage)
    {
        // The args carry the answer text and answer ID, but no player ID.
        connectivityEvent.Trigger(new WouldYouRatherTextEntryReceivedEventArgs(zMessage.AnswerText, zMessage.AnswerId));
    }

    private void ReceivePlayerIDAndSlot(AssignPlayerIDAndSlotMessage zMessage)
    {
        // While the console connection exists and is DISCONNECTING, the assignment is ignored and
        // neither event fires.
        if (StateManager.Instance.ConsoleConnectivityState.HasConnection() && StateManager.Instance.ConsoleConnectivityState.ConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.DISCONNECTING)
        {
        }
        else
        {
            assignPlayerIDEvent.Trigger(zMessage.PlayerID);

            // Read only after assignPlayerIDEvent has been triggered, then passed in the slot that
            // the network join path uses for the old player ID.
            int localPlayerId = StateManager.Instance.AppState.PartyGameState.LocalPlayerId;

            PrototypePlayerJoinedEventArgs.ePlayerType playerType = PrototypePlayerJoinedEventArgs.ePlayerType.LOCAL;
            // For the local player the UUID comes from DeviceUIDUtil, not from the message. The
            // PSN ID, display name, slot and UDP port offset come from the message.
            PrototypePlayerJoinedEventArgs e = new PrototypePlayerJoinedEventArgs(zMessage.PlayerID, zMessage.SlotID, zMessage.UDPPortOffset, localPlayerId, playerType, DeviceUIDUtil.DeviceUID, zMessage.PSNID, zMessage.DisplayName);
            prototypeConnectivityEvent.Trigger(e);
        }
    }

    private void ReceiveChatLogMessage(ClientReceiveChatLogMessage zMessage)
    {
        string message = zMessage.Message;
        ChatLogMessageReceivedEventArgs args = new ChatLogMessageReceivedEventArgs(zMessage.PlayerId, message, zMessage.TickTimestamp, zMessage.PSNID, zMessage.ClientUID, zMessage.DisplayName, zMessage.SlotID);
        // Chat lines go to inputEvent, not connectivityEvent, so connectivity listeners never see
        // them.
        inputEvent.Trigger(args);
    }

    private string[] Split(string zString, string zSplit)
    {
        string[] output = new string[2];

        int part1StreamLength = zString.IndexOf(zSplit);
        string part1 = zString.Substring(0, part1StreamLength);
        output[0] = part1;

        int part2Start = part1StreamLength + zSplit.Length;
        int part2 = zString.Length;

        string part2String = zString.Substring(part2Start, part2 - part2Start);
        output[1] = part2String;

        return output;
    }

    private void ReceiveDisconnectMessage(DisconnectCommandMessage zMessage)
    {
        // Passes true and the server's own display message, unlike the version check, which uses
        // VersionDisparity.
        connectivityEvent.Trigger(new DisconnectFromServerEventArgs(true, zMessage.Msg));
    }

    private void ReceiveJoinLeaveMessage(JoinLeaveMessage zMessage)
    {
        // The message carries nothing used here, so the args are created empty.
        connectivityEvent.Trigger(new ServerJoinLeaveEventArgs());
    }

    private void ReceivePauseMessage(PauseMessage zMessage)
    {
        // Passes the PAUSE or UNPAUSE type through unchanged.
        connectivityEvent.Trigger(new PartyGamePauseEventArgs(zMessage.type));
    }

    private void ReceiveRejoiningProfileMessage(RejoiningClientOwnProfileMessage zMessage)
    {
        // Copies the rejoining player's saved name, card and portrait into the args.
        connectivityEvent.Trigger(new PlayerUpdateProfileDataEventArgs(zMessage.Name, zMessage.CardID, zMessage.PortraitGUID));
    }

    private void ReceiveClientOnlineStateMessage(ClientOnlineStateMessage zMessage)
    {
        // Passes the IsOnline flag unchanged. The F5 cheat sends true.
        connectivityEvent.Trigger(new PartyGameOnlineStateEventArgs(zMessage.IsOnline));
    }

    private void ReceiveGameIdMessage(ClientGameIDMessage zMessage)
    {
        // Passes the game ID unchanged.
        connectivityEvent.Trigger(new PartyGameIdMessageEventArgs(zMessage.GameID));
    }

    private void CreateFakeUgcStateMessage(int zValue)
    {
        ClientUGCStateMessage msg = new ClientUGCStateMessage();
        // Casting an int to an enum does not check it, so values that match no member also reach
        // the receive method.
        msg.ugcState = (eEnabledUgcState)zValue;
        this.ReceiveClientUgcStateMessage(msg);
    }

    private void ReceiveClientUgcStateMessage(ClientUGCStateMessage zMessage)
    {
        eEnabledUgcState disabledState = zMessage.ugcState;

        // The value is treated as bit flags. ENABLED maps directly, and any other value is split
        // into the disabled flags it contains.
        if (disabledState != eEnabledUgcState.ENABLED)
        {
            // Enum.GetValues returns members in ascending order of value, so this list is built in
            // that order.
            List<eEnabledUgcState> states = new List<eEnabledUgcState>();
            foreach (eEnabledUgcState state in Enum.GetValues(typeof(eEnabledUgcState)))
            {
                // A member counts when all of its bits are set in the received value. ENABLED is
                // always excluded here.
                bool containsState = state != eEnabledUgcState.ENABLED && ((state & disabledState) == state);
                if (containsState)
                {
                    states.Add(state);
                }
            }

            // there could be multiple states, at the moment i believe we only care about the one, assume theres only 1
            eUgcEnabledState convertState = states.Count > 0 ? ConvertState(states[0]) : eUgcEnabledState.ENABLED;

            // Only the lowest-valued matching flag is converted. A value that contains no member's
            // bits falls back to ENABLED.
            connectivityEvent.Trigger(new PartyGameUgcEnabledEventArgs(convertState));
        }
        else
        {
            connectivityEvent.Trigger(new PartyGameUgcEnabledEventArgs(eUgcEnabledState.ENABLED));
        }
    }

    /// <summary>
    /// Maps each disabled member to the one with the same name in eUgcEnabledState. Any other
    /// value, including ENABLED, gives ENABLED.
    /// </summary>
    private eUgcEnabledState ConvertState(eEnabledUgcState zState)
    {
        switch (zState)
        {
            case eEnabledUgcState.DISABLED_FIRST_RUN: { return eUgcEnabledState.DISABLED_FIRST_RUN; }
            case eEnabledUgcState.DISABLED_INSTALLING: { return eUgcEnabledState.DISABLED_INSTALLING; }
            case eEnabledUgcState.DISABLED_ONLINE: { return eUgcEnabledState.DISABLED_ONLINE; }
            case eEnabledUgcState.DISABLED_UNSPECIFIED_REASON: { return eUgcEnabledState.DISABLED_UNSPECIFIED_REASON; }
        }
        // default return
        return eUgcEnabledState.ENABLED;
    }


}
