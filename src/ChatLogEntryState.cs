/// <summary>
/// Record of one chat message: its log index, sender id, PSN id, UUID and name, slot, text, and two
/// tick timestamps. SentTimestamp comes from the sender, and ReceivedTimestamp is taken locally
/// when ChatLogController logs the message. Every field is set once in the constructor and exposed
/// only through getters, so entries can't be changed after they are added.
/// </summary>
public class ChatLogEntryState
{
	private int index;
	private string message;
	private int playerid;
	private long senttimestamp;
	private long receivedtimestamp;
	private string playerPSNID;
	private string playerUUID;
	private string playerName;
	private int slotId;

	public ChatLogEntryState(int zIndex, int zPlayerId, string zMessage, long zSentTimestamp, long zReceivedTimestamp, string zPlayerPSNID, string zPlayerUUID, string zPlayerName, int zSlotId )
	{
		index = zIndex;
		playerid = zPlayerId;
		message = zMessage;
		senttimestamp = zSentTimestamp;
		receivedtimestamp = zReceivedTimestamp;
		playerPSNID = zPlayerPSNID;
		playerUUID = zPlayerUUID;
		playerName = zPlayerName;
		slotId = zSlotId;
	}

	//////////////////////
	// PROPERTIES
	//////////////////////

	public int Index
	{
		get { return this.index; }
	}

	public string Message
	{
		get { return this.message; }
	}

	public int PlayerId
	{
		get { return this.playerid; }
	}

	public long SentTimestamp
	{
		get { return this.senttimestamp; }
	}

	public long ReceivedTimestamp
	{
		get { return this.receivedtimestamp; }
	}

	public string PlayerPSNID
	{
		get { return this.playerPSNID; }
	}

	public string PlayerUUID
	{
		get
		{
			return this.playerUUID;
		}
	}

	public string PlayerName
	{
		get
		{
			return this.playerName;
		}
	}

	public int SlotId
	{
		get
		{
			return this.slotId;
		}
	}
}
