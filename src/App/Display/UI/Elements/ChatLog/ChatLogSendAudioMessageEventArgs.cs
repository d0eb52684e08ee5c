/*
 * Carries a finished SoundRecording as a chat log event. PerformInputHandlerHandshake passes the
 * args back to the ChatLogInputHandler, so that handler's HandleEvent overload for this type runs.
 */
using UnityEngine;

public class ChatLogSendAudioMessageEventArgs : ChatLogEventArgs
{

    #region Constructor

    public ChatLogSendAudioMessageEventArgs(SoundRecording zRecording)
    {
        Recording = zRecording;
    }
    #endregion

    #region Properties
    public SoundRecording Recording { get; private set; }
    #endregion

    #region Public Methods

    public override void PerformInputHandlerHandshake(ChatLogInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }

    #endregion
}
