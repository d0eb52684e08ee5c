/*
 * A chat request with no data. Its type alone selects its ProcessRequest overload on the chat
 * processor.
 */
using UnityEngine;

public class ChatLogShowFullRequest : ChatLogRequest
{
    public ChatLogShowFullRequest()
    {
    }

    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
