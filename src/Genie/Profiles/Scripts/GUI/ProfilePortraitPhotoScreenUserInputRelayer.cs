/// <summary>
/// Turns the portrait photo screen's button clicks into input events: in Awake it subscribes a
/// handler to each of the four device-specific buttons, and each handler triggers userInputEvent
/// with a generic button event naming that button, which is capture, cancel picture, effects panel,
/// or use image for the confirm button. DeviceSpecificInputs is read once in Awake, so its buttons
/// have to be assigned by then; a null button throws at registration.
/// </summary>
public class ProfilePortraitPhotoScreenUserInputRelayer : GuiUserInputRelayer<ProfilePortraitPhotoScreenDeviceSpecificUserInputs, ProfilePortraitPhotoScreenSharedUserInputs>
{
	protected virtual void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
	    ProfilePortraitPhotoScreenDeviceSpecificUserInputs deviceInputs = DeviceSpecificInputs;

        deviceInputs.captureButton.ButtonClickedEvent.RegisterListener(HandleCaptureButtonClick);
        deviceInputs.effectsPanelButton.ButtonClickedEvent.RegisterListener(HandleEffectsPanelButtonClick);
        deviceInputs.confirmButton.ButtonClickedEvent.RegisterListener(HandleConfirmButtonClick);
        deviceInputs.cancelPicButton.ButtonClickedEvent.RegisterListener(HandleCancelButtonClick);
    }

    public void HandleCaptureButtonClick()
	{
        userInputEvent.Trigger(new ProfilePortraitPhotoScreenGenericButtonClickedEventArgs(eProfilePortraitPhotoScreenButtonType.CAPTURE));
	}
    
    public void HandleCancelButtonClick()
    {
        userInputEvent.Trigger(new ProfilePortraitPhotoScreenGenericButtonClickedEventArgs(eProfilePortraitPhotoScreenButtonType.CANCEL_PIC));
    }
    
    public void HandleEffectsPanelButtonClick()
    {
        userInputEvent.Trigger(new ProfilePortraitPhotoScreenGenericButtonClickedEventArgs(eProfilePortraitPhotoScreenButtonType.EFFECTS_PANEL));
    }

    private void HandleConfirmButtonClick()
    {
        userInputEvent.Trigger(new ProfilePortraitPhotoScreenGenericButtonClickedEventArgs(eProfilePortraitPhotoScreenButtonType.USE_IMAGE));
    }
}
