using UnityEngine;


/// <summary>
/// Handles chat log requests for text and audio messages and the log's display modes.
/// </summary>
public class ChatLogRequestProcessor : RequestProcessor {
	public ChatLogRequestProcessor() {
	}

	public void ProcessRequest( ChatLogReceiveTextMessageRequest zR ) {
		// Player details and receive telemetry are updated only for other players' messages; every
		// message, including the local player's, is still added to the log.
		if ( zR.PlayerId != SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId ) {
			// Ensure action menu has the right user names/uuid's/psnids for other players

			SystemInterface.PartyGameController.SetPlayerDisplayName( zR.PlayerId, zR.DisplayName );
			SystemInterface.PartyGameController.SetPlayerPsnName( zR.PlayerId, zR.PSNID );
			SystemInterface.PartyGameController.SetPlayerUUID( zR.PlayerId, zR.PlayerUUID );

			// Telemetry

			SystemInterface.TelemetryWorker.SendChatMessageEvent( "Receive", "Text" );
		}

		// Add data to chat log
		SystemInterface.ChatLogWorker.MessageReceived( zR.PlayerId, zR.Message, zR.TickTimestamp, zR.PSNID, zR.PlayerUUID, zR.DisplayName, zR.SlotId );
	}

	public void ProcessRequest( ChatLogSendTextMessageRequest zR ) {
		// Get required vars

		string message = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.CurrentMessage;
		// Local messages are stamped with local DateTime ticks (100 ns units), while received
		// messages keep the timestamp carried in the request.
		long tickTime = System.DateTime.Now.Ticks;

		PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		int playerID            = localPlayer.PlayerId;
		string playerPSNID      = localPlayer.PsnName;
		string playerUUID       = localPlayer.PlayerUUID;
		string playerDisplayName = localPlayer.Name;
		int playerSlotID        = localPlayer.SlotId;

		// Ensure that display name is correct - sometimes this doesn't get set through right...

		if ( ! SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.HaveConfirmedProfile() ) {
			// Until the profile is confirmed, DisplayName is used instead of Name.
			playerDisplayName = localPlayer.DisplayName;
		}

		// Add previously sent data to chat log
		SystemInterface.ChatLogWorker.MessageReceived( playerID, message, tickTime, playerPSNID, playerUUID, playerDisplayName, playerSlotID );

		// Send message to console
		SystemInterface.ConsoleConnectivityWorker.SendChatLogMessage( message );

		// Clear current mesasge ready to send another
		SystemInterface.ChatLogWorker.ClearMessage();


		// record telemetry
		SystemInterface.TelemetryWorker.SendChatMessageEvent( "Send", "Text" );
	}

	public void ProcessRequest( ChatLogUpdateMessageRequest zR ) {
		SystemInterface.ChatLogWorker.UpdateMessage( zR.Message );
	}

	public void ProcessRequest( ChatLogShowFullRequest zR ) {
		SystemInterface.GuiController.Overlays.ChatLogController.ShowFullLog();

		// Ensure hide the return to play warning (this overlay can still be used on results screen, as well as in theatre mode ...)
		SystemInterface.GuiController.Overlays.ChatLogController.SetReturnToGameWarningVisibility( false );
	}

	public void ProcessRequest( ChatLogShowLatestOnlyRequest zR ) {
		SystemInterface.GuiController.Overlays.ChatLogController.ShowLatestOnly();
	}

	public void ProcessRequest( ChatLogSendAudioMessageRequest zR ) {
		SystemInterface.ConsoleConnectivityWorker.SendChatLogAudioMessage( zR.Recording );

		SystemInterface.TelemetryWorker.SendChatMessageEvent( "Send", "Audio" );
	}

	public void ProcessRequest( ChatLogAudioMessageRequest zR ) {
		switch ( zR.Type ) {
		case ChatLogAudioMessageRequest.eType.START_RECORDING:
			StartRecordingAudioMessage();
			break;
		case ChatLogAudioMessageRequest.eType.STOP_RECORDING:
			StopRecordingAudioMessage();
			break;
		case ChatLogAudioMessageRequest.eType.CANCEL_RECORDING:
			CancelRecordingAudioMessage();
			break;
		}
	}

	private void StartRecordingAudioMessage() {
		if ( ! SingletonMonoBehaviour<SoundRecorder>.Instance.CanStartRecording() ) {
			SystemInterface.ChatLogWorker.RecordingStarted();	// Change state briefly so animation works and we don't need to duplicate the animation logic
			SystemInterface.ChatLogWorker.RecordingCancelled(); // Quick cancel of recording since there is no free recording slot available to record in (limit used to preventing lag)
			return;
		}

		// The recorder starts before the chat log state changes, so the state only shows recording
		// once a recording actually exists.
		SingletonMonoBehaviour<SoundRecorder>.Instance.StartNewRecording();
		SystemInterface.ChatLogWorker.RecordingStarted();
	}

	private void StopRecordingAudioMessage() {
		// Stop and cancel both change the recorder first and then update the chat log state.
		SingletonMonoBehaviour<SoundRecorder>.Instance.StopCurrentRecording();
		SystemInterface.ChatLogWorker.RecordingStopped();
	}

	private void CancelRecordingAudioMessage() {
		SingletonMonoBehaviour<SoundRecorder>.Instance.CancelCurrentRecording();
		SystemInterface.ChatLogWorker.RecordingCancelled();
	}
}
