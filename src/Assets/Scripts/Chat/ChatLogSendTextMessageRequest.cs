/*
 * A chat request with no data. Its type alone tells the chat processor which handler to run.
 */
using UnityEngine;

public class ChatLogSendTextMessageRequest : ChatLogRequest
{
    public ChatLogSendTextMessageRequest()
    {

    }

    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
