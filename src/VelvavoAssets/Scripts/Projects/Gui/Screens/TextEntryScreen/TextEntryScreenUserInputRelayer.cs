/*
 * Turns text-entry screen widgets into typed input events. The name field's change, submit and
 * select events become answer updates. The flick card and confirm button become confirmations with
 * different intents, and other widgets become back-to-writing or deselection events. Flick touch
 * stages are turned into sound events. All handlers are registered in Awake and raise args on the
 * inherited userInputEvent.
 */
using System;
using UnityEngine;

[Serializable]
public class TextEntryScreenDeviceSpecificUserInputs 
{
    [SerializeField] public GuiSimpleButtonView confirmationButton;
    
}

[Serializable]
public class TextEntryScreenSharedUserInputs
{
    [SerializeField] public GuiInputFieldView nameInputField;
    [SerializeField] public GuiFlickTextEntryScreenView flickConfirmView;
    [SerializeField] public GuiSimpleButtonView backToWriting;
    [SerializeField] public TextEntryScreenView textScreenView;
}

public class TextEntryScreenUserInputRelayer : GuiUserInputRelayer<TextEntryScreenDeviceSpecificUserInputs, TextEntryScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    /// <summary>
    /// An empty submit is ignored, so KEYBOARD_CLOSED always carries non-empty text.
    /// </summary>
    public void HandleTextEntryInputFieldSubmit(GuiInputFieldEventArgs zE)
    {
        string answer = zE.EnteredText;

        if ( answer.Length > 0 )
        {           
            userInputEvent.Trigger( new TextEntryScreenAnswerUpdateEventArgs(TextEntryScreenAnswerUpdateEventArgs.eType.KEYBOARD_CLOSED, zE.EnteredText ) );
        }
    }
    
    public void HandleTextEntryInputFieldSelected(GuiInputFieldEventArgs zE)
    {
        // Opening the keyboard carries no answer.
        userInputEvent.Trigger(new TextEntryScreenAnswerUpdateEventArgs(TextEntryScreenAnswerUpdateEventArgs.eType.KEYBOARD_OPEN, null));
    }

    public void HandleTextEntryInputFieldChanged(GuiInputFieldEventArgs zE)
    {
        string answer = zE.EnteredText;

        // Both branches raise TEXT_ENTRY_CHANGED; empty input is sent as string.Empty rather than
        // the field's own value.
        if ( answer.Length <= 0 )
        {
            userInputEvent.Trigger(new TextEntryScreenAnswerUpdateEventArgs(TextEntryScreenAnswerUpdateEventArgs.eType.TEXT_ENTRY_CHANGED, string.Empty));
        }
        else
        {
            userInputEvent.Trigger(new TextEntryScreenAnswerUpdateEventArgs(TextEntryScreenAnswerUpdateEventArgs.eType.TEXT_ENTRY_CHANGED, answer));
        }
    }

    private void HandleFlickConfirm(GuiFlickConfirmImageEventArgs zE)
    {
        // The flick path confirms with PARTY_GAME, while the confirmation button confirms with
        // UGC.
        userInputEvent.Trigger(new TextEntryScreenConfirmButtonClickedEventArgs(eTextEntryIntent.PARTY_GAME ));
    }

    private void HandleConfirmButton()
    {
        userInputEvent.Trigger(new TextEntryScreenConfirmButtonClickedEventArgs(eTextEntryIntent.UGC));
    }

    private void HandleBackToWriting()
    {
        userInputEvent.Trigger(new TextEntryScreenBacktoWritingEventArgs());
    }

    private void HandleInputDeselected()
    {
        userInputEvent.Trigger(new TextEntryScreenInputDeselectedEvent());
    }

    private void HandleFlickWillSucceed()
    {
        userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_SWIPE, eSoundAction.PLAY));
    }

    /// <summary>
    /// The first touch, card move and last touch on the flick card each play their own card sound.
    /// </summary>
    private void HandleFirstTouch()
    {
        userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_PICK_UP, eSoundAction.PLAY));
    }

    private void HandleLastTouch()
    {
        userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_LAND, eSoundAction.PLAY));
    }

    private void HandleCardMove()
    {
        userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_MOVE_TILT, eSoundAction.PLAY));
    }

    private void RegisterHandlers()
    {
        TextEntryScreenSharedUserInputs sharedInputs = SharedInputs;
        sharedInputs.nameInputField.FieldChangedEvent.RegisterListener(HandleTextEntryInputFieldChanged);
        sharedInputs.nameInputField.FieldSubmittedEvent.RegisterListener(HandleTextEntryInputFieldSubmit);
        sharedInputs.nameInputField.FieldSelectedEvent.RegisterListener(HandleTextEntryInputFieldSelected);
        sharedInputs.flickConfirmView.FlickConfirmFinishedEvent.RegisterListener(HandleFlickConfirm);
        sharedInputs.textScreenView.DeselectInputEvent.RegisterListener(HandleInputDeselected);
        sharedInputs.backToWriting.ButtonClickedEvent.RegisterListener(HandleBackToWriting);
        sharedInputs.flickConfirmView.FlickWillSucceedEvent.RegisterListener(HandleFlickWillSucceed);
        sharedInputs.flickConfirmView.FirstTouchEvent.RegisterListener(HandleFirstTouch);
        sharedInputs.flickConfirmView.LastTouchEvent.RegisterListener(HandleLastTouch);
        sharedInputs.flickConfirmView.CardMoveEvent.RegisterListener(HandleCardMove);

        // The device-specific holder supplies only the confirmation button.
        TextEntryScreenDeviceSpecificUserInputs deviceInputs = DeviceSpecificInputs;
        deviceInputs.confirmationButton.ButtonClickedEvent.RegisterListener(HandleConfirmButton);
    }
}
