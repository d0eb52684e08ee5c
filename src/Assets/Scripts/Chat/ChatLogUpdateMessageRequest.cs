/*
 * A chat request carrying one message string, fixed at construction, which the chat processor
 * receives through its overload for this type.
 */
using UnityEngine;

public class ChatLogUpdateMessageRequest : ChatLogRequest
{
    public ChatLogUpdateMessageRequest(string zMessage)
    {
        Message = zMessage;
    }

    public string Message { get; private set; }

    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
