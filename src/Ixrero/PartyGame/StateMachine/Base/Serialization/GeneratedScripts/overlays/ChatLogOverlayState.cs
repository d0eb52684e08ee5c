/*
 * Animated chat log overlay state. It holds the view mode and whether to show the return-to-game
 * warning. Public getters are read-only, and the explicit writable-interface properties set them.
 */
using Newtonsoft.Json;
using UnityEngine;

public class ChatLogOverlayState : TransitioningGuiOverlayState, IWritableChatLogOverlayState
{
    public ChatLogOverlayState()
        : base(eGuiOverlayType.CHAT_LOG_OVERLAY)
    { }

    /// <summary>
    /// Starts by showing only the latest messages, with no warning.
    /// </summary>
    ChatLogOverlayState.eViewState viewState = ChatLogOverlayState.eViewState.LATEST_ONLY;
    bool showReturnToGameWarning = false;

    public ChatLogOverlayState.eViewState ViewState
    {
        get
        {
            return viewState;
        }
    }

    public bool ShowReturnToGameWarning
    {
        get
        {
            return showReturnToGameWarning;
        }
    }

    ChatLogOverlayState.eViewState IWritableChatLogOverlayState.ViewState
    {
        get
        {
            return viewState;
        }

        set
        {
            viewState = value;
        }
    }

    bool IWritableChatLogOverlayState.ShowReturnToGameWarning
    {
        get
        {
            return showReturnToGameWarning;
        }

        set
        {
            showReturnToGameWarning = value;
        }
    }

    public enum eViewState
    {
        /// <summary>
        /// LATEST_ONLY is 1 and FULL is 2. No member is 0, so the enum's default value matches
        /// neither, and the field initializer above avoids that value.
        /// </summary>
        LATEST_ONLY = 1,
        FULL
    }
}
