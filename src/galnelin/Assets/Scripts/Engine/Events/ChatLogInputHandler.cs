/// <summary>
/// Turns chat log events into SystemInterface requests: a received text message with all of its
/// sender fields and slot, or a recording to send.
/// </summary>
public class ChatLogInputHandler : InputHandler
{
	public void HandleEvent(ChatLogMessageReceivedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ChatLogReceiveTextMessageRequest(zE.PlayerId, zE.Message, zE.TickTimestamp, zE.PSNID, zE.PlayerUUID, zE.DisplayName, zE.SlotId));
	}

	public void HandleEvent(ChatLogSendAudioMessageEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ChatLogSendAudioMessageRequest(zE.Recording));
	}
}
