/*
 * Handles input from the chat log overlay: switching between the full log and the latest-message
 * view, recording voice messages, editing and sending text, and muting sounds while the text field
 * is selected. Opening the full log makes the chat tutorial active and requests the camera to turn
 * off. Collapsing the log returns to the previous tutorial. Recording requests are checked against
 * the sound recorder's current state, so start and stop are sent only when they would change it.
 */
using System.Collections.Generic;

public class ChatLogOverlayInputHandler : InputHandler
{
    public ChatLogOverlayInputHandler()
    {
    }

    public void HandleEvent(ChatLogOverlayInputEventArgs zE)
    {
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));

        switch (zE.Type)
        {
            case ChatLogOverlayInputEventArgs.eType.SHOW_FULL:
                SystemInterface.ProcessRequest(new ChatLogShowFullRequest());
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CHAT_OPEN));
                SystemInterface.ProcessRequest(new CameraShutdownTurnOffRequest());
                break;

            case ChatLogOverlayInputEventArgs.eType.SHOW_LATEST_ONLY:
                SystemInterface.ProcessRequest(new ChatLogShowLatestOnlyRequest());
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeToPreviousRequest());
                break;

            case ChatLogOverlayInputEventArgs.eType.TOGGLE:
                // Toggle reads the overlay's current view state. FULL collapses to the latest-only
                // view, and any other state opens the full log.
                ChatLogOverlayState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.CHAT_LOG_OVERLAY) as ChatLogOverlayState;
                if (state.ViewState == ChatLogOverlayState.eViewState.FULL)
                {
                    SystemInterface.ProcessRequest(new ChatLogShowLatestOnlyRequest());
                    SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeToPreviousRequest());
                }
                else
                {
                    SystemInterface.ProcessRequest(new ChatLogShowFullRequest());
                    SystemInterface.ProcessRequest(new CameraShutdownTurnOffRequest());
                    SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CHAT_OPEN));
                }

                break;
        }
    }

    public void HandleEvent(ChatLogOverlayAudioMessageInputEventArgs zE)
    {
        // The recording state is read once, before the switch, and each case tests this snapshot.
        bool IsCurrentlyRecording = SingletonMonoBehaviour<SoundRecorder>.Instance.IsRecording();

        switch (zE.Type)
        {
            case ChatLogOverlayAudioMessageInputEventArgs.eType.START_RECORDING_AUDIO_MESSAGE:
                if (!IsCurrentlyRecording)
                {
                    // The mic flag is read right after the permission request is sent. Recording
                    // starts only if the flag is set at that moment; otherwise the press sends
                    // nothing more.
                    SystemInterface.ProcessRequest(new EnsureDevicePermissionRequest(eAppPermissionType.MIC));
                    if (SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.IsMicAllowed)
                    {
                        SystemInterface.ProcessRequest(new ChatLogAudioMessageRequest(ChatLogAudioMessageRequest.eType.START_RECORDING));
                    }
                }
                break;

            case ChatLogOverlayAudioMessageInputEventArgs.eType.STOP_RECORDING_AUDIO_MESSAGE:
                // Stop and cancel act only while a recording is running, so a release with no
                // recording in progress sends nothing.
                if (IsCurrentlyRecording)
                {
                    SystemInterface.ProcessRequest(new ChatLogAudioMessageRequest(ChatLogAudioMessageRequest.eType.STOP_RECORDING));
                }
                break;

            case ChatLogOverlayAudioMessageInputEventArgs.eType.CANCEL_RECORDING_AUDIO_MESSAGE:
                if (IsCurrentlyRecording)
                {
                    SystemInterface.ProcessRequest(new ChatLogAudioMessageRequest(ChatLogAudioMessageRequest.eType.CANCEL_RECORDING));
                }
                break;
        }
    }

    public void HandleEvent(ChatLogOverlayTextMessageInputEventArgs zE)
    {
        switch (zE.Type)
        {
            case ChatLogOverlayTextMessageInputEventArgs.eType.CONFIRM_MESSAGE:
                // The send request carries no text; only the MESSAGE_CHANGED case below passes the
                // message along. Opening and closing the keyboard send nothing.
                SystemInterface.ProcessRequest(new ChatLogSendTextMessageRequest());
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
                break;

            case ChatLogOverlayTextMessageInputEventArgs.eType.KEYBOARD_CLOSED:

                break;

            case ChatLogOverlayTextMessageInputEventArgs.eType.KEYBOARD_OPEN:

                break;

            case ChatLogOverlayTextMessageInputEventArgs.eType.MESSAGE_CHANGED:
                SystemInterface.ProcessRequest(new ChatLogUpdateMessageRequest(zE.Message));
                break;
        }
    }

    public void HandleEvent(ChatLogOverlayFieldSelectionChangeEventArgs zE)
    {
        switch (zE.State)
        {
            case eChatLogInputSelectedState.DESELECTED:
                // Deselecting the field sends a partial mute request with no list. Selecting it
                // sends one whose unmute list holds only CHAT_RETURN_TO_GAME.
                SystemInterface.ProcessRequest(new SoundSetPartialMuteRequest());
                break;

            case eChatLogInputSelectedState.SELECTED:
                List<SoundEvent.eSoundEvent> toUnmuteEvents = new List<SoundEvent.eSoundEvent>();
                toUnmuteEvents.Add(SoundEvent.eSoundEvent.CHAT_RETURN_TO_GAME);
                SystemInterface.ProcessRequest(new SoundSetPartialMuteRequest(toUnmuteEvents));
                break;
        }
    }
}
