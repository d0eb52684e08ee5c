/*
 * A Unity component that drives console discovery and connection each frame and forwards outgoing
 * game messages to a child OneRPCConsoleConnectivityController. In Awake it relays the
 * controller's events: prototype events come back into this worker's HandleEvent overloads, and
 * console-connectivity and input events are re-raised on the worker's own events. Each frame,
 * Update reads the connectivity state from StateManager and advances a timer-driven state machine
 * keyed on the server observance state. It then manages discoverability, empties the console list
 * when there is no wifi, forces stalled disconnects and runs screen-based checks. Most public
 * overrides pass straight to the controller, while Connect, CancelConnection and
 * SendClientDisconnectFromServerMessage also change the observance or connection state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class OneRPCConsoleConnectivityWorker : ConsoleConnectivityWorker
{
	/// <summary>
	/// When set, ManageDiscoverability keeps console discovery enabled on every screen, not only on
	/// the initial one.
	/// </summary>
	[SerializeField]
	private bool keepDiscoverabilityOn;

	/// <summary>
	/// Set in Awake from this object or one of its children; if none is found, Awake throws at the
	/// first RegisterListener call.
	/// </summary>
	private OneRPCConsoleConnectivityController controller;

	/// <summary>
	/// Seconds added by ManageTimer during searching and connecting states. The minimum-wait check,
	/// the no-console timeout and the wifi-direct timeout all share it. It returns to zero only in
	/// the default switch branch, on the no-console timeout and in CancelConnection, never when one
	/// connecting state hands over to another.
	/// </summary>
	private float awaitingConnectionTimer;

	private float awaitingDisconnectTimer;

	/// <summary>
	/// Seconds that SEARCHING with no running-app console, or a stay in CONNECTING, may last on the
	/// shared timer before the NO_PS4 error is raised.
	/// </summary>
	[SerializeField]
	private float awaitingConnectionTimeout = 10f;

	/// <summary>
	/// No auto-connect, many-consoles prompt or wifi-direct connect happens until the shared timer
	/// is strictly greater than this.
	/// </summary>
	[SerializeField]
	private float minimumAwaitingConnectionDuration = 1f;

	/// <summary>
	/// Measured on the same timer, which keeps running after the wifi-direct Connect. With the
	/// defaults, the fall-back to SEARCHING comes about 3 s after the attempt began, about 2 s
	/// after the connect call.
	/// </summary>
	[SerializeField]
	private float wifiDirectConnectionTimeout = 3f;

	/// <summary>
	/// How long a connection may stay in DISCONNECTING or REJECT_CONNECTION before Update calls
	/// Disconnect and clears it.
	/// </summary>
	[SerializeField]
	private float awaitingDisconnectTimeout = 1f;

	public bool KeepDiscoverabilityOn
	{
		get
		{
			return keepDiscoverabilityOn;
		}
		set
		{
			keepDiscoverabilityOn = value;
		}
	}

	/// <summary>
	/// Connects the controller's three event streams to this worker, so listeners can subscribe to
	/// the worker rather than to the controller.
	/// </summary>
	protected virtual void Awake()
	{
		controller = GetComponentInChildren<OneRPCConsoleConnectivityController>();
		controller.PrototypeConnectivityEvent.RegisterListener(HandlePrototypeConnectivityEvent);
		controller.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
		controller.InputEvent.RegisterListener(inputEvent.Trigger);
	}

	/// <summary>
	/// The wifi-direct states need both checks; SEARCHING and CONNECTING need only IsWifiAvailable.
	/// </summary>
	private bool CheckWifiDirectWifiAvailablity()
	{
		return WifiInformation.IsWifiAvailable && WifiInformation.IsWifiDirect;
	}

	/// <summary>
	/// Runs once per frame. The observance state machine runs first, and the later steps read
	/// whatever state it has just set.
	/// </summary>
	private void Update()
	{
		// Called before any WifiInformation query in this frame.
		WifiInformation.CacheWifiState();
		DebugConsoleConnectivityState consoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
		switch (consoleConnectivityState.ServerObservanceState)
		{
		// Each frame waits out the minimum duration, then connects to the wifi-direct console IP
		// and moves to AWAITING_RESULTS_OF_WIFI_DIRECT. Losing wifi or wifi direct drops to
		// NOT_SEARCHING with a WIFI error.
		case DebugConsoleConnectivityState.eServerObservanceState.ATTEMPTING_WIFI_DIRECT_CONNECTION:
			if (!CheckWifiDirectWifiAvailablity())
			{
				consoleConnectivityEvent.Trigger(new ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType.WIFI));
				controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
			}
			else
			{
				ConnectToWifiDirect();
			}
			break;
		// SEARCHING needs only general wifi. Any discovered console hands control to the
		// running-app check, and an empty list counts toward the no-console timeout.
		case DebugConsoleConnectivityState.eServerObservanceState.SEARCHING:
			if (!WifiInformation.IsWifiAvailable)
			{
				consoleConnectivityEvent.Trigger(new ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType.WIFI));
				controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				break;
			}
			{
				int count = consoleConnectivityState.AvailableConsoles.Count;
				if (count > 0)
				{
					ManageConnectionWithAvailablePS4(consoleConnectivityState);
				}
				else if (consoleConnectivityState.AvailableConsoles.Count == 0)
				{
					ManageConnectionWithNoPS4();
				}
				break;
			}
		// Waits for the connect started in ConnectToWifiDirect. If the shared timer passes
		// wifiDirectConnectionTimeout while still in this state, it falls back to an ordinary
		// SEARCHING pass.
		case DebugConsoleConnectivityState.eServerObservanceState.AWAITING_RESULTS_OF_WIFI_DIRECT:
			if (!CheckWifiDirectWifiAvailablity())
			{
				consoleConnectivityEvent.Trigger(new ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType.WIFI));
				controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
			}
			else
			{
				ManageConnectingToWifiDirect();
			}
			break;
		// A connect that stays in CONNECTING uses the no-console timeout, so after
		// awaitingConnectionTimeout seconds it ends with a NO_PS4 error.
		case DebugConsoleConnectivityState.eServerObservanceState.CONNECTING:
			if (!WifiInformation.IsWifiAvailable)
			{
				consoleConnectivityEvent.Trigger(new ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType.WIFI));
				controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
			}
			else
			{
				ManageConnectionWithNoPS4();
			}
			break;
		// NOT_SEARCHING and any other state zero the timer, so the next search, wifi-direct
		// attempt or manual connect counts from zero.
		default:
			awaitingConnectionTimer = 0f;
			break;
		}
		// Runs every frame, whatever the observance state is.
		ManageDiscoverability();
		// Without wifi, the discovered-console list is replaced with an empty one on every frame.
		if (!WifiInformation.IsWifiAvailable)
		{
			List<AvailableConsole> list = new List<AvailableConsole>();
			SetAvailableConsoles(list.AsReadOnly());
		}
		// A connection left in DISCONNECTING or REJECT_CONNECTION gets awaitingDisconnectTimeout
		// seconds (1 s by default). After that the controller is told to disconnect and the
		// connection is cleared. Any other status resets this wait.
		if (consoleConnectivityState.HasConnection() && (consoleConnectivityState.ConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.DISCONNECTING || consoleConnectivityState.ConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION))
		{
			awaitingDisconnectTimer += Time.deltaTime;
			if (awaitingDisconnectTimer > awaitingDisconnectTimeout)
			{
				controller.Disconnect();
				SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
			}
		}
		else
		{
			awaitingDisconnectTimer = 0f;
		}
		// These three checks run every frame, after the connection handling.
		CheckUgcEnabledState();
		CheckActiveServerConfig();
		CheckHeartBeat();
	}

	/// <summary>
	/// While the UGC picker screen is not mid-transition and UGC isn't ENABLED, raises a back input
	/// on every such frame. It expects the current screen state to be a
	/// TransitioningGuiScreenState; otherwise the as-cast gives null and reading IsMidTransition
	/// throws.
	/// </summary>
	private void CheckUgcEnabledState()
	{
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		bool isMidTransition = (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState).IsMidTransition;
		if (!isMidTransition && screenType == eGuiScreenType.PARTY_UGC_PICKER && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.UgcEnabled != eUgcEnabledState.ENABLED)
		{
			inputEvent.Trigger(new GuiBackEventArgs());
		}
	}

	/// <summary>
	/// Each frame the initial screen is settled, the active server is set back to PS4_SERVER. It
	/// has the same TransitioningGuiScreenState requirement as CheckUgcEnabledState.
	/// </summary>
	private void CheckActiveServerConfig()
	{
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		bool isMidTransition = (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState).IsMidTransition;
		if (screenType == eGuiScreenType.INITIAL && !isMidTransition)
		{
			SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer = DebugConsoleConnectivityState.GameServer.PS4_SERVER;
		}
	}

	/// <summary>
	/// Decides from RunningAppConsoles. More than one ends the search and raises the found-many
	/// event, none counts toward the no-console timeout, and exactly one is auto-connected. The
	/// many and one cases wait for the minimum duration, and each path advances the shared timer
	/// exactly once per frame.
	/// </summary>
	private void ManageConnectionWithAvailablePS4(DebugConsoleConnectivityState zState)
	{
		ReadOnlyCollection<AvailableConsole> runningAppConsoles = zState.RunningAppConsoles;
		if (runningAppConsoles.Count > 1)
		{
			if (HasMinimumAwaitingTimePast())
			{
				controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				consoleConnectivityEvent.Trigger(new ConsoleConnectivityFoundManyPS4EventArgs());
			}
		}
		else if (runningAppConsoles.Count <= 0)
		{
			ManageConnectionWithNoPS4();
		}
		else if (runningAppConsoles.Count == 1 && HasMinimumAwaitingTimePast())
		{
			// Connect reads Ip and ServerId from the connectivity state, so the console's address
			// and name are set first.
			AvailableConsole availableConsole = runningAppConsoles[0];
			SetConsoleIPAddress(availableConsole.IPAddress);
			SetConsoleName(availableConsole.ConsoleName);
			Connect(DebugConsoleConnectionState.eStartedConnection.AUTO_CONNECT);
			// Connect has just set CONNECTING; overriding it to NOT_SEARCHING means the CONNECTING
			// timeout doesn't apply to an auto-connect.
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
		}
	}

	/// <summary>
	/// Builds a console entry from the wifi-direct IP with an empty running-app string, and
	/// connects once the minimum wait has passed.
	/// </summary>
	private void ConnectToWifiDirect()
	{
		if (HasMinimumAwaitingTimePast())
		{
			AvailableConsole availableConsole = new AvailableConsole("wifiDirect", WifiInformation.WifiDirectConsoleIP(), string.Empty);
			SetConsoleIPAddress(availableConsole.IPAddress);
			SetConsoleName(availableConsole.ConsoleName);
			Connect(DebugConsoleConnectionState.eStartedConnection.AUTO_CONNECT);
			// Must follow Connect, which sets CONNECTING; without this, Update would treat the
			// attempt as a plain connect and never fall back to SEARCHING.
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.AWAITING_RESULTS_OF_WIFI_DIRECT);
		}
	}

	/// <summary>
	/// Example with the defaults: the timer is just over 1 s at connect, so SEARCHING resumes about
	/// 2 s later with the minimum wait already passed.
	/// </summary>
	private void ManageConnectingToWifiDirect()
	{
		ManageTimer();
		if (awaitingConnectionTimer > wifiDirectConnectionTimeout)
		{
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.SEARCHING);
		}
	}

	/// <summary>
	/// When the shared timer passes awaitingConnectionTimeout, it zeroes the timer, raises NO_PS4
	/// and stops searching. Both the SEARCHING and CONNECTING branches use it.
	/// </summary>
	private void ManageConnectionWithNoPS4()
	{
		ManageTimer();
		if (awaitingConnectionTimer > awaitingConnectionTimeout)
		{
			awaitingConnectionTimer = 0f;
			consoleConnectivityEvent.Trigger(new ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType.NO_PS4));
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
		}
	}

	/// <summary>
	/// Has a side effect: each call adds one frame's deltaTime, so a second call in the same frame
	/// would count that frame twice. The comparison is strict, so exactly 1.0 s returns false.
	/// </summary>
	private bool HasMinimumAwaitingTimePast()
	{
		ManageTimer();
		if (awaitingConnectionTimer > minimumAwaitingConnectionDuration)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The only place the timer grows. It uses Time.deltaTime, so it follows Time.timeScale.
	/// </summary>
	private void ManageTimer()
	{
		awaitingConnectionTimer += Time.deltaTime;
	}

	/// <summary>
	/// Discovery is on when KeepDiscoverabilityOn is set or the current screen is INITIAL, and off
	/// otherwise. The controller is told on every frame either way.
	/// </summary>
	private void ManageDiscoverability()
	{
		if (KeepDiscoverabilityOn)
		{
			controller.SetEnableConsoleDiscovery(true);
			return;
		}
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		if (screenType == eGuiScreenType.INITIAL)
		{
			controller.SetEnableConsoleDiscovery(true);
			return;
		}
		controller.SetEnableConsoleDiscovery(false);
	}

	public override void SetConsoleName(string zNewConsoleName)
	{
		controller.SetConsoleName(zNewConsoleName);
	}

	public override void SetConsoleIPAddress(string zNewConsoleIPAddress)
	{
		controller.SetConsoleIPAddress(zNewConsoleIPAddress);
	}

	public override void SetValidConsoleIPAddress(bool isvalid)
	{
		controller.SetValidConsoleIPAddress(isvalid);
	}

	public override void SendAnswer(string zAnswer)
	{
		controller.SendAnswer(zAnswer);
	}

	public override void SendBackImageUsePic()
	{
		controller.SendBackImageUsePic();
	}

	/// <summary>
	/// Sends only when jokers are enabled and none has been sent yet. The value sent is the current
	/// JokerUsed flag.
	/// </summary>
	public override void SendJoker()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled && !SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerSent)
		{
			bool jokerUsed = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed;
			controller.SendJokerUsed(jokerUsed);
		}
	}

	/// <summary>
	/// Stamps the message with the local player's id and DateTime.Now.Ticks, which is local time in
	/// 100 ns units.
	/// </summary>
	public override void SendChatLogMessage(string zMessage)
	{
		int localPlayerId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId;
		long ticks = DateTime.Now.Ticks;
		controller.SendChatLogMessage(localPlayerId, zMessage, ticks);
	}

	public override void Continue()
	{
		controller.Continue();
	}

	public override void StartGame()
	{
		controller.StartGame();
	}

	/// <summary>
	/// Clears any previous connection before reading Ip, Port and Password, and saves the IP and
	/// ServerId through DebugGameDataSaveAndLoad. It then starts the controller's connect and sets
	/// CONNECTING. Callers that need another observance state set it after this call, as the
	/// auto-connect and wifi-direct paths do.
	/// </summary>
	public override void Connect(DebugConsoleConnectionState.eStartedConnection zConnectFrom)
	{
		SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
		DebugConsoleConnectivityState consoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
		string ip = consoleConnectivityState.Ip;
		int port = consoleConnectivityState.Port;
		string password = consoleConnectivityState.Password;
		DebugGameDataSaveAndLoad instance = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance;
		instance.SaveServerIP(SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.Ip);
		DebugGameDataSaveAndLoad instance2 = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance;
		instance2.SaveServerName(SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ServerId);
		controller.Connect(ip, port, password, zConnectFrom);
		controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.CONNECTING);
	}

	/// <summary>
	/// Prefers a wifi-direct attempt when wifi and wifi direct are both available, and otherwise
	/// plain SEARCHING. Update then drives whichever state was chosen.
	/// </summary>
	public override void StartSearchingForConnections()
	{
		bool flag = CheckWifiDirectWifiAvailablity();
		if (flag)
		{
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.ATTEMPTING_WIFI_DIRECT_CONNECTION);
		}
		else
		{
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.SEARCHING);
		}
	}

	/// <summary>
	/// Marks a live connection as REJECT_CONNECTION, which Update turns into a real disconnect
	/// after awaitingDisconnectTimeout. It also stops any search and zeroes the timer, so the next
	/// search starts from zero.
	/// </summary>
	public override void CancelConnection()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.HasConnection())
		{
			controller.SetConnectionStateStatus(DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION);
		}
		if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ServerObservanceState != DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING)
		{
			controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
			awaitingConnectionTimer = 0f;
		}
	}

	public override void SendTextEntryAnswer(string zTextEntry)
	{
		controller.SendTextEntry(zTextEntry);
	}

	/// <summary>
	/// Unlike CancelConnection, this acts at once: the controller disconnects and then the state is
	/// cleared.
	/// </summary>
	public override void Disconnect()
	{
		controller.Disconnect();
		SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
	}

	public override void SetDisconnected()
	{
		controller.SetDisconnected();
	}

	/// <summary>
	/// Leaving CONNECTING here stops its timeout from raising NO_PS4 later.
	/// </summary>
	public override void ConnectedToGame()
	{
		controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
	}

	public override void SendJoinRequest(int zPlayerID)
	{
		controller.SendJoinRequest(zPlayerID);
	}

	public override void ConnectDataTransit(int zUDPPortOffset)
	{
		controller.ConnectSockets(zUDPPortOffset);
	}

	/// <summary>
	/// Sends the local player's profile, then their portrait image, then the photo-FX flag for that
	/// portrait. The profile carries both the raw name and the localisation-capitalised name, plus
	/// the current culture name.
	/// </summary>
	public override void SendPlayerSetupInfo()
	{
		PartyGameState partyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
		PlayerDetailState localPlayer = partyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		string name = localPlayer.Name;
		string value = SingletonMonoBehaviour<LocalisationManager>.Instance.CapitaliseString(name);
		string name2 = SingletonMonoBehaviour<LocalisationManager>.Instance.CurrentCultureInfo.Name;
		PlayerDetailState.eProfileType localPlayerProfileType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerProfileType;
		string selectedUGCId = partyGameState.SelectedUGCId;
		// The UGC info stays as constructed unless the selected id is valid, its creation exists
		// and its challenge is found. Only then are the scenario, scenario int and ids filled in
		// and set marked true.
		ClientPlayerProfileMessage.UGCInfo uGCInfo = new ClientPlayerProfileMessage.UGCInfo();
		if (UgcHelper.IsUgcGuidValid(selectedUGCId))
		{
			UgcCompleteCreationState completeCreation = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(selectedUGCId);
			if (completeCreation != null)
			{
				string challengeId = completeCreation.ChallengeId;
				UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(challengeId);
				if (challenge != null)
				{
					Scenario.eScenarioType scenario = challenge.Scenario;
					uGCInfo.scenario = scenario;
					uGCInfo.scenarioInt = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioInt(scenario);
					uGCInfo.challengeID = completeCreation.ChallengeId;
					uGCInfo.creationID = selectedUGCId;
					uGCInfo.set = true;
				}
			}
		}
		controller.SendPlayerProfileData(localPlayerProfileType, name, value, name2, localPlayer.CardId, uGCInfo);
		SendImageResource(ClientImageResourceContentTransferMessage.ImageType.PlayerPortrait, localPlayer.PlayerPortrait.TextureId);
		// Any camera effect other than NONE counts as using FX.
		bool usesFx = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect != eCameraEffect.NONE;
		SendTrophyPhotoFXInfoMessage(localPlayer.PlayerPortrait.TextureId, usesFx);
	}

	public override void SendUGC(string zUGCId)
	{
		controller.SendUGC(zUGCId);
	}

	public override void SendDeviceInfo()
	{
		DeviceInfoMessage deviceInfoMessage = new DeviceInfoMessage();
		deviceInfoMessage.DeviceOS = DeviceInformation.GetDeviceOS();
		deviceInfoMessage.DeviceSize = DeviceInformation.GetDeviceSize();
		deviceInfoMessage.DeviceModel = SystemInfo.deviceModel;
		deviceInfoMessage.DeviceType = SystemInfo.deviceType.ToString();
		deviceInfoMessage.DeviceUID = DeviceUIDUtil.DeviceUID;
		deviceInfoMessage.DeviceOperatingSystem = SystemInfo.operatingSystem;
		controller.SendDeviceInfo(deviceInfoMessage);
	}

	public override void SendChatLogAudioMessage(SoundRecording zRecording)
	{
		controller.SendChatLogAudioMessage(zRecording);
	}

	public override void TopDrawerPhotoTaken()
	{
		controller.SendTopDrawerPhotoTaken();
	}

	/// <summary>
	/// Maps the prototype join to a PlayerJoinedGameEventArgs with the same fields plus a GUID
	/// string of "networkGUID_" and the player id; player 3 gives "networkGUID_3". Player types
	/// other than LOCAL and NETWORK raise nothing.
	/// </summary>
	public void HandleEvent(PrototypePlayerJoinedEventArgs zE)
	{
		switch (zE.PlayerType)
		{
		case PrototypePlayerJoinedEventArgs.ePlayerType.LOCAL:
			consoleConnectivityEvent.Trigger(new PlayerJoinedGameEventArgs(zE.PlayerId, zE.SlotId, zE.UDPPortOffset, zE.OldPlayerId, PlayerJoinedGameEventArgs.ePlayerType.LOCAL, "networkGUID_" + zE.PlayerId, zE.PlayerUUID, zE.PlayerPSNID, zE.DisplayName));
			break;
		case PrototypePlayerJoinedEventArgs.ePlayerType.NETWORK:
			consoleConnectivityEvent.Trigger(new PlayerJoinedGameEventArgs(zE.PlayerId, zE.SlotId, zE.UDPPortOffset, zE.OldPlayerId, PlayerJoinedGameEventArgs.ePlayerType.NETWORK, "networkGUID_" + zE.PlayerId, zE.PlayerUUID, zE.PlayerPSNID, zE.DisplayName));
			break;
		}
	}

	/// <summary>
	/// A leave carrying the local player's own id is dropped; only other players' departures are
	/// raised.
	/// </summary>
	public void HandleEvent(PrototypePlayerLeftEventArgs zE)
	{
		if (zE.PlayerId != SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId)
		{
			consoleConnectivityEvent.Trigger(new PlayerLeftGameEventArgs(zE.PlayerId));
		}
	}

	/// <summary>
	/// Each event subclass picks its HandleEvent overload through ConnectivityWorkerHandshake.
	/// </summary>
	private void HandlePrototypeConnectivityEvent(PrototypeConnectivityEventArgs zE)
	{
		zE.ConnectivityWorkerHandshake(this);
	}

	/// <summary>
	/// Stores a new list copied from the given collection, so later changes to the caller's
	/// collection don't reach the state. A null collection makes the List constructor throw.
	/// </summary>
	public override void SetAvailableConsoles(ReadOnlyCollection<AvailableConsole> consoles)
	{
		List<AvailableConsole> zAvailableConsoles = new List<AvailableConsole>(consoles);
		IWritableDebugConsoleConnectivityState writableConsoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.WritableConsoleConnectivityState;
		writableConsoleConnectivityState.AvailableConsoles = new List<AvailableConsole>(zAvailableConsoles);
	}

	public override void SendResourceRequest(string zGUID)
	{
		controller.SendResourceRequest(zGUID);
	}

	public override void SendAllResourcesReceivedMessage(IEnumerable<ResourceRequirement> zRequirements)
	{
		controller.SendAllResourcesReceivedMessage(zRequirements);
	}

	public override void SendImageResource(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
	{
		controller.SendImageResource(zImgType, zGUID);
	}

	public override void SendTrophyPhotoFXInfoMessage(string zImageGUID, bool zUsesFX)
	{
		controller.SendTrophyPhotoFXInfoMessage(zImageGUID, zUsesFX);
	}

	public override void SendTrophyDrawingColouringInfoMessage(int zColoursAvail, int zColoursUsed)
	{
		controller.SendTrophyDrawingColouringInfoMessage(zColoursAvail, zColoursUsed);
	}

	/// <summary>
	/// Stops searching and marks the connection DISCONNECTING before sending, so Update forces a
	/// disconnect if the status is still DISCONNECTING after awaitingDisconnectTimeout.
	/// </summary>
	public override void SendClientDisconnectFromServerMessage()
	{
		controller.SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
		controller.SetConnectionStateStatus(DebugConsoleConnectionState.eConnectionStatus.DISCONNECTING);
		controller.SendClientDisconnectMessage();
	}

	public override void CancelImageResourceSend(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
	{
		controller.CancelImageResourceSend(zImgType, zGUID);
	}

	public override void ChangeDebugConfiguration(DebugConsoleConnectivityConfig zConfig)
	{
	}

	public override void Quit()
	{
		controller.Quit();
	}

	/// <summary>
	/// Acts only with wifi on the initial screen. Heartbeats are stopped when the connection is
	/// inactive, failed or being torn down, and left alone when CONNECTED. With no connection or
	/// TRYING_TO_CONNECT, they are stopped only if not searching.
	/// </summary>
	private void CheckHeartBeat()
	{
		if (!WifiInformation.IsWifiAvailable)
		{
			return;
		}
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		if (screenType != eGuiScreenType.INITIAL)
		{
			return;
		}
		DebugConsoleConnectivityState consoleConnectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
		DebugConsoleConnectionState connectionState = consoleConnectivityState.ConnectionState;
		if (connectionState != null)
		{
			switch (connectionState.Status)
			{
			case DebugConsoleConnectionState.eConnectionStatus.INVALID:
			case DebugConsoleConnectionState.eConnectionStatus.NOT_TRYING:
			case DebugConsoleConnectionState.eConnectionStatus.FAILED:
			case DebugConsoleConnectionState.eConnectionStatus.DISCONNECTING:
			case DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION:
				EnsureNoHeartBeats();
				return;
			case DebugConsoleConnectionState.eConnectionStatus.CONNECTED:
				return;
			}
		}
		// Reached only when there is no connection state or its status is TRYING_TO_CONNECT.
		DebugConsoleConnectivityState.eServerObservanceState serverObservanceState = consoleConnectivityState.ServerObservanceState;
		if (serverObservanceState == DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING)
		{
			EnsureNoHeartBeats();
		}
	}

	/// <summary>
	/// Calls SetDisconnected only while heartbeats are enabled, so the controller isn't called
	/// again once they report disabled.
	/// </summary>
	private void EnsureNoHeartBeats()
	{
		if (controller.HeartBeatsEnabled)
		{
			controller.SetDisconnected();
		}
	}
}
