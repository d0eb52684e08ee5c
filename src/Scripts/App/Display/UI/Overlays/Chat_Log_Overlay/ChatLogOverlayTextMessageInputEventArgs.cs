/*
 * Chat log overlay input event for text entry: the keyboard opened or closed, the text changed, or
 * the message was confirmed. The current text is in Message, which defaults to an empty string
 * when omitted.
 */
using System;
using UnityEngine;

public class ChatLogOverlayTextMessageInputEventArgs : ChatLogOverlayUserInputEventArgs
{
    #region local

    public enum eType
    {
        KEYBOARD_OPEN,
        MESSAGE_CHANGED,
        KEYBOARD_CLOSED,
        CONFIRM_MESSAGE,
    }

    #endregion

    #region Constructor

    public ChatLogOverlayTextMessageInputEventArgs(eType zType, string zMessage = "")
    {
        Message = zMessage;
        Type = zType;
    }

    #endregion

    #region Properties

    public eType Type { get; private set; }

    public string Message { get; private set; }

    #endregion

    #region Public Methods

    public sealed override void PerformInputHandlerHandshake(ChatLogOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    #endregion
}
