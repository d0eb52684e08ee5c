/*
 * Connects this client to a console and carries all of its game traffic. Awake builds the RPC and
 * socket senders, the content sender and receiver, and the two JSON receivers. It then joins their
 * events into this controller's four events. Update pumps those receivers and senders once per
 * frame. It also runs a heartbeat countdown that leads to GOOD or BAD connection status events
 * and, when it runs out, to a disconnect. Connection status lives in StateManager's
 * ConsoleConnectivityState, and the connector callbacks here move it between states.
 * ConnectSockets opens the socket path and starts heartbeats, and Disconnect undoes both.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Networking;
using NetworkLibrary;

public class OneRPCConsoleConnectivityController : ConsoleConnectivityController
{
	/// <summary>
	/// Re-raises prototype connectivity events from both JSON receivers and from contentReceive;
	/// outside code sees it only through the listen-only PrototypeConnectivityEvent property.
	/// </summary>
	private WrappedEvent<PrototypeConnectivityEventArgs> prototypeConnectivityEvent = new WrappedEvent<PrototypeConnectivityEventArgs>();
	/// <summary>
	/// Gathers console connectivity events from the receivers, contentReceive and discovery, and
	/// also carries the events this class raises on connect, failure, refusal and player ID
	/// assignment.
	/// </summary>
	private WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
	/// <summary>
	/// Carries input from the socket receiver plus the GOOD/BAD connection status events raised in
	/// Update and by the cheat commands.
	/// </summary>
	protected WrappedEvent<InputEventArgs> inputEvent = new WrappedEvent<InputEventArgs>();
	/// <summary>
	/// Triggered from Update at the moment the heartbeat countdown reaches zero, right after
	/// OnDisconnected has run.
	/// </summary>
	private WrappedEvent heartbeatStoppedEvent = new WrappedEvent();

	private const string INVALID_IP = "127.0.0.1";

	public OneRPCConsoleConnectivityController()
	{
	}

	#region Monobehaviour

	void Awake()
	{
		jsonRPCSend = new JSONRPCSend();
		jsonRPCSend.NetworkView = myNetworkView;

		// Must exist before contentReceive and contentSend are set up, because the JSONSend
		// property they are given returns this object.
		jsonSocketSend = new JSONSocketSend();

		contentReceive = new ContentReceive();
		contentReceive.JSONSend = JSONSend;
		contentReceive.NetworkView = myNetworkView;
		contentReceive.RPCDataReceiver = dataReceiver;
		contentReceive.Initialise();

		contentSend = new ContentSend();
		contentSend.JSONSend = JSONSend;
		contentSend.NetworkView = myNetworkView;
		contentSend.RPCDataReceiver = dataReceiver;
		contentSend.Initialise();

		// From here on, every socket user shares the one comms object reached through
		// contentSend.SocketDataSendQueue, so readiness and destruction apply to all of them at
		// once.
		jsonSocketSend.SendQueue = contentSend.SocketDataSendQueue;
		jsonSocketSend.SocketDataComms = contentSend.SocketDataSendQueue.SocketDataComms;
		// Cancel notices from the send queue become CancelContentSendMessage sends in
		// HandleSendCancelMessage.
		jsonSocketSend.SendQueue.OnSendCancelMessage.RegisterListener(HandleSendCancelMessage);

		// The RPC and socket receivers feed the same events, so listeners behave the same
		// whichever transport a message arrives on; only the socket receiver also forwards input.
		jsonReceive.Initialise();
		jsonReceive.OnTransferCompleteNotification.RegisterListener(contentSend.HandleCompleNotification);
		jsonReceive.PrototypeConnectivityEvent.RegisterListener(prototypeConnectivityEvent.Trigger);
		jsonReceive.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
		jsonReceive.AssignPlayerIDEvent.RegisterListener(AssignLocalPlayerId);
		jsonReceive.OnTransferEvent.RegisterListener(contentReceive.HandleImageTransferEvent);

		jsonSocketReceive.Initialise();
		jsonSocketReceive.OnTransferCompleteNotification.RegisterListener(contentSend.HandleCompleNotification);
		jsonSocketReceive.PrototypeConnectivityEvent.RegisterListener(prototypeConnectivityEvent.Trigger);
		jsonSocketReceive.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
		jsonSocketReceive.AssignPlayerIDEvent.RegisterListener(AssignLocalPlayerId);
		jsonSocketReceive.OnTransferEvent.RegisterListener(contentReceive.HandleImageTransferEvent);
		jsonSocketReceive.InputEvent.RegisterListener(inputEvent.Trigger);
		jsonSocketReceive.SocketDataComms = contentSend.SocketDataSendQueue.SocketDataComms;

		contentReceive.SocketDataComms = contentSend.SocketDataSendQueue.SocketDataComms;
		contentReceive.PrototypeConnectivityEvent.RegisterListener(prototypeConnectivityEvent.Trigger);
		contentReceive.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);

		// These connector callbacks drive the status changes in OnConnected, OnConnectionFailed
		// and OnConnectionRefused.
		connector.OnConnectionFailed.RegisterListener(OnConnectionFailed);
		connector.OnConnected.RegisterListener(OnConnected);
		connector.OnAttemptingConnect.RegisterListener(OnAttemptingConnect);
		connector.OnConnectionRefused.RegisterListener(OnConnectionRefused);

		contentSend.SocketDataSendQueue.SocketDataComms.OnTransferReceiveActivity.RegisterListener(contentReceive.OnTransferReceiveActivity);

		discoveryEventRaiser.ConsolesDiscoveredEvent.RegisterListener(consoleConnectivityEvent.Trigger);

		// Receive activity resets the heartbeat only when the comms object is a
		// ClientUDPCommsProvider; with any other provider, ConnectSockets never turns the
		// heartbeat on either.
		if (contentSend.SocketDataSendQueue.SocketDataComms is ClientUDPCommsProvider)
		{
			ClientUDPCommsProvider client = contentSend.SocketDataSendQueue.SocketDataComms as ClientUDPCommsProvider;

			client.OnDataReceiveActivity += OnDataReceiveActivity;
			client.OnDataReceiveBusy += OnDataReceiveBusy;
		}

		// ------------------------------------- Bad connection indicator -----------------------------------
		m_badConnectionGUIStyle.alignment = TextAnchor.MiddleCenter;
		m_badConnectionGUIStyle.normal.textColor = Color.red;
		m_badConnectionGUIStyle.fontStyle = FontStyle.Bold;
		m_badConnectionGUIStyle.fontSize = 25;
		// -------------------------------------- End of bad connection indicator -----------------------------

		connector.Initialise();

		// These cheats raise BAD or GOOD at once, whatever the measured connection quality.
		StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/OneRPC_ShowBadConnection", SendBadConnection);
		StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/OneRPC_ShowGoodConnection", SendGoodConnection);
	}

	/// <summary>
	/// Any received packet refills the countdown to the full death time, which is what keeps a live
	/// connection from timing out.
	/// </summary>
	private void OnDataReceiveActivity(byte[] data, int dataSize, string ipAddress, int portOffset) 
	{
		m_timeUntilDisconnect = NetworkConfig.ConnectionDeathTime;
	}

	/// <summary>
	/// A busy report on a port counts as activity too and refills the countdown the same way.
	/// </summary>
	private void OnDataReceiveBusy(int port)
	{
		m_timeUntilDisconnect = NetworkConfig.ConnectionDeathTime;
	}

	/// <summary>
	/// Incoming messages are processed before the heartbeat check, so a packet that arrived this
	/// frame refills the countdown before it is decremented.
	/// </summary>
	void Update()
    {
		jsonReceive.Update();
		jsonSocketReceive.Update();

		contentReceive.Update();
		contentSend.Update();

		var consoleConnectivityState = StateManager.Instance.ConsoleConnectivityState;
		var consoleConnectionState = consoleConnectivityState.ConnectionState;

		if (m_heartbeatEnabled)
		{
			// A FAILED or NOT_TRYING status holds the countdown at full; a null connection state
			// does not, so the countdown keeps running while the heartbeat is on.
			bool sendDisconnect =
				consoleConnectionState != null && (
				consoleConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.FAILED ||
				consoleConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.NOT_TRYING
				);

			if (sendDisconnect)
			{
				m_timeUntilDisconnect = NetworkConfig.ConnectionDeathTime;
			}
			else
			{
				// Unscaled time keeps the countdown running in real seconds even when
				// Time.timeScale is paused or slowed.
				m_timeUntilDisconnect -= Time.unscaledDeltaTime;

				// The indicator drops straight to the countdown when things get worse, but it
				// rises only by a 0.999/0.001 blend per frame. With a death time of 10, for
				// example, the threshold is 6.66. A countdown of 6 pulls the indicator to 6. After
				// a refill to 10 the gap to 10 shrinks by 0.1% per frame, so the indicator needs
				// about 180 frames to pass 6.66 and report GOOD again.
				if (m_timeUntilDisconnect < BadConnectionIndicatorThresholdSec && m_timeUntilDisconnect < m_badConnectionIndicator)
				{
					m_badConnectionIndicator = m_timeUntilDisconnect;
				}
				else
				{
					m_badConnectionIndicator = 0.999f * m_badConnectionIndicator + 0.001f * m_timeUntilDisconnect;
				}

				// Each branch of OnDisconnected either sets the status to FAILED or turns the
				// heartbeat off, so on the next frame this check is not reached again.
				if (m_timeUntilDisconnect <= 0.0f)
				{
					this.OnDisconnected();
					heartbeatStoppedEvent.Trigger();
				}
			}
		}
		else
		{
			// With the heartbeat off, the indicator is pinned at full, so turning the heartbeat on
			// starts from GOOD.
			m_badConnectionIndicator = NetworkConfig.ConnectionDeathTime;
		}

		// The status event is raised on every frame, not just on changes, while the heartbeat is
		// on and some server is active.
		if (m_heartbeatEnabled && StateManager.Instance.ConsoleConnectivityState.activeServer != DebugConsoleConnectivityState.eActiveServer.NOT_CONNECTED)
		{
			if (m_badConnectionIndicator <= BadConnectionIndicatorThresholdSec)
			{
				inputEvent.Trigger(new PartyGameChangeConnectionStatusEvent(ePartyGameConnectionStatus.BAD));
			}
			else
			{
				inputEvent.Trigger(new PartyGameChangeConnectionStatusEvent(ePartyGameConnectionStatus.GOOD));
			}
		}

		// --- Checks whether we are doing any discovery
		// i.e. the app has a socket open, and is broadcasting out for servers

		bool	areConnectionAttemptsActive	= true;

		// A missing connection state counts as no connection activity at all.
		if (consoleConnectionState == null)
		{
			areConnectionAttemptsActive = false;
		}
		else
		{
			// TRYING_TO_CONNECT, CONNECTED, DISCONNECTING and REJECT_CONNECTION keep attempts
			// marked active; NOT_TRYING and FAILED clear the flag.
			switch (consoleConnectionState.Status)
			{
				// --- Message or UDP activity is active
				case DebugConsoleConnectionState.eConnectionStatus.TRYING_TO_CONNECT:
				case DebugConsoleConnectionState.eConnectionStatus.CONNECTED:
				case DebugConsoleConnectionState.eConnectionStatus.DISCONNECTING:
				case DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION:
					break;

			case DebugConsoleConnectionState.eConnectionStatus.NOT_TRYING:
			case DebugConsoleConnectionState.eConnectionStatus.FAILED:
					areConnectionAttemptsActive = false;
					break;
			}
		}
		
		// --- If the comms provider is not ready to receive or send UDP data, then we need to also disconnect
		// otherwise you're in a state where you're not receeiving for discovery messages, and not able to
		// send attempts to connect to the console

		if (areConnectionAttemptsActive == false)
		{
			// The sockets are closed only while they are still marked ready, so once Disconnect
			// has run, later idle frames do nothing here.
			bool readyForSockets = contentSend.SocketDataSendQueue.SocketDataComms.GetReadyForSockets();
			if (readyForSockets)
			{
				Disconnect();
			}
		}

	}

	/// <summary>
	/// Tears down the shared comms object; Quit does the same on request.
	/// </summary>
	void OnDestroy()
	{
		contentSend.SocketDataSendQueue.SocketDataComms.Destroy();
	}

	#endregion

	#region External Commands

	public override void SendBackImageUsePic()
	{
		// Like the other senders here, this goes through JSONSend, which is the socket sender, and
		// the lambda fills the message fields.
		JSONSend.SendMessage<UsePicPressedResponseMessage>((message) =>
		{
			message.Response = eResponseType.UsePicPressed;
		});
	}

	public override void SendTextEntry(string zTextEntry)
	{
		JSONSend.SendMessage<TextAnswerReponseMessage>((message) =>
		{
			message.Response = eResponseType.TextAnswer;
			message.Text = zTextEntry;
		});
	}

	public override void SendAnswer(string zAnswer)
	{
		JSONSend.SendMessage<AnswerIndexResponseMessage>( (message) =>
		{
			// int.Parse turns "2" into index 2; text that is not an integer throws a
			// FormatException before anything is sent.
			message.AnswerIndex = int.Parse(zAnswer);
		});
	}		

	public override void SendJokerUsed(bool zJokerConsumed)
	{
		JSONSend.SendMessage<JokerConsumedResponseMessage>((message) => 
		{
			message.Response = eResponseType.JokerConsumed;
			message.jokerConsumed = zJokerConsumed;
		});
	}

	public override void Continue()
	{
		JSONSend.SendMessage<ContinuePressedResponseMessage>((message)=>{
			message.Response = eResponseType.ContinuePressed;
		});		
	}

	public override void StartGame()
	{
		JSONSend.SendMessage<StartGameButtonPressedResponseMessage>((message)=>
		{
			message.Response = eResponseType.StartButtonPressed;
		});
	}

	#endregion

	#region Connectivity

		public override void Connect (string zIp, int zPort, string zPassword, DebugConsoleConnectionState.eStartedConnection zConnectionFrom)
		{
			// Only one connection record may exist, so a second Connect call while one is held
			// does nothing.
			if (StateManager.Instance.ConsoleConnectivityState.HasConnection() == false)
			{
				// We can connect!
				StateManager.Instance.ConsoleConnectivityState.CreateNewConnection(zConnectionFrom);
				// The record is created before the connector starts, so connector callbacks find a
				// TRYING or later status to act on.
				connector.Connect(zIp, zPort, zPassword);
			}
			else
			{
				// We have and established connect that has been made - so do not contine
			}
		}

		public void SetConnectionStateStatus(DebugConsoleConnectionState.eConnectionStatus zStatus)
		{
			// When there is no connection state, or it is not writable, the cast yields null and
			// nothing changes.
			var currentState = StateManager.Instance.ConsoleConnectivityState.ConnectionState as IWritableDebugConsoleConnectionState;
			if (currentState != null)
			{
				currentState.Status = zStatus;
			}
		}

		public override void Disconnect()
		{
			SetDisconnected();
		}

		public void SetDisconnected()
		{
			// Marks the comms as not ready, with -1 as the port offset, and drops any queued
			// transfers so nothing more goes out.
			contentSend.SocketDataSendQueue.SocketDataComms.SetReadyForSockets(false, -1);
			contentSend.SocketDataSendQueue.ClearTransfers ();

			if (contentSend.SocketDataSendQueue.SocketDataComms is ClientUDPCommsProvider)
			{
				ClientUDPCommsProvider client = contentSend.SocketDataSendQueue.SocketDataComms as ClientUDPCommsProvider;
				client.SetEnableHeartbeats(false);
			}

			// Clearing this stops the countdown in Update and pins the indicator at full.
			m_heartbeatEnabled = false;
		}

		public void SendJoinRequest(int zPlayerID)
		{
			// Sends the ID request built in SendRequestIDMessage, which carries this device's UID.
			SendRequestIDMessage();
		}

	public override void SendChatLogMessage(int zPlayerId, string zMessage, long zTimestamp)
	{
		JSONSend.SendMessage<ClientSendChatLogMessage>(
			message =>
			{
				message.PlayerId = zPlayerId;
				message.Message = zMessage;
				message.TickTimestamp = zTimestamp;
			});
	}

	#endregion

	#region Resources

		public void SendResourceRequest(string zGUID)
		{
			JSONSend.SendMessage<RequestResourceMessage>((message)=>
			{
				message.ResourceGUID = zGUID;
			});
		}

		public void SendAllResourcesReceivedMessage(IEnumerable<ResourceRequirement> zRequirements)
		{
			JSONSend.SendMessage<AllResourcesReceivedMessage>((message)=>
			{
				// If no entry is Required, the message goes out with an empty list rather than
				// null.
				message.Requirements = new List<ResourceRequirement>();
				foreach(ResourceRequirement reqt in zRequirements)
				{
					// Only send Requirements that are 'required' since that is what the console code is expecting to receive
					// Any others will throw an error
					if(reqt.Rqrmnt == ResourceRequirements.Requirement.Required)
					{
						message.Requirements.Add(reqt);
					}
				}
			});
		}


		/// This method should only be used to send image files.  If you wish to send video or another resource file type
		/// You need to implement separate logic.
		public void SendImageResource(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
		{
			// Each of the three checks logs an error and returns, so no transfer is started when
			// the GUID, texture or JPEG data is missing.
			if(string.IsNullOrEmpty(zGUID))
			{
				XDebug.LogError("SC_ERR_resource_file_path_empty");
				return;
			}

			TextureHolder textureData = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zGUID);
			if(textureData ==null)
			{
				XDebug.LogError("SC_ERR_Failed to send image");
				return;
			}
			if(textureData.JPEGData ==null)
			{
				XDebug.LogError("SC_ERR_image_jpeg_data_null");
				return;
			}
			contentSend.StartContentTransfer_ImageResourceData(textureData.JPEGData, zImgType, zGUID);
		}

		public void CancelImageResourceSend(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
		{
			// Asks contentSend to cancel a queued EncodedPlayerPortrait transfer, but only if it
			// has not started yet.
			contentSend.CancelExistingTransferIfNotStarted (eContentImageType.EncodedPlayerPortrait);
		}

	#endregion

	#region Player Data
	public void SendPlayerProfileData(PlayerDetailState.eProfileType zProfileType,
										string zPlayerName,
										string zUppercasePlayerName,
										string zDeviceCultureName,
										string zPlayerCardId,
										ClientPlayerProfileMessage.UGCInfo zUgcInfo)
	{
		JSONSend.SendMessage<ClientPlayerProfileMessage>((message) => {
			// PARTY_USER sends 0 and GUEST sends 1; any other profile type leaves isGuest at the
			// message's default.
			switch(zProfileType)
			{
				case PlayerDetailState.eProfileType.PARTY_USER:
						message.isGuest = 0;
						break;
				case PlayerDetailState.eProfileType.GUEST:
						message.isGuest = 1;
						break;
			}
			message.playerName = zPlayerName;
			message.uppercasePlayerName = zUppercasePlayerName;
			message.deviceCultureName = zDeviceCultureName;
			message.playerCardId = zPlayerCardId;
			message.ugcInfo = zUgcInfo;
		});
	}

	#endregion

	#region UGC
		public void SendUGC(string zUGCId)
		{
			// --- This is most similar to the old UGC system
			var ugcCompleteCreationState = StateManager.Instance.UGCState.GetCompleteCreation(zUGCId);
			// A drawing is sent as its texture's JPEG data, and a writing challenge as its
			// question text; other challenge types send nothing.
			if (ugcCompleteCreationState != null)
			{
				switch (ugcCompleteCreationState.ChallengeType)
				{
					case eUgcChallengeType.DRAWING:
						var drawingState = ugcCompleteCreationState as UgcCompleteDrawingCreationState;
						string drawingId = drawingState.DrawingId;
						var textureData = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(drawingId);
						contentSend.StartContentTransfer_UGCDrawingData(textureData.JPEGData, drawingId, "metadata!", drawingState.ChallengeId);
						break;

					case eUgcChallengeType.WRITING:
						var writingState = ugcCompleteCreationState as UgcCompleteWritingCreationState;
						string text = writingState.QuestionText;
						contentSend.StartContentTransfer_UGCWritingData(writingState.ChallengeId, text, "metadata!");
						break;

					default:
						break;
					}
			}
			else
			{
				Debug.LogError("Could not find UGC creation with id:" + zUGCId);
			}
		}
		#endregion
		#region Top Drawer
		public void SendTopDrawerPhotoTaken()
		{
			JSONSend.SendMessage<TopDrawerPhotoTakenResponseMessage>((message) => {
				message.Response = eResponseType.TopDrawerPhotoTaken;
			});
		}

		#endregion
		#region Device Info
		public void SendDeviceInfo(DeviceInfoMessage _deviceInfo)
		{
			// The passed message is copied field by field into a new message that JSONSend
			// creates, with Response set to DeviceInfo.
			JSONSend.SendMessage<DeviceInfoMessage>((message) => {
				message.Response = eResponseType.DeviceInfo;
				message.DeviceSize = _deviceInfo.DeviceSize;
				message.DeviceOS = _deviceInfo.DeviceOS;
				message.DeviceModel = _deviceInfo.DeviceModel;
				message.DeviceType = _deviceInfo.DeviceType;
				message.DeviceUID = _deviceInfo.DeviceUID;
				message.DeviceOperatingSystem = _deviceInfo.DeviceOperatingSystem;
			});
		}

        #endregion
        #region AudioMessage

        /// <summary>
        /// Sends the recording's sound bytes together with the codec they are encoded with.
        /// </summary>
        public void SendChatLogAudioMessage(SoundRecording zRecording)
		{
			// Get the sound bytes
			byte[] bytes = zRecording.GetSoundBytes();

			// The recording's codec is mapped to the library enum so the receiver knows how to
			// decode the bytes.
			AudioCodec codec = GetAudioCodecType(zRecording.CodecType);

            //We need to send which codec this sound bytes are encoded with.
			contentSend.StartContentTransfer_AudioData(bytes, codec);
		}

        #endregion

        #region TrophyPhotoFX

		public void SendTrophyPhotoFXInfoMessage(string zImageGUID, bool zUsesFX)
		{
			JSONSend.SendMessage<TrophyPhotoFXInfoMessage>((message) =>
			{
				message.ImageGUID = zImageGUID;
				message.usesFX = zUsesFX;
			});
		}

		#endregion

		#region TrophyDrawingColouring

		public void SendTrophyDrawingColouringInfoMessage(int zColoursAvail, int zColoursUsed)
		{
			JSONSend.SendMessage<TrophyDrawingColouringInfoMessage>((message) =>
			{
				message.ColoursAvailable = zColoursAvail;
				message.ColoursUsed = zColoursUsed;
			});
		}

		#endregion

		#region PlayerSync

		public void SendClientDisconnectMessage()
		{
			// The message has no fields; its type alone tells the other side this client is
			// leaving.
			JSONSend.SendMessage<ClientDisconnectMessage>((message) =>
			{
			});
		}

		#endregion

		#region Other non-list methods

		void AssignLocalPlayerId(int zPlayerId)
		{
			// A player ID from either receiver reaches listeners as an AssignPlayerIdEventArgs on
			// the console connectivity event.
			consoleConnectivityEvent.Trigger(new AssignPlayerIdEventArgs(zPlayerId));
		}
			
		#endregion

		/// <summary>
		/// Called when we haven't managed to connect to the console.
		/// Or... we lost connection whilst being connected.
		/// </summary>
		/// <param name="zInformation"></param>
		void OnConnectionFailed(string zInformation)
		{
			// Without a connection record there is no status to move, so the failure is ignored.
			if (StateManager.Instance.ConsoleConnectivityState.HasConnection() == false)
			{
				return;
			}
			else
			{
				IWritableDebugConsoleConnectionState connectionState = StateManager.Instance.ConsoleConnectivityState.ConnectionState;
				// REJECT_CONNECTION and TRYING_TO_CONNECT both become FAILED, close the sockets
				// and clear the record, but only TRYING_TO_CONNECT raises a failure event carrying
				// zInformation. CONNECTED and DISCONNECTING fall to default and leave the state as
				// it is.
				switch (connectionState.Status)
				{
					// In the following cases we can't do anything more
					case DebugConsoleConnectionState.eConnectionStatus.NOT_TRYING:
					case DebugConsoleConnectionState.eConnectionStatus.FAILED:
						break;

					case DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION:
						connectionState.Status = DebugConsoleConnectionState.eConnectionStatus.FAILED;
						// This gets called if the console has only allowed one player to join game.
						// We need the connectivity state to show us as not connected to a server so we can try again.
						Disconnect();
						StateManager.Instance.ConsoleConnectivityState.ClearConnection();
						break;

					case DebugConsoleConnectionState.eConnectionStatus.TRYING_TO_CONNECT:
						{
							connectionState.Status = DebugConsoleConnectionState.eConnectionStatus.FAILED;
							consoleConnectivityEvent.Trigger(new ConsoleConnectivityFailedConnectionEvent(zInformation));
							Disconnect();
							StateManager.Instance.ConsoleConnectivityState.ClearConnection();
							break;
						}

					default:
						// We should never get here
						return;
				}
			}
		}

	private void OnConnectionRefused(ClientUDPCommsProvider.RefuseReason zReason)
	{
		IWritableDebugConsoleConnectionState connectionState = StateManager.Instance.ConsoleConnectivityState.ConnectionState;

		// A connection already rejected by the server side gets a quiet disconnect event with no
		// reason popup, and its record is cleared. Otherwise the refuse reason picks the message
		// to show, and GameFull, OnlyOnePlayer or ConnectionNotAllowed fall back to
		// ConnectionRejected for other reasons.
		if (connectionState.Status == DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION)
		{
			// We have connected from the server side and got a description of why our connection has been rejected
			consoleConnectivityEvent.Trigger(new DisconnectWithoutPopupsEventArgs(true));
			StateManager.Instance.ConsoleConnectivityState.ClearConnection();
		}
		else
		{
			switch(zReason)
			{
				case ClientUDPCommsProvider.RefuseReason.NoFreeSlots:
					consoleConnectivityEvent.Trigger(new DisconnectFromServerEventArgs(true, eDisconnectDisplayMessage.GameFull));
					break;

				case ClientUDPCommsProvider.RefuseReason.OnlyOneAllowed:
					consoleConnectivityEvent.Trigger(new DisconnectFromServerEventArgs(true, eDisconnectDisplayMessage.OnlyOnePlayer));
					break;
                case ClientUDPCommsProvider.RefuseReason.NotAllowed:
                    consoleConnectivityEvent.Trigger(new DisconnectFromServerEventArgs(true, eDisconnectDisplayMessage.ConnectionNotAllowed));
                    break;
				default:
					consoleConnectivityEvent.Trigger(new DisconnectFromServerEventArgs(true, eDisconnectDisplayMessage.ConnectionRejected));
					break;
			}
		}
	}

		/// <summary>
		/// OnDisconnected is called when the connection to the server has been unexpectidly lost for a failed connection attempt.
		/// This methods does not get called if we initiate a disconnection.
		/// 
		/// If a loss of connection occurs we need to do two things
		/// 1) Send an event to the UI to show a popup
		/// 2) Set our Connectivity State to show we are no longer connected
		/// </summary>
		private void OnDisconnected()
		{
          	// Called from Update when the heartbeat countdown runs out.
          	IWritableDebugConsoleConnectionState connectionState = StateManager.Instance.ConsoleConnectivityState.ConnectionState;

			// With no record, the client stops searching, closes the sockets and clears the record
			// again.
			if (connectionState == null)
			{
				SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				Disconnect();
				StateManager.Instance.ConsoleConnectivityState.ClearConnection();

			}
			else if(connectionState.Status == DebugConsoleConnectionState.eConnectionStatus.TRYING_TO_CONNECT)
			{
				// A timed-out attempt raises an error popup event and closes the sockets, but the
				// record is kept with status FAILED.
				connectionState.Status = DebugConsoleConnectionState.eConnectionStatus.FAILED;
            	consoleConnectivityEvent.Trigger(new ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType.NO_PS4));
				SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				Disconnect();
			}
			else if (connectionState.Status == DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION)
			{
				connectionState.Status = DebugConsoleConnectionState.eConnectionStatus.FAILED;
				SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				Disconnect();
				StateManager.Instance.ConsoleConnectivityState.ClearConnection();
			}
			else
			{
                // For any other status, such as CONNECTED, only the status and the event change
                // here; since FAILED marks attempts inactive, the next Update sees the sockets
                // still ready and calls Disconnect.
                connectionState.Status = DebugConsoleConnectionState.eConnectionStatus.FAILED;
            	consoleConnectivityEvent.Trigger(new DisconnectFromServerEventArgs(false, eDisconnectDisplayMessage.ConnectionFailed));
			}
		}

		/// <summary>
		/// This method is called once the connection to the console has been successfully set up.
		/// It raises the successful connection event, marks the connection as connected and resets the heartbeat timer.
		/// </summary>
		public void OnConnected()
		{
			bool hasConnection = StateManager.Instance.ConsoleConnectivityState.HasConnection() == true;
			// Starting from REJECT_CONNECTION sends the no-connection case into the reset branch
			// below.
			var status = DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION;
			if(hasConnection)
			{
				status =StateManager.Instance.ConsoleConnectivityState.ConnectionState.Status;
				if(status == DebugConsoleConnectionState.eConnectionStatus.CONNECTED)
				{
					//Already connected to the server so everything has been set-up correctly.
					return;
				}
			}
			
			// Only TRYING_TO_CONNECT and FAILED reach the success branch; every other status, or
			// having no record, resets the client to not searching with no connection.
			if(!hasConnection || status == DebugConsoleConnectionState.eConnectionStatus.REJECT_CONNECTION || status == DebugConsoleConnectionState.eConnectionStatus.DISCONNECTING || status == DebugConsoleConnectionState.eConnectionStatus.NOT_TRYING)
			{	
				// If we don't have a connection something has going a bit dodgy - just try and set us back to 
				// just the discovering - rather than attempting a connection.
				SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				Disconnect();
				StateManager.Instance.ConsoleConnectivityState.ClearConnection();
			}
			else 
			{
				consoleConnectivityEvent.Trigger(new ConsoleConnectivitySuccessfulConnectionEvent());
				
				SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState.NOT_SEARCHING);
				var ipConnectionState = StateManager.Instance.ConsoleConnectivityState.ConnectionState as IWritableDebugConsoleConnectionState;

				// The countdown is refilled, so the heartbeat starts from full on a new
				// connection.
				ipConnectionState.Status = DebugConsoleConnectionState.eConnectionStatus.CONNECTED;
				m_timeUntilDisconnect = NetworkConfig.ConnectionDeathTime;
			}
		}

		public void ConnectSockets(int zUDPPortOffset)
		{
			// Readies the shared comms object on the given UDP port offset; SetDisconnected
			// reverses this with false and -1.
			contentSend.SocketDataSendQueue.SocketDataComms.SetReadyForSockets(true, zUDPPortOffset);

			if (contentSend.SocketDataSendQueue.SocketDataComms is ClientUDPCommsProvider)
			{
				ClientUDPCommsProvider client = contentSend.SocketDataSendQueue.SocketDataComms as ClientUDPCommsProvider;
				client.SetEnableHeartbeats(true);

				// The countdown is refilled only when the heartbeat was off, so calling this again
				// does not extend a countdown that is already running.
				if (!m_heartbeatEnabled)
				{
					m_timeUntilDisconnect = NetworkConfig.ConnectionDeathTime;
				}

				m_heartbeatEnabled = true;
			}
		}

		/// <summary>
		/// OnConnectAttempt gets called just before Connection gets attempted.  So it is the best time to do anything which needs to be done to prepare for connection.
		/// </summary>
		void OnAttemptingConnect()
		{
			// At the moment I don't have anything that needs to be prepared.
		}

	public void SetEnableConsoleDiscovery(bool enable)
	{
		// Passed straight to the discovery raiser; discovered consoles reach listeners through
		// consoleConnectivityEvent.
		discoveryEventRaiser.SetEnableDiscovery(enable);
	}

	public bool IsDiscoveryEnabled()
	{
		return discoveryEventRaiser.IsDiscoveryEnabled();
	}

	#region Send Messages

		private void SendRequestIDMessage()
		{
			// Sent through jsonSocketSend directly, the same object JSONSend returns.
			jsonSocketSend.SendMessage<ClientRequestPlayerIDMessage>((message) =>
			{
				message.UID = DeviceUIDUtil.DeviceUID;
			});
		}

		/// <summary>
		/// Listener to any cancel sends being queued up to be sent, we will ignore any transfers that the Content Send
		/// has initiated.
		/// </summary>
		void HandleSendCancelMessage(int zTransferId)
		{
			// Transfer ID -7503 returns without sending; every other ID is passed to the other
			// side in a CancelContentSendMessage.
			if(zTransferId == -7503)
			{
				return;
			}
			Action<CancelContentSendMessage> jsonSetup = (message) =>
			{
				message.TransferID = zTransferId;
			};
			JSONSend.SendMessage<CancelContentSendMessage>(jsonSetup);
		}

	#endregion

	void OnUNETConnection(NetworkConnection zConnection)
	{
		// Gives the RPC sender the connection it will send on.
		jsonRPCSend.connection = zConnection;
	}
		

		static NetworkLibrary.AudioCodec GetAudioCodecType(AudioUtil.eCodecType zCodec)
		{
			NetworkLibrary.AudioCodec result;

			// NONE and any value not listed both map to NotSet.
			switch (zCodec)
			{

				case AudioUtil.eCodecType.NONE:
					result = NetworkLibrary.AudioCodec.NotSet;
					break;
				case AudioUtil.eCodecType.SPEEX:
					result = NetworkLibrary.AudioCodec.Speex;
					break;
				case AudioUtil.eCodecType.OPUS:
					result = NetworkLibrary.AudioCodec.Opus;
					break;

				default:
					result = NetworkLibrary.AudioCodec.NotSet;
					break;
			}
			return result;
		}

		public ContentSend GetContentSend()
		{
			// Returns the same instance that Awake created and wired up, not a copy.
			return contentSend;
		}

		public void Quit()
		{
			// Destroys the same shared comms object that OnDestroy does.
			contentSend.SocketDataSendQueue.SocketDataComms.Destroy();
		}

	#region Bad connection indicator

	private void SendBadConnection()
	{
		// Used only by the cheat commands registered in Awake.
		inputEvent.Trigger(new PartyGameChangeConnectionStatusEvent(ePartyGameConnectionStatus.BAD));
	}

	private void SendGoodConnection()
	{
		inputEvent.Trigger(new PartyGameChangeConnectionStatusEvent(ePartyGameConnectionStatus.GOOD));
	}
	#endregion

	#region Exposed Networking Objects
	/// <summary>
	/// Awake uses these serialized references without checks, so each must be assigned in the
	/// Inspector.
	/// </summary>
	[SerializeField]
	private	JSONRPCReceive								jsonReceive			= null;

	[SerializeField]
	private	JSONSocketReceive							jsonSocketReceive	= null;

	private JSONRPCSend									jsonRPCSend;
	private JSONSocketSend								jsonSocketSend;

	private ContentReceive								contentReceive;
	private ContentSend									contentSend;

	[SerializeField]
	private RPCDataReceiver								dataReceiver			= null;

	[SerializeField]
	private UnityEngine.NetworkView						myNetworkView			= null;

	[SerializeField]
	private ConsoleConnector							connector				= null;

	[SerializeField]
	private ConsoleDiscoveryEventRaiser					discoveryEventRaiser	= null;

	[SerializeField]
	private UNETClient									unetClient				= null;
	#endregion

	/// <summary>
	/// True only between a ConnectSockets call on a UDP provider and the next SetDisconnected.
	/// </summary>
	private bool m_heartbeatEnabled = false;
	/// <summary>
	/// Seconds left before the link is treated as dead; received packets and successful connects
	/// refill it, and Update counts it down.
	/// </summary>
	private float m_timeUntilDisconnect = NetworkConfig.ConnectionDeathTime;
	/// <summary>
	/// A slowly recovering copy of the countdown that decides whether GOOD or BAD is reported.
	/// </summary>
	private float m_badConnectionIndicator = NetworkConfig.ConnectionDeathTime;
	/// <summary>
	/// The indicator reports BAD at or below two thirds of the death time.
	/// </summary>
	private float BadConnectionIndicatorThresholdSec {get{return NetworkConfig.ConnectionDeathTime * 0.666f;}}

	/// <summary>
	/// All game messages go over the socket sender; the RPC sender only holds the UNET connection.
	/// </summary>
	private JSONSend JSONSend {get{return jsonSocketSend;}}

	public bool HeartBeatsEnabled {get{return m_heartbeatEnabled;}}


	private GUIStyle m_badConnectionGUIStyle = new GUIStyle();

	/// <summary>
	/// Exposes the wrapped event listen-only, so outside code can subscribe but cannot trigger it.
	/// </summary>
	public IListenableEvent<PrototypeConnectivityEventArgs> PrototypeConnectivityEvent
	{
		get { return prototypeConnectivityEvent; }
	}

	public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent
	{
		get { return consoleConnectivityEvent; }
	}

	public IListenableEvent<InputEventArgs> InputEvent
	{
		get { return inputEvent; }
	}

	/// <summary>
	/// Listen-only view of the event raised when the heartbeat countdown expires.
	/// </summary>
	public IListenableEvent HeartbeatStoppedEvent
	{
		get { return heartbeatStoppedEvent; }
	}
}
