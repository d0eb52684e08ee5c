/// <summary>
/// Chat-log event carrying one incoming message: sender id, text, timestamp, PSN id, UUID, display
/// name and slot, all set once by the constructor. Its handshake calls the ChatLogInputHandler
/// overload for this type.
/// </summary>
public class ChatLogMessageReceivedEventArgs : ChatLogEventArgs
{
	public int PlayerId { get; private set; }
	public string Message { get; private set; }
	public long TickTimestamp { get; private set; }
	public string PSNID { get; private set; }
	public string PlayerUUID { get; private set; }
	public string DisplayName { get; private set; }
	public int SlotId { get; private set; }

	public ChatLogMessageReceivedEventArgs( int zPlayerId, string zMessage, long zTimestamp, 
		string zPSNID, string zPlayerUUID, string zDisplayName, int zSlotId )
	{
		PlayerId = zPlayerId;
		Message = zMessage;
		TickTimestamp = zTimestamp;
		PSNID = zPSNID;
		PlayerUUID = zPlayerUUID;
		DisplayName = zDisplayName;
		SlotId = zSlotId;
	}

	public override void PerformInputHandlerHandshake(ChatLogInputHandler zEventHandler)
	{
		zEventHandler.HandleEvent(this);
	}
}
