/*
 * Persists debug session details in PlayerPrefs, together with the session ID they belong to: the
 * local player ID, portrait ID, card, name, server IP and server name. Start loads whatever is
 * stored into an in-memory DebugData. Each Save method updates one field and then writes every
 * field back. LoadOldSessionData keeps the stored player values only when the supplied session ID
 * matches the stored one. Otherwise it deletes the stored portrait image, clears the texture
 * provider and resets the values. In both cases it then records the new session as current.
 */
using UnityEngine;

public class DebugGameDataSaveAndLoad: SingletonMonoBehaviour<DebugGameDataSaveAndLoad>
{

	/// <summary>
	/// These constants are PlayerPrefs keys; the properties below only return them.
	/// </summary>
	const string SESSION_ID = "SESSION_ID";

	//save/load Values
	const string OLD_SERVER_IP		= "OLD_SERVER_IP";
	const string OLD_SERVER_NAME	= "OLD_SERVER_NAME";

	const string OLD_PLAYER_ID		= "OLD_PLAYER_ID";
	const string OLD_PORTRAIT_ID	= "OLD_PORTRAIT_ID";
	const string OLD_CARD			= "OLD_CARD";
	const string OLD_NAME			= "OLD_NAME";

	string SessionId
	{
		get
		{
			return SESSION_ID;
		}
	}
	string OldPlayerId
	{
		get
		{
			return OLD_PLAYER_ID;
		}
	}
	string OldPortraitId
	{
		get
		{
			return OLD_PORTRAIT_ID;
		}
	}
	string OldCard
	{
		get
		{
			return OLD_CARD;
		}
	}
	string OldName
	{
		get
		{
			return OLD_NAME;
		}
	}
	string OldIP
	{
		get
		{
			return OLD_SERVER_IP;
		}
	}
	string OldServerName
	{
		get
		{
			return OLD_SERVER_NAME;
		}
	}
	public class DebugData
	{
		public string SessionId = string.Empty;
		/// <summary>
		/// -1 marks no stored player, matching the default used by the PlayerPrefs reads.
		/// </summary>
		public int PlayerId = -1;
		public string PortraitId = string.Empty;
		public string Card = string.Empty;
		public string Name = string.Empty;

		public string ServerIP = string.Empty;
		public string ServerName = string.Empty;
	}


	DebugData debugData = new DebugData();

	void Start()
	{
		LoadSessionData();
	}

	public string LoadOldSessionId()
	{
		// Returned when no session ID has been stored yet.
		string defaultId = "debug_session_id";
		return PlayerPrefs.GetString(SessionId, defaultId);
	}

	public string LoadOldServerIP()
	{
		string defaultIp = "1.1.1.1";
		return PlayerPrefs.GetString(OldIP, defaultIp);
	}

	public string LoadOldServerName()
	{
		string defaultServerName = "ps4";
		return PlayerPrefs.GetString(OldServerName, defaultServerName);
	}

	public void LoadOldSessionData(string zSessionId)
	{
		bool bMustMatch = true;

		//clear previous data if this is a new session
		debugData.SessionId = zSessionId;
		// Read with an empty default, unlike LoadOldSessionId, so on a first run a non-empty
		// session ID never matches and takes the clearing path.
		string previousSessionId = PlayerPrefs.GetString(SessionId, string.Empty);
		bool bMatches = true;

		// bMustMatch is always true here, so bMatches is just the comparison. Example: stored A
		// and new A keeps the player values; stored A and new B clears them.
		if(bMustMatch)
		{
			bMatches = previousSessionId == zSessionId;
		}
		
		if(bMatches)
		{
			debugData.PlayerId = PlayerPrefs.GetInt(OldPlayerId, -1);
			debugData.PortraitId = PlayerPrefs.GetString(OldPortraitId, string.Empty);
			debugData.Card = PlayerPrefs.GetString(OldCard, string.Empty);
			debugData.Name = PlayerPrefs.GetString(OldName, string.Empty);
		}
		else
		{
			//clear data
			string portraitId = PlayerPrefs.GetString(OldPortraitId, string.Empty);
			// The portrait ID is read from PlayerPrefs rather than debugData, so the previous
			// session's image is the one deleted.
			if(!string.IsNullOrEmpty(portraitId))
			{
				DebugTextureOnDiskProvider.DeleteImage(portraitId);
			}

			DebugTextureProvider.Instance.Clear();
			debugData.PlayerId = -1;
			debugData.PortraitId = string.Empty;
			debugData.Card = string.Empty;
			debugData.Name = string.Empty;
		}

		// The new session ID is written even after clearing, so a later call with the same ID
		// matches and keeps the values.
		SaveThisSessionData();//as store that this is now the latest session
	}

	/// <summary>
	/// Writes every key, not just the changed one, then flushes with PlayerPrefs.Save. ServerIP and
	/// ServerName come from debugData, so they keep what Start loaded unless SaveServerIP or
	/// SaveServerName changed them.
	/// </summary>
	void SaveThisSessionData()
	{
		PlayerPrefs.SetInt(OldPlayerId, debugData.PlayerId);
		PlayerPrefs.SetString(OldCard, debugData.Card);
		PlayerPrefs.SetString(SessionId, debugData.SessionId);
		PlayerPrefs.SetString(OldPortraitId, debugData.PortraitId);
		PlayerPrefs.SetString(OldName, debugData.Name);
		PlayerPrefs.SetString(OldIP, debugData.ServerIP);
		PlayerPrefs.SetString(OldServerName, debugData.ServerName);

		PlayerPrefs.Save();
	}
		
	void LoadSessionData()
	{
		// Replaces debugData wholesale. Session ID, IP and server name fall back to the non-empty
		// defaults of the Load methods.
		debugData = new DebugData();
		debugData.PlayerId = PlayerPrefs.GetInt(OldPlayerId, -1);
		debugData.Card = PlayerPrefs.GetString(OldCard, string.Empty);
		debugData.PortraitId = PlayerPrefs.GetString(OldPortraitId, string.Empty);
		debugData.Name = PlayerPrefs.GetString(OldName, string.Empty);

		debugData.SessionId = LoadOldSessionId();
		debugData.ServerIP = LoadOldServerIP();
		debugData.ServerName = LoadOldServerName();
	}

	public int GetOldPlayerId()
	{
		return debugData.PlayerId;
	}

	public string GetOldPortraitId()
	{
		return debugData.PortraitId;
	}

	public string GetOldCardId()
	{
		return debugData.Card;
	}

	public string GetOldPlayerName()
	{
		return debugData.Name;
	}

	public void SaveLocalPlayerID()
	{
		StateManager sManager = StateManager.Instance;
		debugData.PlayerId = sManager.AppState.PartyGameState.LocalPlayerId;
		SaveThisSessionData();
	}

	public void SavePortraitID(string zPortraitId)
	{
		debugData.PortraitId = zPortraitId;		
		SaveThisSessionData();
	}

	public void SaveCardId()
	{
		StateManager sManager = StateManager.Instance;
		var player = sManager.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		// With no local player, an empty card is stored.
		if(player == null)
		{
			debugData.Card = string.Empty;
		}
		else
		{
			debugData.Card = player.CardId;
		}
		SaveThisSessionData();
	}
	
	public void SaveLocalPlayerName()
	{
		StateManager sManager = StateManager.Instance;
		debugData.Name = sManager.AppState.PartyGameState.LocalPlayerName;
		SaveThisSessionData();
	}

	public void SaveServerIP(string zServerIP)
	{
		debugData.ServerIP = zServerIP;		
		SaveThisSessionData();
	}

	public void SaveServerName(string zServerName)
	{
		debugData.ServerName = zServerName;		
		SaveThisSessionData();
	}
}
