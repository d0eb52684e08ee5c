/*
 * A chat request holding one SoundRecording. Its handshake passes the request to the
 * ChatLogRequestProcessor overload for its own type.
 */
using UnityEngine;

public class ChatLogSendAudioMessageRequest : ChatLogRequest
{
    public ChatLogSendAudioMessageRequest(SoundRecording zRecording)
    {
        Recording = zRecording;
    }

    public SoundRecording Recording { get; private set; }

    public override void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
