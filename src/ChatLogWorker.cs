/*
 * Scene component that drives the chat log each frame and forwards chat input to a
 * ChatLogController. Start must run before the input methods because it creates that controller
 * and the playback cheat. While recording or in a party game, Update notices when SoundRecorder
 * stops and marks the recording stopped. It hands each ready recording out as
 * ChatLogSendAudioMessageEventArgs, then plays it back or destroys it. It also clears a SUCCESS or
 * FAILURE result after postRecordingDelay. While a playback is running, dispatch and that reset
 * wait.
 */
using System.Collections;
using System;
using UnityEngine;

public class ChatLogWorker : MonoBehaviour
{
	private ChatLogController controller;

	/// <summary>
	/// Used only to play recordings back when the playback cheat is on.
	/// </summary>
	[SerializeField]
	private AudioSource audioSource;	// for debugging

	/// <summary>
	/// Seconds a SUCCESS or FAILURE result stays before Update resets it to NONE.
	/// </summary>
	[SerializeField]
	private float postRecordingDelay;

	private CheatBool playCompletedSounds;
	/// <summary>
	/// Set by PlaySound and cleared by CoStopPlayback; while true, Update stops after the
	/// recording-state check.
	/// </summary>
	private bool playingSound;

	protected WrappedEvent<ChatLogEventArgs> chatLogEvent = new WrappedEvent<ChatLogEventArgs>();

	///////////////////
	// PROPERTIES
	///////////////////

	public IListenableEvent<ChatLogEventArgs> ChatLogEvent
	{
		get { return chatLogEvent; }
	}

	private IWritableChatLogState Writable
	{
		get { return SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState; }
	}

	private ChatLogState State
	{
		get { return SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState; }
	}

	////////////////////
	// EVENT TRIGGERS
	////////////////////

	private void Start()
	{
		controller = new ChatLogController();

		playCompletedSounds = new CheatBool( "Debug/ChatLog/PlayRecordedSounds", false );
		
		StaticCheatObject.RegisterForCheat( "Debug/ChatLog/ReceiveTextMessage", AddFakeMessage, KeyCode.None );
	}

	private void Update()
	{
		// Recording alone keeps the loop running outside a party game, so a stop is still noticed.
		if (!State.Recording && !SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			return;
		}

		bool recordingInProgress = SingletonMonoBehaviour<SoundRecorder>.Instance.IsRecording();

		// detect change in recording state
		if (State.Recording && !recordingInProgress)
		{
			// The state says recording but the recorder has stopped, so this marks SUCCESS and
			// stamps the time, the same as an explicit stop.
			RecordingStopped();
		}

		// Returning here also postpones clearing the last result until playback ends.
		if (playingSound)
		{
			return;
		}

		// Check for dispatchable audio
		SoundRecording dispatchable = SingletonMonoBehaviour<SoundRecorder>.Instance.GetRecordingReadyForSending();

		// At most one ready recording is taken per frame.
		if (dispatchable != null)
		{
			// Listeners get the recording before it is played back or destroyed in this same call.
			this.chatLogEvent.Trigger(new ChatLogSendAudioMessageEventArgs(dispatchable));

			if (playCompletedSounds.Value)
			{
				PlaySound(dispatchable);
			}
			else
			{
				SingletonMonoBehaviour<SoundRecorder>.Instance.RemoveAndDestroyRecording(dispatchable);
			}
		}

		switch (State.LastMessageResult)
		{
			case ChatLogState.eChatLogAudioMessageResult.SUCCESS:
			case ChatLogState.eChatLogAudioMessageResult.FAILURE:

				// Example: with a delay of 2 and a change at 10.0, the check at 12.1 finds 2.1,
				// which is over 2, so the result resets to NONE.
				float timeSinceStateChange = Time.time - State.TimeOfLastStateChange;
				if (timeSinceStateChange > postRecordingDelay)
				{
					Writable.LastMessageResult = ChatLogState.eChatLogAudioMessageResult.NONE;
				}
				break;
		}
	}


	///////////////////////
	// INPUT HANDLING
	///////////////////////

	public void MessageReceived(int zPlayerId, string zMessage, long zTimestamp,
		string zPSNID, string zPlayerUUID, string zName, int zSlotId )
	{
		controller.MessageReceived( zPlayerId, zMessage, zTimestamp, zPSNID, zPlayerUUID, zName, zSlotId );
	}

	public void UpdateMessage(string zMessage)
	{
		controller.UpdateMessage(zMessage);
	}

	public void ClearMessage()
	{
		controller.ClearMessage();
	}

	public void RecordingStarted()
	{
		controller.RecordingStarted();
	}

	public void RecordingStopped()
	{
		controller.RecordingStopped();
	}

	public void RecordingCancelled()
	{
		controller.RecordingCancelled();
	}


	public void UpdatePlayerPortraitThumbnail( string zPlayerUID, string zImageGUID )
	{
		string oldThumbnailID = Writable.SetPlayerPortraitGUID( zPlayerUID, zImageGUID );
		
		// Only a replaced thumbnail is scheduled for removal; on a first set the returned id is
		// null and nothing is removed.
		if (!string.IsNullOrEmpty( oldThumbnailID ))
		{
			// the replaced thumbnail is removed after a delay
			int delayBeforeRemoval = 30;
			SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture(oldThumbnailID, delayBeforeRemoval, false);
		}
	}

	private void PlaySound(SoundRecording recording)
	{
		playingSound = true;

		// Decoding is started here; the coroutine then polls once per frame until the state leaves
		// DECODING.
		recording.Decode();

		StartCoroutine( CoWaitForDecode( recording ) );
	}

	private IEnumerator CoWaitForDecode(SoundRecording recording)
	{
		while (recording != null && recording.DecodingState == SoundRecording.eSoundRecordingDecodingState.DECODING)
		{
			yield return new WaitForEndOfFrame();
		}

		if (recording == null)
		{
			yield break;
		}

		if (recording.DecodingState == SoundRecording.eSoundRecordingDecodingState.FINISHED_DECODING)
		{
			float[] clipFloats = recording.GetClipFloats();

			// Builds a mono clip with one sample per float and the original clip's frequency, then
			// copies the samples in.
			AudioClip clip = AudioClip.Create("test", clipFloats.Length, 1, recording.Clip.frequency, false);
			clip.SetData(clipFloats, 0);

			this.audioSource.clip = clip;
			this.audioSource.Play();

			// The recording is destroyed right after playback starts, since the clip already holds
			// its samples.
			StartCoroutine( this.CoStopPlayback( recording ) );

			SingletonMonoBehaviour<SoundRecorder>.Instance.RemoveAndDestroyRecording(recording);
		}
	}

	private void DecodingCompleted()
	{
	}

	private IEnumerator CoStopPlayback(SoundRecording recording)
	{
		// Playback is cut after a fixed 5 seconds whatever the clip length, and only then does
		// dispatch resume.
		yield return new WaitForSeconds( 5.0f );

		this.audioSource.Stop();
		this.audioSource.clip = null;

		playingSound = false;
	}

	private void AddFakeMessage()
	{
		int MAX_ID = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetNumPlayers();
		int MIN_ID = 1;
		// The int overload of Random.Range excludes the maximum, hence the +1. For example, 4
		// players give ids 1 to 4.
		int zPlayerId = UnityEngine.Random.Range(MIN_ID, MAX_ID + 1);
		PlayerDetailState pidstate = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(zPlayerId);
		if (pidstate == null)
		{
			return;
		}

		string zMessage = "Bah that was a rubbish joker, yo yo yo.";
		long zTimestamp = DateTime.Now.Ticks - 1;
		string zPSNID = pidstate.PsnName;
		string zPlayerUUID = pidstate.PlayerUUID;
		string zName = pidstate.Name;
		// A slot of -1 leaves GetPlayerPortrait to find the real slot through the UUID.
		int zSlotId = -1;

		MessageReceived( zPlayerId, zMessage, zTimestamp, zPSNID, zPlayerUUID, zName, zSlotId );
	}
}
