/*
 * Turns app activity into telemetry events and hands them to a TelemetryQueue as JSON strings.
 * Awake creates the sender, queue and controller, and Start enables the queue and fills the shared
 * event header. Each Send method takes a pooled custom-data object from ProjectTelemetryEvents,
 * fills its fields and calls SetSendFree. SetSendFree adds the common ids, places the data in the
 * single reused m_event, serializes it, enqueues it and returns the pooled objects. Update reports
 * stored offline failures and drives the queue each frame. The small record classes at the end
 * hold per-feature stats, several of them serialized with Json.NET.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class TelemetryWorker : MonoBehaviour
{
	private const string NO_USER_ID = "User_ID_TBD";
	private const string NO_SESSION_ID = "Session_ID_TBD";

	/// <summary>
	/// These strings are written unchanged into send_receive when passed to SendChatMessageEvent.
	/// </summary>
	public const string CHAT_SEND = "Send";
	public const string CHAT_RECEIVE = "Receive";

	/// <summary>
	/// These strings are written unchanged into message_type and used as the lookup key for
	/// NumChatMessagesSent when passed to SendChatMessageEvent.
	/// </summary>
	public const string CHAT_MESSAGE_AUDIO = "Audio";
	public const string CHAT_MESSAGE_TEXT = "Text";

	private TelemetrySender m_sender;
	private TelemetryQueue m_queue;
	/// <summary>
	/// One event object is reused for every send. Its header keeps the values set in
	/// FillEventHeader, while the timestamp, session id, data and custom_data are overwritten on
	/// each call.
	/// </summary>
	private GestaltEvent m_event = new GestaltEvent();
	private AppTelemetryController telemetryController;

	public TelemetryWorker()
	{
	}

	/// <summary>
	/// Initialise runs here rather than in Start, so sender, queue and controller exist before any
	/// other object's Start calls a Send method. Until then telemetryController and m_queue are
	/// null.
	/// </summary>
	private void Awake()
	{
		Initialise();
	}

	/* ----------------------------------------------
	 * EVENT SENDING
	 */
	public void SetAllTutorialForceShow(bool zForceShow)
	{
		// Only the controller is told; no event is queued.
		telemetryController.SetAllTutorialForceShow(zForceShow);
	}

	public void SendTutorialActivatedEvent(eTutorialType zTutorialType)
	{
		telemetryController.TutorialActivated(zTutorialType);
	}

	public void SendClientStartedEvent()
	{
		// The object comes from the ProjectTelemetryEvents pool, and SetSendFree returns it after
		// serializing, so it must not be kept after that call.
		GestaltEventClientStart clientStatedEvent = ProjectTelemetryEvents.GetObject<GestaltEventClientStart>();

		clientStatedEvent.device_type = DeviceInformation.DeviceType.ToString();
		clientStatedEvent.device_size = DeviceInformation.GetDeviceSize().ToString();
		clientStatedEvent.device_os = SystemInfo.operatingSystem;
		clientStatedEvent.device_model = SystemInfo.deviceModel;
		clientStatedEvent.app_version = VersionUtil.AppVersion;
		clientStatedEvent.network_type = WifiInformation.WifiNetworkType.ToString();

		// Every SetSendFree call in this class passes true. The queue then serializes everything
		// waiting into one batch, unless a batch is in flight or awaiting retry. If the batch is
		// over maxUncompressedSizeBytes, the longest prefix that fits is taken instead. The HTTP
		// send itself happens in a later TelemetryQueue.Update.
		SetSendFree(clientStatedEvent, true);
	}

	public void SendClientClosedEvent()
	{
		GestaltEventClientClose clientClosedEvent = ProjectTelemetryEvents.GetObject<GestaltEventClientClose>();

		// Time.timeSinceLevelLoad restarts with each scene load, so this is seconds since the
		// current scene loaded.
		float timeActive = Time.timeSinceLevelLoad;
		clientClosedEvent.active_duration = timeActive.ToString();	//get time passed since we entered the launch screen

		SetSendFree(clientClosedEvent, true);
	}

	public void SendClientPs4ConnectivityEvent(string zPs4Id, bool zConnectionSuccess, string zRejectionReason = "")
	{
		GestaltEventClientPs4Connectivity ps4ConnectivityEvent = ProjectTelemetryEvents.GetObject<GestaltEventClientPs4Connectivity>();

		ps4ConnectivityEvent.app_version = VersionUtil.AppVersion;
		ps4ConnectivityEvent.connection_success = zConnectionSuccess;
		ps4ConnectivityEvent.network_type = WifiInformation.WifiNetworkType.ToString();
		// This is the number of complete creations at the moment the event is built.
		ps4ConnectivityEvent.num_ugcs_on_device = SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations.Count;
		ps4ConnectivityEvent.ps4_id = zPs4Id;
		ps4ConnectivityEvent.rejection_reason = zRejectionReason;
		ps4ConnectivityEvent.wifi_direct = WifiInformation.IsWifiDirect;

		SetSendFree(ps4ConnectivityEvent, true);
	}

	public void SendClientProfileConfirmedEvent()
	{
		bool ugcUsed = false;
		string challengeId = string.Empty;
		string ugcType = string.Empty;

		// With no valid selected id, ugc_used stays false and the type and challenge id stay
		// empty. The count at 334 then matches stats whose ChallengeId is an empty string.
		string ugcGuid = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SelectedUGCId;
		if(UgcHelper.IsUgcGuidValid(ugcGuid))
		{
			ugcUsed = true;
			UgcCompleteCreationState creation = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(ugcGuid);
			challengeId = creation.ChallengeId;
			ugcType = creation.ChallengeType.ToString();

			// This is called before times_ugc_used is counted below.
			telemetryController.UgcUsedInGame(ugcGuid);
		}	

		GestaltEventClientConfirmedProfile event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientConfirmedProfile>();

		event1.ugc_used = ugcUsed;				
		event1.ugc_type = ugcType;
		event1.ugc_challenge_id = challengeId;
		event1.num_ugc_on_device = SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations.Count;
		// The lambda runs over every entry in UgcStats and counts those whose ChallengeId equals
		// challengeId.
		event1.times_ugc_used = ListUtil.CountOccurrences(SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.UgcStats, p => p.ChallengeId == challengeId);

		SetSendFree(event1, true);
	}

	public void SendClientUGCEvent(eGestaltUGCEventType zUGCEventType, eUgcChallengeType zChallengeType, string zChallengeId)
	{
		GestaltEventClientUGC event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientUGC>();
		
		event1.ugc_action_type = zUGCEventType.ToString();
		event1.ugc_challenge_id = zChallengeId;
		event1.ugc_challenge_type = zChallengeType.ToString();
		event1.ugc_count = SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations.Count;
		
		SetSendFree(event1, true);
	}

	public void SendPermissionRequestResultEvent(eAppPermissionType zPermission, eAppPermissionState zState)
	{
		GestaltEventClientPermissionRequestResult event1 = ProjectTelemetryEvents.GetObject< GestaltEventClientPermissionRequestResult>();

		event1.permission = zPermission.ToString();
		event1.result = zState.ToString();

		SetSendFree(event1, true);
	}

	public void RejoinedGame() 
	{
		telemetryController.RejoinedGame();
	}

	public void ShownContinueButton()
	{
		// Both calls happen only while a rejoin is being timed. The event is built before
		// GameContinued runs, so it reads GameRejoinedTime first.
		if(SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.TimingGameRejoin)
		{
			SendReconnnectedToGameResultEvent();
			telemetryController.GameContinued();
		}
	}

	private void SendReconnnectedToGameResultEvent()
	{
		GestaltEventClientReconnectedToGame reconnectedToGameEvent = ProjectTelemetryEvents.GetObject<GestaltEventClientReconnectedToGame>();

		// This is real time elapsed since the stored rejoin time. For example, 130.0 minus 125.5
		// gives 4.5, sent as the string form of 4.5.
		float timeFromContinueToReconnect = Time.realtimeSinceStartup - SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.GameRejoinedTime;
		reconnectedToGameEvent.wait_duration = timeFromContinueToReconnect.ToString();

		SetSendFree(reconnectedToGameEvent, true);
	}

	public void GameStarted()
	{
		// The controller is notified before the event is built.
		telemetryController.GameStarted();
		SendGameStartedEvent();
	}

	public void SendGameStartedEvent()
	{
		GestaltEventClientPartyGame event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientPartyGame>();
		// This method does not check for null, unlike SendGameEndedEvent, so ServerId is read
		// directly.
		DebugConsoleConnectivityState connectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;

		event1.ps4_id = connectivityState.ServerId;
		SetSendFree(event1, true);
	}

	public void SendGameEndedEvent()
	{
		DebugConsoleConnectivityState connectivityState = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
		// With no connectivity state, nothing is sent and no failure is stored.
		if(connectivityState != null)
		{
			GestaltEventClientPartyGameComplete event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientPartyGameComplete>();
			
			// The value is current level minus the level stored at game start, so a drain gives a
			// negative number. For example, 72 − 80 = −8.
			float batteryUsed = SingletonMonoBehaviour<DebugBatteryLevel>.Instance.GetBatteryLevel() - SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.GameStartBatteryLevel;
			event1.ps4_id = connectivityState.ServerId;
			event1.battery_percent_used = batteryUsed.ToString();

			SetSendFree(event1, true);
		}
	}

	public void SendPassAndPlayCompleteEvent(string zChallengeId, int zNumPlayersInvolved)
	{
		// The controller is called before PassPlayStats.Count is read for
		// total_pp_games_completed.
		telemetryController.PassAndPlayCompleted(zChallengeId, zNumPlayersInvolved);

		GestaltEventClientPassAndPlay event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientPassAndPlay>();

		event1.challenge_id = zChallengeId;
		event1.num_players_involved = zNumPlayersInvolved;
		event1.total_pp_games_completed = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.PassPlayStats.Count;

		SetSendFree(event1, true);
	}

	public void SendPhotoTakenEvent(string zContext, eCameraEffect zEffectUsed, eCameraFacingDirection zFacingDirection)
	{
		telemetryController.PhotoTaken(zContext, zEffectUsed);

		GestaltEventClientPhotoTaken event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientPhotoTaken>();

		event1.photo_context = zContext;
		event1.effect_used = zEffectUsed.ToString();
		event1.facing_direction = zFacingDirection.ToString();
		// These counts are read after PhotoTaken has been passed the same context and effect.
		event1.photo_context_count = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.NumPhotosTakenInContext(zContext);
		event1.photo_total_count = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.PhotoStats.Count;

		SetSendFree(event1, true);
	}
	
	public void SendChatMessageEvent(string zSendReceive, string zMessageType)
	{
		telemetryController.ChatMessageEvent(zSendReceive, zMessageType);

		GestaltEventClientChatMessage event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientChatMessage>();

		event1.send_receive = zSendReceive;
		event1.message_type = zMessageType;
		// The count is looked up by message type only, whatever the direction in zSendReceive.
		event1.count_similar_messages_sent = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.NumChatMessagesSent(zMessageType);

		SetSendFree(event1, true);
	}

	public void DrawingStarted()
	{
		telemetryController.DrawingStarted();
	}

	public void DrawingToolUsed(eDrawingToolType zType, eDrawingToolSize zSize)
	{
		telemetryController.DrawingToolUsed(zType, zSize);
	}

	public void UndoUsed()
	{
		telemetryController.UndoUsed();
	}

	public void UndoFailedDueToLimit()
	{
		telemetryController.UndoFailedDueToLimit();
	}

	public void SendDrawingFinishedEvent()
	{
		GestaltEventClientFinishedDrawing event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientFinishedDrawing>();

		// Each duration field is a string from GetToolUsageDuration. Zoom uses ZoomDuration
		// instead, because GetToolUsageDuration returns empty for PAN.
		AppTelemetryDrawingStats drawingStats = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.DrawingStats;
		event1.tool_duration_brush_small = drawingStats.GetToolUsageDuration(eDrawingToolType.BRUSH, eDrawingToolSize.SMALL);
		event1.tool_duration_brush_medium = drawingStats.GetToolUsageDuration(eDrawingToolType.BRUSH, eDrawingToolSize.MEDIUM);
		event1.tool_duration_brush_large = drawingStats.GetToolUsageDuration(eDrawingToolType.BRUSH, eDrawingToolSize.LARGE);

		event1.tool_duration_spray_small = drawingStats.GetToolUsageDuration(eDrawingToolType.SPRAY, eDrawingToolSize.SMALL);
		event1.tool_duration_spray_medium = drawingStats.GetToolUsageDuration(eDrawingToolType.SPRAY, eDrawingToolSize.MEDIUM);
		event1.tool_duration_spray_large = drawingStats.GetToolUsageDuration(eDrawingToolType.SPRAY, eDrawingToolSize.LARGE);

		event1.tool_duration_eraser_small = drawingStats.GetToolUsageDuration(eDrawingToolType.ERASER, eDrawingToolSize.SMALL);
		event1.tool_duration_eraser_medium = drawingStats.GetToolUsageDuration(eDrawingToolType.ERASER, eDrawingToolSize.MEDIUM);
		event1.tool_duration_eraser_large = drawingStats.GetToolUsageDuration(eDrawingToolType.ERASER, eDrawingToolSize.LARGE);

		event1.tool_duration_zoom = drawingStats.ZoomDuration.ToString();

		event1.undo_count = drawingStats.UndoCount;
		event1.undo_max_limit_count = drawingStats.UndoFails;
		
		SetSendFree(event1, true);

		// DrawingEnded runs only after the stats above have been read and the event queued.
		telemetryController.DrawingEnded();
	}

	public void SendFailedEventsCount()
	{
		GestaltEventClientSendCountFailedEvents event1 = ProjectTelemetryEvents.GetObject<GestaltEventClientSendCountFailedEvents>();

		// Update calls this method, then clears the count through the controller.
		event1.failed_events_count = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.FailedEventsSinceLastSuccess;

		SetSendFree(event1, true);
	}

    // This method for sending the results of an Automated test
    // We will send an event that contains the whole test results data as a JSON string.
    public void SendAutomationTestResultEvent(string zJsonString, string zReadableJsonString)
    {
        // Only zJsonString goes into the event.
        GestaltEventAutomatedTestResult event1 = ProjectTelemetryEvents.GetObject<GestaltEventAutomatedTestResult>();

        event1.test_result = zJsonString;

        SetSendFree(event1, true);
    }

	/* ----------------------------------------------
	 * INTERNALS
	 */
	private void Initialise()
	{
		// The sender is built with this worker, and the queue wraps that sender. The queue
		// constructor reads errorCooldownSec as its starting retry cooldown.
		m_sender = new TelemetrySender(this);
		m_queue = new TelemetryQueue(m_sender);
		// The handler is subscribed here but its body is empty.
		m_sender.OnSendComplete += OnSendComplete;
		telemetryController = new AppTelemetryController();
	}

    private void Start()
	{
		// TelemetryQueue.Update does nothing until Enabled is set. Enqueue does not check Enabled,
		// so events sent before Start are still accepted, but their HTTP send waits until then.
		m_queue.Enabled = true;
		FillEventHeader();
	}

	/* FillEventHeader
	*/
	private void FillEventHeader()
	{
		// The header is filled once. Only client_timestamp and session_id are refreshed later, in
		// EnqueueEvent and PrepareCustomData.
		m_event.header.user_id = DeviceUIDUtil.DeviceUID;	
		m_event.header.title_id = TitleID;

		m_event.header.client_timestamp = GetTimestampFromUTC1970();
		DateTimeOffset cTimeNow = DateTimeOffset.Now;
		// This is the local offset from UTC in whole minutes. For example, UTC+5:30 gives 330 and
		// UTC−8 gives −480.
		m_event.header.client_timezone = Mathf.RoundToInt((float)cTimeNow.Offset.TotalMinutes);
	}
	
	private void Update()
	{
		// This runs when the network is reachable and failures were stored while offline. It
		// queues a count event and resets the count. Because it runs before m_queue.Update, the
		// forced batch can be sent in this same frame if the sender is idle and there is no
		// cooldown.
		if(Application.internetReachability != NetworkReachability.NotReachable && SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState.FailedEventsSinceLastSuccess > 0)
		{
			SendFailedEventsCount();
			telemetryController.ClearFailedEvents();
		}

		m_queue.Update(Time.deltaTime);
	}
	
	private void EnqueueEvent(bool forceSend)
	{
		// The timestamp is taken per event, at enqueue time, not at the time the header was
		// filled.
		m_event.header.client_timestamp = GetTimestampFromUTC1970();

		// The event becomes a string before it is queued. The queue keeps only the string, so the
		// pooled objects can be returned right after this call.
		string json = GestaltEventSerialize.Serialize(m_event);

		// Enqueue throws TelemetryEventSizeException when this single event, wrapped as a batch,
		// exceeds maxUncompressedSizeBytes. Nothing here catches it.
		m_queue.Enqueue(json, forceSend);
	}

	private static long GetTimestampFromUTC1970()
	{
		// The result is milliseconds since the Unix epoch in UTC. For example, 1.5 seconds after
		// midnight 1 January 1970 UTC gives 1500.
		DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		TimeSpan span = (DateTime.UtcNow - time);
		return (long)span.TotalMilliseconds;
	}

	private void OnSendComplete()
	{
	}

	/// <summary>
	/// This is the path used by every Send method. It stamps the common ids, and while offline it
	/// only counts the failure. Otherwise it wraps, serializes and queues the event, then returns
	/// both pooled objects.
	/// </summary>
	private void SetSendFree(GestaltCustomData zCustomData, bool zForceSend)
	{
		PrepareCustomData(zCustomData);

		// While offline the event is dropped rather than queued. Only the failure count records
		// it, and Update later reports that count once the network is reachable.
		if(Application.internetReachability == NetworkReachability.NotReachable) 
		{
			//Store event failure and return without doind a thing
			telemetryController.StoreFailedEvent();
			ProjectTelemetryEvents.ReturnObject(zCustomData);
			m_event.custom_data = null;
			return;
		}

		GestaltEventCodedAppEventData eventData = ProjectTelemetryEvents.GetObject<GestaltEventCodedAppEventData>();
		// The data object is tagged with the runtime type of the custom data, such as
		// GestaltEventClientPhotoTaken.
		eventData.SetEventType(zCustomData.GetType());

		m_event.custom_data = zCustomData;
		m_event.data = eventData;

		EnqueueEvent(zForceSend);

		// Both objects go back to the pool only after EnqueueEvent has produced the JSON string.
		// custom_data is then detached from the shared event.
		ProjectTelemetryEvents.ReturnObject(zCustomData);
		ProjectTelemetryEvents.ReturnObject(eventData);
		m_event.custom_data = null;

	}


	/// <summary>
	/// Unlike the overload above, this one does not call PrepareCustomData or check reachability.
	/// The header session_id and the custom-data ids stay as they were last set. Both supplied
	/// objects are returned to the pool, and both fields are detached.
	/// </summary>
	private void SetSendFree(GestaltEventData zEventData, GestaltCustomData zCustomData, bool zForceSend)
	{
		m_event.data = zEventData;
		m_event.custom_data = zCustomData;
		EnqueueEvent(zForceSend);
		ProjectTelemetryEvents.ReturnObject(zEventData);
		m_event.data = null;
		ProjectTelemetryEvents.ReturnObject(zCustomData);
		m_event.custom_data = null;
	}

	private void PrepareCustomData(GestaltCustomData zCustomData)
	{
		// Outside a party game, ps4_session_id and ps4_game_id are not written here.
		if(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			//Only set the PS4 session id in events if we're actually in a PS4 session
			zCustomData.ps4_session_id = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SessionId;
			zCustomData.ps4_game_id = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameId;
		}
		zCustomData.device_uuid = DeviceUIDUtil.DeviceUID;
		zCustomData.client_session_id = SingletonMonoBehaviour<StateManager>.Instance.AppState.ClientSessionId;
		zCustomData.client_app_version = VersionUtil.AppVersion;

		// The header session id follows the same test. It is the PS4 session in a party game and
		// the client session otherwise, and it stays in the shared header until the next call.
		if(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			//If we are in the party game, set the session id to be the PS4 session id
			m_event.header.session_id = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SessionId;
		}
		else
		{
			//Set it to the client session id
			m_event.header.session_id = SingletonMonoBehaviour<StateManager>.Instance.AppState.ClientSessionId;
		}	
		
	}

	/* ----------------------------------------------
	 * PROPERTIES
	 */
		
	private static bool MasterBuild
	{
		get { return true; }
	}

	private static bool BetaBuild
	{
		get { return false; }
	}

	/// <summary>
	/// MasterBuild always returns true, so this property always yields titleIDMaster.
	/// </summary>
	private string TitleID
	{
		get
		{
			if (MasterBuild)
				return ProjectTelemetryConfig.titleIDMaster;
			else if (BetaBuild)
				return ProjectTelemetryConfig.titleIDBeta;
			return ProjectTelemetryConfig.titleIDDevelopment;
		}
	}

}

/// <summary>
/// With OptIn, only members marked JsonProperty are serialized. The private fields are included and
/// the read-only getters are not.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class AppTelemetryPassAndPlayStats
{
	[JsonProperty]
	private string challengeId;

	[JsonProperty]
	private int numPlayersInvolved;

	public AppTelemetryPassAndPlayStats(string zChallengeId, int zNumPlayersInvolved)
	{
		challengeId = zChallengeId;
		numPlayersInvolved = zNumPlayersInvolved;
	}

	public string ChallengeId { get { return challengeId; } }
	public int NumPlayersInvolved { get { return numPlayersInvolved; } }
}

[JsonObject(MemberSerialization.OptIn)]
public class AppTelemetryPhotoTakenStats
{
	[JsonProperty]
	private string context;

	[JsonProperty]
	private eCameraEffect effectUsed;

	public AppTelemetryPhotoTakenStats(string zContext, eCameraEffect zEffectUsed)
	{
		context = zContext;
		effectUsed = zEffectUsed;
	}

	public string Context { get { return context; } }
	public eCameraEffect EffectUsed { get { return effectUsed; } }
}

[JsonObject(MemberSerialization.OptIn)]
public class AppTelemetryChatMessageStats
{
	[JsonProperty]
	private string sentReceived;

	[JsonProperty]
	private string messageType;

	public AppTelemetryChatMessageStats(string zSentReceived, string zMessageType)
	{
		sentReceived = zSentReceived;
		messageType = zMessageType;
	}

	public string SentReceived { get { return sentReceived; } }
	public string MessageType { get { return messageType; } }
}

[JsonObject(MemberSerialization.OptIn)]
public class AppTelemetryUgcUsedStats
{
	[JsonProperty]
	private string challengeId;

	public AppTelemetryUgcUsedStats(string zChallengeId)
	{
		challengeId = zChallengeId;
	}

	public string ChallengeId { get { return challengeId; } }
}

/// <summary>
/// The list always holds exactly nine entries, one for each pair of brush, spray or eraser with
/// small, medium or large. Clear keeps the entries and resets only their durations.
/// </summary>
public class AppTelemetryDrawingStats
{
	public class DrawingToolStat
	{
		public eDrawingToolType toolType;
		public eDrawingToolSize toolSize;
		public float usageDuration;

		public DrawingToolStat(eDrawingToolType zType, eDrawingToolSize zSize)
		{
			toolType = zType;
			toolSize = zSize;
			usageDuration = 0f;
		}

		public void Clear()
		{
			usageDuration = 0f;
		}
	}

	private int undoCount;
	private int undoLimitCount;
	private float zoomDuration;
	private List<DrawingToolStat> stats = new List<DrawingToolStat>();

	#region INTERFACE
	public AppTelemetryDrawingStats()
	{
		stats.Add(new DrawingToolStat(eDrawingToolType.BRUSH, eDrawingToolSize.SMALL));
		stats.Add(new DrawingToolStat(eDrawingToolType.BRUSH, eDrawingToolSize.MEDIUM));
		stats.Add(new DrawingToolStat(eDrawingToolType.BRUSH, eDrawingToolSize.LARGE));

		stats.Add(new DrawingToolStat(eDrawingToolType.SPRAY, eDrawingToolSize.SMALL));
		stats.Add(new DrawingToolStat(eDrawingToolType.SPRAY, eDrawingToolSize.MEDIUM));
		stats.Add(new DrawingToolStat(eDrawingToolType.SPRAY, eDrawingToolSize.LARGE));

		stats.Add(new DrawingToolStat(eDrawingToolType.ERASER, eDrawingToolSize.SMALL));
		stats.Add(new DrawingToolStat(eDrawingToolType.ERASER, eDrawingToolSize.MEDIUM));
		stats.Add(new DrawingToolStat(eDrawingToolType.ERASER, eDrawingToolSize.LARGE));
	}

	public int UndoCount { get { return undoCount; } }
	public int UndoFails { get { return undoLimitCount; } }
	public float ZoomDuration { get { return zoomDuration; } }

	/// <summary>
	/// Each call adds one frame's Time.deltaTime, so durations grow only on frames where this is
	/// called. For example, 30 calls at 1/30 s each add about 1 s. PAN time goes to zoomDuration,
	/// NONE does nothing, and any other tool type falls through the switch unchanged.
	/// </summary>
	public void ToolUsed(eDrawingToolType zTool, eDrawingToolSize zSize)
	{
		float deltaTime = Time.deltaTime;
		switch (zTool)
		{
			case eDrawingToolType.PAN:
			zoomDuration += deltaTime;
			break;
			case eDrawingToolType.BRUSH:
			case eDrawingToolType.ERASER:
			case eDrawingToolType.SPRAY:
			for(int i = 0; i < stats.Count; i++)
			{
				// At most one entry matches, because the constructor adds each pair only once.
				if(stats[i].toolSize == zSize && stats[i].toolType == zTool)
				{
					stats[i].usageDuration += deltaTime;
				}
			}
			break;
			case eDrawingToolType.NONE:
			//Do nothing
			return;
		}
	}

	/// <summary>
	/// The duration comes back as a string for the event fields. PAN, NONE and any unmatched pair
	/// all give an empty string.
	/// </summary>
	public string GetToolUsageDuration(eDrawingToolType zTool, eDrawingToolSize zSize)
	{
		switch(zTool)
		{
			case eDrawingToolType.PAN:
			return string.Empty;
			case eDrawingToolType.BRUSH:
			case eDrawingToolType.ERASER:
			case eDrawingToolType.SPRAY:
			for(int i = 0; i < stats.Count; i++)
			{
				if(stats[i].toolSize == zSize && stats[i].toolType == zTool)
				{
					return stats[i].usageDuration.ToString();
				}
			}
			return string.Empty;
		}
		return string.Empty;
	}

	public void UndoUsed() { ++undoCount; }
	public void UndoFailedDueToLimit() { ++undoLimitCount; }

	/// <summary>
	/// Undo counts, zoom time and every tool duration go back to zero, and the nine entries stay in
	/// the list.
	/// </summary>
	public void Clear()
	{
		undoCount = 0;
		undoLimitCount = 0;
		zoomDuration = 0f;
		foreach(DrawingToolStat stat in stats)
		{
			stat.Clear();
		}
	}
	#endregion
}

[JsonObject(MemberSerialization.OptIn)]
public class AppTelemetryTutorialStats
{
	[JsonProperty]
	private eTutorialType tutorialType;

	[JsonProperty]
	private DateTime lastTimeTutorialActivated;

	[JsonProperty]
	private bool forceShow;

	[JsonProperty]
	private int tutorialVersion;

	/// <summary>
	/// The constructor stamps the activation time with local DateTime.Now. tutorialVersion is left
	/// at its default 0 and is not assigned anywhere else in this class.
	/// </summary>
	public AppTelemetryTutorialStats(eTutorialType zTutorialType)
	{
		tutorialType = zTutorialType;
		lastTimeTutorialActivated = DateTime.Now;
		forceShow = false;
	}

	public eTutorialType TutorialType { get { return tutorialType; } }
	public DateTime LastTimeTutorialActivated { get { return lastTimeTutorialActivated; } }
	public bool ForceShow { get { return forceShow; } }
	public int TutorialVersion { get { return tutorialVersion; } }

	#region INTERFACE
	/// <summary>
	/// Local time is used here too, matching the constructor.
	/// </summary>
	public void SetLastTimeTutorialSeenActivated()
	{
		lastTimeTutorialActivated = DateTime.Now;
	}

	public void SetForceShow(bool zShouldForce)
	{
		forceShow = zShouldForce;
	}
	#endregion
}
