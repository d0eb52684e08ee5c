/*
 * Carries an incoming chat text message with the sender's ids, display name, slot and tick
 * timestamp. All of these are set once in the constructor and are read-only afterwards.
 */
using UnityEngine;

public class ChatLogReceiveTextMessageRequest : ChatLogRequest
{
    public ChatLogReceiveTextMessageRequest(int zPlayerId, string zMessage, long zTickTimestamp, string zPSNID, string zPlayerUUID, string zName, int zSlotId)
    {
        PlayerId = zPlayerId;
        Message = zMessage;
        TickTimestamp = zTickTimestamp;
        PSNID = zPSNID;
        PlayerUUID = zPlayerUUID;
        DisplayName = zName;
        SlotId = zSlotId;
    }

    public int PlayerId { get; private set; }
    public string Message { get; private set; }
    public long TickTimestamp { get; private set; }
    public string PSNID { get; private set; }
    public string PlayerUUID { get; private set; }
    public string DisplayName { get; private set; }
    public int SlotId { get; private set; }

    /// <summary>
    /// Passing this as the concrete class lets overload resolution pick the chat processor's
    /// handler for received text messages.
    /// </summary>
    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
