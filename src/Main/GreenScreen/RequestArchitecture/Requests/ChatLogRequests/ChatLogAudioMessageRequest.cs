/// <summary>
/// Carries one of three recording actions, start, stop or cancel, as a nested eType fixed at
/// construction, and dispatches to the chat log request processor.
/// </summary>
public class ChatLogAudioMessageRequest : ChatLogRequest
{
    public enum eType
    {
        START_RECORDING,
        STOP_RECORDING,
        CANCEL_RECORDING
    }

    public ChatLogAudioMessageRequest.eType Type { get; private set; }

    public ChatLogAudioMessageRequest(ChatLogAudioMessageRequest.eType zType)
        : base()
    {
        this.Type = zType;
    }

    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
