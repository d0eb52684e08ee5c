/*
 * Applies chat-log changes to the ChatLogState held in the global app state. It writes through
 * IWritableChatLogState because the public state properties are read-only. It appends received
 * messages with sequential log ids, tracks the text being typed, and moves the recording flag and
 * result through start, stop and cancel. It keeps no state of its own; each call fetches the state
 * from StateManager again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatLogController
{
	private IWritableChatLogState WritableState
	{
		get { return State; }
	}

	private ChatLogState State
	{
		get { return SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState; }
	}

	public void MessageReceived(int zPlayerId, string zMessage, long zTimestamp, 
		string zPlayerPSNID, string zPlayerUUID, string zName, int zSlotId )
	{
		// The id is read before the increment; the counter starts at 1, so the first logged
		// message gets index 1 and the next gets 2.
		int logId = WritableState.OngoingChatLogIndex;
		++WritableState.OngoingChatLogIndex;

		// Local receive time in DateTime ticks; zTimestamp, the sender's value, is stored
		// separately as the sent time.
		long receivedTimestamp = DateTime.Now.Ticks;
		ChatLogEntryState newEntry = new ChatLogEntryState(logId, zPlayerId, zMessage, zTimestamp, receivedTimestamp, zPlayerPSNID, zPlayerUUID, zName, zSlotId);

		// The writable Log returns the live list, so this Add changes the state directly.
		List<ChatLogEntryState> mutableLog = WritableState.Log;
		mutableLog.Add(newEntry);

		// Name data is refreshed on every message, so the latest name and PSN id for a UUID
		// replace older ones.
		WritableState.SetPlayerNameData( zPlayerUUID, zName, zPlayerPSNID );
	}

	public void UpdateMessage(string zMessage)
	{
		WritableState.CurrentMessage = zMessage;
	}

	public void ClearMessage()
	{
		WritableState.CurrentMessage = string.Empty;
	}

	public void RecordingStarted()
	{
		WritableState.Recording = true;
		WritableState.LastMessageResult = ChatLogState.eChatLogAudioMessageResult.NONE;
	}

	public void RecordingStopped()
	{
		WritableState.Recording = false;
		// Setting the result also stamps the state-change time, which ChatLogWorker uses to reset
		// it to NONE after its delay.
		WritableState.LastMessageResult = ChatLogState.eChatLogAudioMessageResult.SUCCESS;
		SetTimeSinceLastRecorded();
	}

	public void RecordingCancelled()
	{
		WritableState.Recording = false;
		WritableState.LastMessageResult = ChatLogState.eChatLogAudioMessageResult.FAILURE;
	}

	public void SetTimeSinceLastRecorded()
	{
		// Stores the current Time.time, a moment rather than an elapsed span.
		WritableState.TimeSinceLastRecorded = UnityEngine.Time.time;
	}

	public void ResetLastRecordingResult()
	{
		WritableState.LastMessageResult = ChatLogState.eChatLogAudioMessageResult.NONE;
	}
}
