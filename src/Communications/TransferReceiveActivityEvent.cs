/// <summary>
/// Transfer id and sender id, both starting at -1.
/// </summary>
public class TransferReceiveActivityEvent
{
	public int transferID = -1;
	public int senderID = -1;
}
