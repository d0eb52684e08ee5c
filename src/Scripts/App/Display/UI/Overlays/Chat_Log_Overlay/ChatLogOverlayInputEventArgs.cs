/*
 * Chat log overlay input event asking to show the full log, show only the latest messages, or
 * toggle between them. The sealed handshake routes it to the handler overload for this type.
 */
using System;
using UnityEngine;

public class ChatLogOverlayInputEventArgs : ChatLogOverlayUserInputEventArgs
{
    #region local

    public enum eType
    {
        SHOW_FULL,
        SHOW_LATEST_ONLY,
        TOGGLE
    }

    #endregion

    #region Constructor

    public ChatLogOverlayInputEventArgs(eType zType)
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
