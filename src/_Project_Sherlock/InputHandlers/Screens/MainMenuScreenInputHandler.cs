/*
 * Routes main menu presses to screen changes, console connection actions and the start of
 * pass-and-play. Every case that changes screen or starts pass-and-play first calls
 * CancelConnection, which cancels any search or connection attempt in progress. Starting a console
 * game works the other way round and goes ahead only when no attempt is running. Button and ticket
 * variants of one destination differ only in the sound they play. Pass-and-play starts go through
 * FailedPassPlayDueToUgcLimit, which can block the start and show a limit popup instead.
 */
using UnityEngine;

public class MainMenuScreenInputHandler : InputHandler
{
    public MainMenuScreenInputHandler()
    {
    }

    public void HandleEvent(MainMenuScreenInputEvent zE)
    {
        switch (zE.Type)
        {
            case MainMenuScreenInputEvent.eType.PLAY_CONSOLE_GAME:
                // The join sound plays on every press. The find-game and start-connection requests
                // are sent only when connectivity is neither searching nor trying to connect, so
                // extra presses during an attempt send nothing more.
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.JOIN_PS4_BUTTON_CLICKED, 0f, 0f));
                if (!SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.IsSearchingOrTryingToConnect())
                {
                    SystemInterface.ProcessRequest(new GUIFindGameRequest());
                    SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.START_CONNECTION, DebugConsoleConnectionState.eStartedConnection.NONE));
                }
                break;

            case MainMenuScreenInputEvent.eType.CANCEL_PLAY_CONSOLE_GAME:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.JOIN_PS4_BUTTON_CLICKED, 0f, 0f));
                // Cancel goes through CancelConnection, so it sends nothing when no search or
                // attempt is running.
                CancelConnection();
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_DEBUG_SERVER_SETUP:
                // The connection is cancelled first, then the screen changes, and the request for
                // the setup menu comes last.
                CancelConnection();
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DEBUG_SERVER_SETUP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new GUIDebugServerSetupMenuRequest());
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_CAMERA_FX_TEST:
                CancelConnection();
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CAMERA_FX_PROTOTYPE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_CHOOSE_PS4:
                CancelConnection();
                // The PS4 chooser opens with its ShowAll configuration.
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CHOOSE_PS4, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, ChoosePS4ScreenInitialConfiguration.ShowAll, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_LOCAL_DRAWING_UGC_HUB:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
                CancelConnection();
                // Each hub entry clones the static drawing or writing hub configuration. It passes
                // the clone to the screen change with the INITIAL_OUTRO_CREATE_UGC transition,
                // then makes the create hub tutorial active.
                UgcCreateHubScreenInitialConfiguration drawingTicketConfigButton = UgcCreateHubScreenInitialConfiguration.Clone(UgcCreateHubScreenInitialConfiguration.DrawingCreateHub);
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.INITIAL_OUTRO_CREATE_UGC, eGuiScreenTransitionType.STANDARD_VANILLA, drawingTicketConfigButton, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_LOCAL_DRAWING_UGC_HUB_TICKET:
                // Same as the drawing button case, except that the ticket click sound plays.
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED, 0f, 0f));
                CancelConnection();
                UgcCreateHubScreenInitialConfiguration drawingTicketConfigTicket = UgcCreateHubScreenInitialConfiguration.Clone(UgcCreateHubScreenInitialConfiguration.DrawingCreateHub);
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.INITIAL_OUTRO_CREATE_UGC, eGuiScreenTransitionType.STANDARD_VANILLA, drawingTicketConfigTicket, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_LOCAL_WRITING_UGC_HUB:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
                CancelConnection();
                // Mirrors the drawing case, using the writing hub configuration.
                UgcCreateHubScreenInitialConfiguration writingTicketConfigButton = UgcCreateHubScreenInitialConfiguration.Clone(UgcCreateHubScreenInitialConfiguration.WritingCreateHub);
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.INITIAL_OUTRO_CREATE_UGC, eGuiScreenTransitionType.STANDARD_VANILLA, writingTicketConfigButton, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_LOCAL_WRITING_UGC_HUB_TICKET:
                // Same as the writing button case, except that the ticket click sound plays.
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED, 0f, 0f));
                CancelConnection();
                UgcCreateHubScreenInitialConfiguration writingTicketConfigTicket = UgcCreateHubScreenInitialConfiguration.Clone(UgcCreateHubScreenInitialConfiguration.WritingCreateHub);
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.INITIAL_OUTRO_CREATE_UGC, eGuiScreenTransitionType.STANDARD_VANILLA, writingTicketConfigTicket, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_FLICK_TEST:
                CancelConnection();
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.FLICK_TEST, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            case MainMenuScreenInputEvent.eType.SHARE_LOCK_BUTTON:
                // The share lock button has no action here.
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_PASS_PLAY_GAME:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
                CancelConnection();
                // At the limit this returns from HandleEvent and skips the pass-and-play start.
                // The button sound and the connection cancel have already been sent by then.
                if (FailedPassPlayDueToUgcLimit())
                {
                    return;
                }

                SystemInterface.ProcessRequest(new GuiPassPlayStartGameRequest());
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_PASS_PLAY_GAME_TICKET:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED, 0f, 0f));
                CancelConnection();
                if (FailedPassPlayDueToUgcLimit())
                {
                    return;
                }

                SystemInterface.ProcessRequest(new GuiPassPlayStartGameRequest());
                break;

            case MainMenuScreenInputEvent.eType.GO_TO_MARKETING:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
                CancelConnection();
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.MARKETING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            case MainMenuScreenInputEvent.eType.QUIT_GAME:
                // Quit only requests that the app go to the background, and it sends no connection
                // cancel first.
                SystemInterface.ProcessRequest(new SendAppToBackgroundRequest());
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Sends the cancel only while a search or connection attempt is running, so callers can call
    /// it unconditionally.
    /// </summary>
    private void CancelConnection()
    {
        if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.IsSearchingOrTryingToConnect())
        {
            SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CANCEL_CONNECTION, DebugConsoleConnectionState.eStartedConnection.NONE));
        }
    }

    /// <summary>
    /// Counts only completed drawings; writings are not counted. When the count reaches
    /// StateManager.UgcDrawingLimit, it opens a unary popup built with the drawing-limit message,
    /// the button label and the UGC_LIMIT intent, then returns true. For example, with a limit of
    /// 20, 19 drawings return false and the game can start, while 20 or more open the popup and
    /// return true.
    /// </summary>
    private bool FailedPassPlayDueToUgcLimit()
    {
        int numDrawingsMade = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetNumCompleteCreationsOfType(eUgcChallengeType.DRAWING);
        if(numDrawingsMade >= SingletonMonoBehaviour<StateManager>.Instance.UgcDrawingLimit)
        {
            UnaryPopupOverlayInitialConfiguration drawingLimitReachedConfig = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig("UGCLimitReachedDrawingMessage", "UGCLimitReachedPopupButtonLabel", eUnaryPopupIntent.UGC_LIMIT);
            SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, drawingLimitReachedConfig));
            return true;
        }

        return false;

    }
}
