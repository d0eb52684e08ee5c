/*
 * Main menu input event that records which action was chosen. The relayer builds one per button
 * click with a fixed type, and the handshake passes the event to the HandleEvent overload for main
 * menu events.
 */
using System;

public class MainMenuScreenInputEvent : MainMenuUserInputEventArgs 
{
    /// <summary>
    /// Each value is set explicitly; the numbers skip values, so new entries need a number of their
    /// own.
    /// </summary>
    public enum eType
    { 	
        NONE                            = 000,
        PLAY_CONSOLE_GAME               = 001,
        CANCEL_PLAY_CONSOLE_GAME        = 002,

        GO_TO_DEBUG_SERVER_SETUP        = 004,
        GO_TO_LOCAL_DRAWING_UGC_HUB     = 008,
        GO_TO_LOCAL_WRITING_UGC_HUB     = 009,
        GO_TO_LOCAL_DRAWING_UGC_HUB_TICKET  = 010,
        GO_TO_LOCAL_WRITING_UGC_HUB_TICKET  = 011,
        GO_TO_CAMERA_FX_TEST                = 021,
        GO_TO_FLICK_TEST                    = 022,
        SHARE_LOCK_BUTTON                   = 023,
        GO_TO_CHOOSE_PS4                    = 024,
        GO_TO_PASS_PLAY_GAME                = 031,
        GO_TO_PASS_PLAY_GAME_TICKET         = 032,
        GO_TO_MARKETING                     = 041,
        QUIT_GAME                           = 090,
    }

    public MainMenuScreenInputEvent(eType zType)
    { Type = zType; }

    public eType Type { get; private set; }

    /// <summary>
    /// Sealed so that no subclass can reroute the dispatch.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(MainMenuScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }
}
