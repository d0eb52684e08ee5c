/*
 * Reacts to the confirm and cancel buttons of the general yes/no popup, whose meaning comes from
 * the intent carried on the event. Both buttons first close the popup and play the options button
 * sound. Confirm then dispatches by intent to one of these actions: delete a creation, disconnect
 * from or reconnect to the console, save a drawing, quit pass-and-play, attach a creation in a
 * party game, leave a challenge, ensure device permissions or quit the app. Cancel does more only
 * for the two permission intents. Intents with no case only close the popup.
 */
using UnityEngine;

public class BinaryPopupOverlayInputHandler : InputHandler
{
    public BinaryPopupOverlayInputHandler()
    {
    }

    public void HandleEvent(BinaryPopupConfirmButtonClickedEventArgs zE)
    {
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_POPUP));
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));

        switch (zE.Intent)
        {
            case eBinaryPopupIntent.DELETE_UGC_DRAWING:
            case eBinaryPopupIntent.DELETE_UGC_WRITING:
                // Drawing and writing deletes share one path. The creation is deleted by its id,
                // the create hub's individual view is closed and the create hub tutorial is made
                // active. The trash sound is delayed by SoundEvent.TRASH_DELAY.
                SystemInterface.ProcessRequest(new UgcDeleteCompleteCreationRequest(zE.UgcId));
                SystemInterface.ProcessRequest(new UgcCreateHubCloseCreationIndividualViewRequest());
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TRASH_UGC, 0f, SoundEvent.TRASH_DELAY));
                break;

            case eBinaryPopupIntent.DISCONNECT:
                SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
                // The pause overlay is closed only when the overlay state container reports it
                // open. The screen then returns to the initial screen, and the options overlay is
                // set to show only its top bar.
                if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.PAUSE))
                {
                    SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.PAUSE));
                }
                if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.BINARY_POPUP))
                {
                    SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_POPUP));
                }
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY));
                break;

            case eBinaryPopupIntent.SAVE_DRAWING_UGC:
                SystemInterface.ProcessRequest(new SaveToCameraRollRequest(zE.UgcId));
                break;

            case eBinaryPopupIntent.QUIT_PASS_PLAY:
                SystemInterface.ProcessRequest(new PassPlayQuitGameRequest());
                SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY));
                SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN, 0.0f));
                SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_TICK, 0.0f));
                SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_READY_SET_DRAW_START, 0.0f));
                break;

            case eBinaryPopupIntent.JOIN_LEAVE_ONLINE_SERVER:

                // Reconnects using the server IP and name saved from the last connection. Both
                // strings are sent ahead of the connect action, and the screen then returns to the
                // initial screen.
                string lastKnownIp = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldServerIP();
                string lastKnownServerName = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldServerName();
                SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, lastKnownIp));
                SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.SERVER_NAME, lastKnownServerName));
                SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONNECT, DebugConsoleConnectionState.eStartedConnection.NONE));
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            case eBinaryPopupIntent.ATTACH_EITHER_UGC_SUGGESTION:
            case eBinaryPopupIntent.ATTACH_DRAWING_UGC_SUGGESTION:
            case eBinaryPopupIntent.ATTACH_WRITING_UGC_SUGGESTION:
                // All three attach intents act only while a party game is running and the current
                // screen is the confirm-profile screen. In that state they open the party creation
                // picker with the confirm-profile outro transition. In any other state the confirm
                // only closes the popup.
                if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame() &&
                    SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.CONFIRM_PROFILE)
                {
                    SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PARTY_UGC_PICKER, eGuiScreenTransitionType.CONFIRM_PROFILE_OUTRO_ATTACH_UGC_FROM_PROMPT, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                }
                break;

            case eBinaryPopupIntent.STOP_UGC_ACTIVITY:
                SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY));
                // The hub configuration starts as a clone of the drawing create hub. It is
                // replaced by a clone of the writing create hub when an active writing creation
                // exists.
                UgcCreateHubScreenInitialConfiguration createHubConfig = UgcCreateHubScreenInitialConfiguration.Clone(UgcCreateHubScreenInitialConfiguration.DrawingCreateHub);
                if (SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.HasActiveWritingUgcState)
                {
                    createHubConfig = UgcCreateHubScreenInitialConfiguration.Clone(UgcCreateHubScreenInitialConfiguration.WritingCreateHub);

                }
                // Leaving the challenge is requested before the screen change to the create hub,
                // and the create hub tutorial is made active after it.
                SystemInterface.ProcessRequest(new UgcCreateLeaveChallengeRequest());
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, createHubConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
                break;

            case eBinaryPopupIntent.MIC_PERMISSION:
                // The mic and photo intents send the same ensure-permissions request.
                SystemInterface.ProcessRequest(new EnsureDevicePermissionsRequest());
                break;

            case eBinaryPopupIntent.PHOTO_PERMISSION:
                SystemInterface.ProcessRequest(new EnsureDevicePermissionsRequest());
                break;

            case eBinaryPopupIntent.QUIT_APP:
                SystemInterface.ProcessRequest(new ForceQuitAppRequest());
                break;

            default:
                break;
        }
    }

    public void HandleEvent(BinaryPopupCancelButtonClickedEventArgs zE)
    {
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_POPUP));
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));

        switch (zE.Intent)
        {
            // Only the permission intents have a cancel action, which sends a cancel-permission
            // request. Every other intent stops after the popup is closed and the sound played.
            case eBinaryPopupIntent.PHOTO_PERMISSION:
            case eBinaryPopupIntent.MIC_PERMISSION:
                SystemInterface.ProcessRequest(new CancelDevicePermissionRequest());
                break;
        }
    }
}
