/*
 * Chat log overlay input event that asks the handler to start, stop or cancel recording an audio
 * message. The sealed handshake dispatches to the ChatLogOverlayInputHandler overload for this
 * type, and subclasses cannot reroute it.
 */
using System;
using UnityEngine;

public class ChatLogOverlayAudioMessageInputEventArgs : ChatLogOverlayUserInputEventArgs
{
    #region local

    public enum eType
    {
        START_RECORDING_AUDIO_MESSAGE,
        STOP_RECORDING_AUDIO_MESSAGE,
        CANCEL_RECORDING_AUDIO_MESSAGE
    }

    #endregion

    #region Constructor

    public ChatLogOverlayAudioMessageInputEventArgs(eType zType)
    {
        Type = zType;
    }

    #endregion

    #region Properties

    public eType Type { get; private set; }

    #endregion

    #region Public Methods

    public sealed override void PerformInputHandlerHandshake(ChatLogOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    #endregion
}
