/*
 * Turns the chat log overlay's raw widget events into typed chat log overlay input events. Awake
 * registers listeners on the device-specific buttons and text field. Each listener builds the
 * matching event args and fires them on the inherited userInputEvent, so handlers see only the
 * args types and never the widgets. Submitted text is forwarded only once it reaches the minimum
 * chat length.
 */
using System;
using UnityEngine;

/// <summary>
/// Inspector-assigned widgets the relayer listens to. RegisterHandlers dereferences every one of
/// them, so all must be assigned before Awake.
/// </summary>
[Serializable]
public class ChatLogOverlayDeviceSpecificUserInputs
{
    #region internal
    [SerializeField]
    public GuiSimpleButtonView topBarOpenFullTextChatLogButton;
    [SerializeField]
    public GuiSimpleButtonView topBarRecentMessageOpenChatButton;
    [SerializeField]
    public GuiSimpleButtonView topBarFullChatBackButton;
    [SerializeField]
    public GuiSimpleButtonView topBarStartAudioRecordingButton;
    [SerializeField]
    public GuiSimpleButtonView topBarStopAudioRecordingButton;
    [SerializeField]
    public GuiSimpleButtonView topBarCancelAudioRecordingButton;
    [SerializeField]
    public GuiSimpleButtonView returnToGameTextAsButton;
    [SerializeField]
    public DebugUIInputField textInputField;
    #endregion
}

/// <summary>
/// Holds no inputs; it only fills the second type argument of GuiUserInputRelayer.
/// </summary>
[Serializable]
public class ChatLogOverlaySharedUserInputs
{}

public class ChatLogOverlayUserInputRelayer : GuiUserInputRelayer<ChatLogOverlayDeviceSpecificUserInputs, ChatLogOverlaySharedUserInputs>
{
    #region Monobehaviour lifecycle

    /// <summary>
    /// Virtual so a subclass can extend setup. An override must still call this, or none of the
    /// widget listeners get attached.
    /// </summary>
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    #endregion

    #region handlers

    #pragma warning disable
    private void RegisterHandlers()
    {
        ChatLogOverlayDeviceSpecificUserInputs inputsMobile = DeviceSpecificInputs;

        inputsMobile.textInputField.FieldSubmittedEvent.RegisterListener(HandleTextInputFieldSubmitted);
        // FieldSelectedEvent gets two listeners, so one selection raises both a KEYBOARD_OPEN text
        // event and a SELECTED selection event.
        inputsMobile.textInputField.FieldSelectedEvent.RegisterListener(HandleTextInputFieldSelected);
        inputsMobile.textInputField.FieldChangedEvent.RegisterListener(HandleTextInputFieldChanged);
        inputsMobile.textInputField.FieldDeselectedEvent.RegisterListener(HandleFieldDeselected);
        inputsMobile.textInputField.FieldSelectedEvent.RegisterListener(HandleFieldSelected);


        // The recent-message button always asks for SHOW_FULL. The open-full button below sends
        // TOGGLE, which leaves the handler to pick the resulting state.
        inputsMobile.topBarRecentMessageOpenChatButton.ButtonClickedEvent.RegisterListener(HandleShowFullClicked);
        inputsMobile.topBarOpenFullTextChatLogButton.ButtonClickedEvent.RegisterListener(HandleFullTopBarClicked);
        // The back button and the return-to-game text share one handler, so both collapse the log
        // to the latest messages.
        inputsMobile.topBarFullChatBackButton.ButtonClickedEvent.RegisterListener(HandleShowTopBarClicked);
        inputsMobile.returnToGameTextAsButton.ButtonClickedEvent.RegisterListener(HandleShowTopBarClicked);
        inputsMobile.topBarStartAudioRecordingButton.ButtonClickedEvent.RegisterListener(HandleStartRecordingAudioClicked);
        inputsMobile.topBarStopAudioRecordingButton.ButtonClickedEvent.RegisterListener(HandleStopRecordingAudioClicked);
        inputsMobile.topBarCancelAudioRecordingButton.ButtonClickedEvent.RegisterListener(HandleCancelRecordingAudioClicked);
    }

    private void HandleTextInputFieldSubmitted(GuiInputFieldEventArgs zE)
    {
        string message = zE.EnteredText;

        // Shorter text is dropped with no event. For example, with a minimum of 2, 'a' raises
        // nothing while 'ab' raises CONFIRM_MESSAGE carrying 'ab'.
        if (message.Length >= PartyGameState.MIN_CHAT_LENGTH)
        {
            userInputEvent.Trigger(new ChatLogOverlayTextMessageInputEventArgs(ChatLogOverlayTextMessageInputEventArgs.eType.CONFIRM_MESSAGE, message));
        }
    }

    private void HandleTextInputFieldSelected(GuiInputFieldEventArgs zE)
    {
        userInputEvent.Trigger(new ChatLogOverlayTextMessageInputEventArgs(ChatLogOverlayTextMessageInputEventArgs.eType.KEYBOARD_OPEN, string.Empty));
    }

    private void HandleTextInputFieldChanged(GuiInputFieldEventArgs zE)
    {
        string message = zE.EnteredText;

        // Both branches raise MESSAGE_CHANGED. An empty field is reported as string.Empty, so
        // handlers still learn that the text was cleared.
        if (message.Length > 0)
        {
            userInputEvent.Trigger(new ChatLogOverlayTextMessageInputEventArgs(ChatLogOverlayTextMessageInputEventArgs.eType.MESSAGE_CHANGED, message));
        }
        else if (message.Length <= 0)
        {
            userInputEvent.Trigger(new ChatLogOverlayTextMessageInputEventArgs(ChatLogOverlayTextMessageInputEventArgs.eType.MESSAGE_CHANGED, string.Empty));
        }
    }

    private void HandleShowFullClicked()
    {
        userInputEvent.Trigger(new ChatLogOverlayInputEventArgs(ChatLogOverlayInputEventArgs.eType.SHOW_FULL));
    }

    private void HandleShowTopBarClicked()
    {
        userInputEvent.Trigger(new ChatLogOverlayInputEventArgs(ChatLogOverlayInputEventArgs.eType.SHOW_LATEST_ONLY));
    }

    private void HandleFullTopBarClicked()
    {
        userInputEvent.Trigger(new ChatLogOverlayInputEventArgs(ChatLogOverlayInputEventArgs.eType.TOGGLE));
    }

    private void HandleStartRecordingAudioClicked()
    {
        userInputEvent.Trigger(new ChatLogOverlayAudioMessageInputEventArgs(ChatLogOverlayAudioMessageInputEventArgs.eType.START_RECORDING_AUDIO_MESSAGE));
    }

    private void HandleStopRecordingAudioClicked()
    {
        userInputEvent.Trigger(new ChatLogOverlayAudioMessageInputEventArgs(ChatLogOverlayAudioMessageInputEventArgs.eType.STOP_RECORDING_AUDIO_MESSAGE));
    }

    private void HandleCancelRecordingAudioClicked()
    {
        userInputEvent.Trigger(new ChatLogOverlayAudioMessageInputEventArgs(ChatLogOverlayAudioMessageInputEventArgs.eType.CANCEL_RECORDING_AUDIO_MESSAGE));
    }

    private void HandleFieldSelected(GuiInputFieldEventArgs zE)
    {
        userInputEvent.Trigger(new ChatLogOverlayFieldSelectionChangeEventArgs(eChatLogInputSelectedState.SELECTED));
    }

    private void HandleFieldDeselected()
    {
        userInputEvent.Trigger(new ChatLogOverlayFieldSelectionChangeEventArgs(eChatLogInputSelectedState.DESELECTED));
    }

    #pragma warning restore

    #endregion
}
