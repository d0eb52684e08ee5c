/// <summary>
/// Turns the quick-draw photo screen's inputs into events on userInputEvent, subscribing in Awake.
/// The capture and effects-panel buttons become generic button events with matching types, a
/// completed flick of the confirm view becomes a confirm event, and the flick view's will-succeed,
/// first-touch, last-touch and card-move callbacks each become a sound event for the swipe,
/// pick-up, land or move-tilt sound. Both DeviceSpecificInputs and SharedInputs have to be assigned
/// before Awake, since registration dereferences their members there. The flick completion's event
/// args are ignored; only the completion itself is relayed.
/// </summary>
public class QuickDrawPhotoScreenUserInputRelayer : GuiUserInputRelayer<QuickDrawPhotoScreenDeviceSpecificUserInputs, QuickDrawPhotoScreenSharedUserInputs>
{
	protected virtual void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
	    QuickDrawPhotoScreenDeviceSpecificUserInputs deviceInputs = DeviceSpecificInputs;

        deviceInputs.captureButton.ButtonClickedEvent.RegisterListener(HandleCaptureButtonClick);
        deviceInputs.effectsPanelButton.ButtonClickedEvent.RegisterListener(HandleEffectsPanelButtonClick);

        QuickDrawPhotoScreenSharedUserInputs sharedInputs = SharedInputs;

        sharedInputs.flickConfirmView.FlickConfirmFinishedEvent.RegisterListener(HandleFlickConfirm);
        sharedInputs.flickConfirmView.FlickWillSucceedEvent.RegisterListener(HandleFlickWillSucceed);

        sharedInputs.flickConfirmView.FirstTouchEvent.RegisterListener(HandleFirstTouch);
        sharedInputs.flickConfirmView.LastTouchEvent.RegisterListener(HandleLastTouch);

        sharedInputs.flickConfirmView.CardMoveEvent.RegisterListener(HandleCardMove);
    }
    
    private void HandleFlickWillSucceed()
    {
       userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_SWIPE, eSoundAction.PLAY));
    }        

    private void HandleCaptureButtonClick()
	{
        userInputEvent.Trigger(new QuickDrawPhotoScreenGenericButtonClickedEventArgs(eQuickDrawPhotoScreenButtonType.CAPTURE));
	}

    private void HandleEffectsPanelButtonClick()
    {
        userInputEvent.Trigger(new QuickDrawPhotoScreenGenericButtonClickedEventArgs(eQuickDrawPhotoScreenButtonType.EFFECTS_PANEL));
    }

    private void HandleFlickConfirm(GuiFlickConfirmImageEventArgs zE)
    {
        userInputEvent.Trigger(new QuickDrawPhotoScreenConfirmButtonClickedEventArgs());
    }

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
}
