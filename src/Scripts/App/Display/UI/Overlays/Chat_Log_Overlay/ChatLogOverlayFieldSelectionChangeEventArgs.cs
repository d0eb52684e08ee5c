/*
 * Chat log overlay input event reporting that the text field became selected or deselected. The
 * handshake sends it to the handler overload for this type.
 */
using UnityEngine;

public class ChatLogOverlayFieldSelectionChangeEventArgs : ChatLogOverlayUserInputEventArgs
{
    #region Constructor

    public ChatLogOverlayFieldSelectionChangeEventArgs(eChatLogInputSelectedState zState)
    {
        State = zState;
    }

    #endregion

    #region Properties

    public eChatLogInputSelectedState State { get; private set; }

    #endregion

    #region Public Methods

    public override void PerformInputHandlerHandshake(ChatLogOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    #endregion
}
