/*
 * Base for chat log overlay input events. The generic handshake is sealed and hands the event to
 * the overlay handler, while subclasses implement the chat-log-specific handshake.
 */
using UnityEngine;

public abstract class ChatLogOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
    #region Public Methods

    public abstract void PerformInputHandlerHandshake(ChatLogOverlayInputHandler zHandler);

    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    #endregion
}
