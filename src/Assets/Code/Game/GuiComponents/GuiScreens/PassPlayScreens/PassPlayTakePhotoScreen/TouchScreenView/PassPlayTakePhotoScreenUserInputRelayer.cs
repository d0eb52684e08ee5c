/// <summary>
/// Relays the photo screen's five button clicks as screen input events on userInputEvent, with one
/// event type per button.
/// </summary>
public class PassPlayTakePhotoScreenUserInputRelayer : GuiUserInputRelayer<PassPlayTakePhotoScreenDeviceSpecificUserInputs, PassPlayTakePhotoScreenSharedUserInputs>
{
	/// <summary>
	/// Listeners are registered only on wake, so all five buttons must be assigned in the inspector
	/// by then.
	/// </summary>
	protected void Awake()
	{
		RegisterHandlers();
	}
	
	private void RegisterHandlers()
	{
		var inputs = DeviceSpecificInputs;
		inputs.captureButton.ButtonClickedEvent.RegisterListener(HandleCaptureButtonClick);
		inputs.confirmPicButton.ButtonClickedEvent.RegisterListener(HandleConfirmPicButtonClick);
		inputs.effectsPanelButton.ButtonClickedEvent.RegisterListener(HandleEffectsPanelButtonClick);
		inputs.switchCameraButton.ButtonClickedEvent.RegisterListener(HandleSwitchCameraButtonClick);
		inputs.cancelButton.ButtonClickedEvent.RegisterListener(HandleCancelPhotoButtonClick);
	}
	
	private void HandleCaptureButtonClick()
	{
		userInputEvent.Trigger(new PassPlayTakePhotoScreenCaptureButtonEvent());
	}
	
	private void HandleConfirmPicButtonClick()
	{
		userInputEvent.Trigger(new PassPlayTakePhotoScreenConfirmButtonEvent());
	}
	
	private void HandleEffectsPanelButtonClick()
	{
		userInputEvent.Trigger(new PassPlayTakePhotoScreenEffectsButtonEvent());
	}
	
	private void HandleSwitchCameraButtonClick()
	{
		userInputEvent.Trigger(new PassPlayTakePhotoScreenSwitchCameraButtonEvent());
	}
  
  private void HandleCancelPhotoButtonClick()
  {
    // The cancel button is reported as a retake request rather than as a separate cancel event.
    userInputEvent.Trigger(new PassPlayTakePhotoScreenRetakePhotoButtonEvent());
  }
}
