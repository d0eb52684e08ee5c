/*
 * Holds a party game's chat log: the message entries, the next log id, the text being composed,
 * the audio-recording status, each player's names and portrait thumbnail ids. Readers get
 * read-only views through the public properties. All writes go through the explicitly implemented
 * IWritableChatLogState members, so a caller must hold the interface to change anything. Setting
 * LastMessageResult that way also stamps TimeOfLastStateChange, which drives the timed reset in
 * ChatLogWorker. Portrait lookup falls back to debug portraits by slot when no usable thumbnail is
 * stored.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using UnityEngine;

public class ChatLogState : IWritableChatLogState
{
	public enum eChatLogAudioMessageResult
	{
		NONE,
		SUCCESS,
		FAILURE
	}

	private ChatLogState.eChatLogAudioMessageResult lastMessageResult;
	private bool recording;
	private float timeSinceLastRecorded;
	private float timeOfLastStateChange;

	private List<ChatLogEntryState> log = new List<ChatLogEntryState>();
	/// <summary>
	/// Starts at 1, so the first entry ChatLogController logs gets index 1.
	/// </summary>
	private int ongoingChatLogIndex = 1;
	private string currentMessage = string.Empty;

	/// <summary>
	/// Searched linearly by UUID; SetPlayerNameData keeps at most one entry per UUID.
	/// </summary>
	private List<ChatLogNameData> nameData = new List<ChatLogNameData>();

	/// <summary>
	/// Maps a player UID to the GUID of a thumbnail texture held by DebugTextureProvider.
	/// </summary>
	private Dictionary<string, string> playerPortraitThumbnails = new Dictionary<string, string>();

	public ChatLogState()
	{
	}

	////////////////////////////////
	// PROPERTIES
	////////////////////////////////

	public ReadOnlyCollection<ChatLogEntryState> Log
	{
		// AsReadOnly wraps the live list, so the view shows later additions but can't be used to
		// change them.
		get { return this.log.AsReadOnly(); }
	}

	public int OngoingChatLogIndex
	{
		get { return this.ongoingChatLogIndex; }
	}

	public string CurrentMessage
	{
		get { return this.currentMessage; }
	}

	public ChatLogState.eChatLogAudioMessageResult LastMessageResult
	{
		get { return this.lastMessageResult; }
	}

	public bool Recording
	{
		get { return this.recording; }
	}

	public float TimeSinceLastRecorded
	{
		get { return this.timeSinceLastRecorded; }
	}

	public float TimeOfLastStateChange
	{
		get { return this.timeOfLastStateChange; }
	}

	////////////////////////////////
	// PROPERTIES (Interface)
	////////////////////////////////

	List<ChatLogEntryState> IWritableChatLogState.Log
	{
		// The interface getter hands out the live list, and the setter replaces it outright.
		get { return this.log; }
		set { this.log = value; }
	}

	int IWritableChatLogState.OngoingChatLogIndex
	{
		get { return this.ongoingChatLogIndex; }
		set { this.ongoingChatLogIndex = value; }
	}

	string IWritableChatLogState.CurrentMessage
	{
		get { return this.currentMessage; }
		set { this.currentMessage = value; }
	}

	eChatLogAudioMessageResult IWritableChatLogState.LastMessageResult
	{
		get { return this.lastMessageResult; }
		set
		{
			this.lastMessageResult = value;
			// The time is stamped on every set, even when the value is unchanged, which restarts
			// the reset delay.
			this.timeOfLastStateChange = Time.time;
		}
	}

	bool IWritableChatLogState.Recording
	{
		get { return this.recording; }
		set { this.recording = value; }
	}

	float IWritableChatLogState.TimeSinceLastRecorded
	{
		get { return this.timeSinceLastRecorded; }
		set { this.timeSinceLastRecorded = value; }
	}

	void IWritableChatLogState.SetPlayerNameData( string zPlayerUUID, string zPlayerName, string zPlayerPsnName )
	{
		// Updating in place keeps one entry per UUID; matching uses ordinal string equality.
		for (int i = 0; i < this.nameData.Count; i++)
		{
			if (this.nameData[i].playerUUID == zPlayerUUID)
			{
				// update existing entry
				this.nameData[i].playerName = zPlayerName;
				this.nameData[i].playerPsnName = zPlayerPsnName;
				return;
			}
		}

		// if here, new entry
		ChatLogNameData newData = new ChatLogNameData
		{
			playerUUID = zPlayerUUID,
			playerName = zPlayerName,
			playerPsnName = zPlayerPsnName
		};

		this.nameData.Add(newData);
	}

	///////////////////////
	// METHODS
	///////////////////////

	public Texture2D GetPlayerPortrait(string zPlayerUID, int zSlotId)
	{
		// The stored thumbnail is used only when both checks pass: a thumbnail exists for the UID
		// and the profile is confirmed.
		bool localPortraitExistsForPlayer = true;
		// try for the stored thumbnail first
		if (!this.playerPortraitThumbnails.ContainsKey( zPlayerUID ))
		{
			localPortraitExistsForPlayer = false;
		}

		if (!SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.HaveConfirmedProfile())
		{
			localPortraitExistsForPlayer = false;
		}

		if (localPortraitExistsForPlayer)
		{
			string thumbnailGUID = this.playerPortraitThumbnails[zPlayerUID];
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(thumbnailGUID).Texture2D;
		}

		// look the player up to get their slot Id
		PlayerDetailState player = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailStateFromUUID(zPlayerUID);
		if (player != null)
		{
			// The slot from the current player details overrides the passed zSlotId. For example,
			// AddFakeMessage passes -1, and the player's real slot replaces it when the UUID is
			// found.
			zSlotId = player.SlotId;
		}

		// otherwise fall back to debug portraits
		return ChatLogDebug.GetPlayerPortrait(zSlotId);
	}

	string IWritableChatLogState.SetPlayerPortraitGUID( string zPlayerUID, string zImageGUID )
	{
		string oldImageGUID = null;
		// Returns the replaced GUID, or null on the first set, so the caller can release the old
		// texture.
		if (this.playerPortraitThumbnails.ContainsKey( zPlayerUID ))
		{
			oldImageGUID = this.playerPortraitThumbnails[zPlayerUID];
			this.playerPortraitThumbnails[zPlayerUID] = zImageGUID;
		}
		else
		{
			this.playerPortraitThumbnails.Add( zPlayerUID, zImageGUID );
		}

		return oldImageGUID;
	}

	public string GetPlayerName( string zPlayerUUID )
	{
		// The first match wins; an unknown UUID yields an empty string rather than null.
		for (int i = 0; i < this.nameData.Count; i++)
		{
			if (this.nameData[i].playerUUID == zPlayerUUID)
			{
				return this.nameData[i].playerName;
			}
		}

		return string.Empty;
	}

	public string GetPlayerPsnName( string zPlayerUUID )
	{
		for (int i = 0; i < this.nameData.Count; i++)
		{
			if (this.nameData[i].playerUUID == zPlayerUUID)
			{
				return this.nameData[i].playerPsnName;
			}
		}

		return string.Empty;
	}

	// CLASSES

	public class ChatLogNameData
	{
		public string playerUUID;
		public string playerName;
		public string playerPsnName;
	}
}
