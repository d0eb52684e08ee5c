/// <summary>
/// Turns the choose-answer screen's widget events into the relayer's single userInputEvent. Awake
/// subscribes once to the joker buttons from the device-specific inputs and to the answer
/// container's events from the shared inputs, so both must be assigned before Awake runs. Container
/// input events pass through unchanged, and a finished flick becomes a confirmation carrying
/// ChosenAnswerId as a string. The joker toggle sends the inverse of the current JokerUsed flag.
/// Flick-will-succeed, first touch, last touch and card move each become a request to play a sound.
/// </summary>
public class ChooseAnswerScreenUserInputRelayer :
    GuiUserInputRelayer<ChooseAnswerScreenDeviceSpecificUserInputs, ChooseAnswerScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        this.RegisterHandlers();
    }

    private void RegisterHandlers()
    {
        var da = this.DeviceSpecificInputs;
        
        da.useJokerToggleButton.ButtonClickedEvent.RegisterListener(this.HandleUseJokerButtonClick);
        da.disabledJokerButton.ButtonClickedEvent.RegisterListener(this.HandleDisabledJokerButtonClick);
        
        var sa = this.SharedInputs;
        
        sa.answerButtonContainer.InputEvent.RegisterListener(this.userInputEvent.Trigger);
        sa.answerButtonContainer.FlickConfirmFinishedEvent.RegisterListener(this.HandleConfirmationButtonClick);
        sa.answerButtonContainer.FlickWillSucceedEvent.RegisterListener(this.HandleFlickWillSucceed);
        sa.answerButtonContainer.FirstTouchEvent.RegisterListener(this.HandleFirstTouch);
        sa.answerButtonContainer.LastTouchEvent.RegisterListener(this.HandleLastTouch);
        sa.answerButtonContainer.CardMoveEvent.RegisterListener(this.HandleCardMove);
    }

    private void HandleFlickWillSucceed()
    {
        this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_SWIPE, eSoundAction.PLAY));
    }

    private void HandleConfirmationButtonClick()
    {
        var answerId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId.ToString();
        this.userInputEvent.Trigger(new GuiConfirmedUserInputEventArgs(answerId));
    }

    private void HandleUseJokerButtonClick()
    {
        var jokerEnabled = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed;
        this.userInputEvent.Trigger(new GuiUseJokerToggleInputEventArgs(!jokerEnabled));
    }

    private void HandleDisabledJokerButtonClick()
    {
        this.userInputEvent.Trigger(new ChooseAnswerScreenDisabledJokerButtonClickedEventArgs());
    }

    private void HandleFirstTouch()
    {
        this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_PICK_UP, eSoundAction.PLAY));
    }

    private void HandleLastTouch()
    {
        this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_LAND, eSoundAction.PLAY));
    }

    private void HandleCardMove()
    {
        this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_MOVE_TILT, eSoundAction.PLAY));
    }
}
