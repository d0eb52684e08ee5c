/*
 * A chat request with no fields, dispatched by type to the matching ProcessRequest overload of
 * ChatLogRequestProcessor.
 */
using UnityEngine;

public class ChatLogShowLatestOnlyRequest : ChatLogRequest
{
    public ChatLogShowLatestOnlyRequest()
    {
    }

    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
