/// <summary>
/// Converts raw input on the mimic-photo screen into typed event args raised through the inherited
/// userInputEvent. Awake registers one handler for each source: two device-specific buttons and
/// five events of the shared flick-confirm view. Button clicks become
/// MimicPhotoScreenGenericButtonClickedEventArgs tagged with a button type. A finished flick
/// becomes a confirm event, and the touch, move and will-succeed signals become sound-play
/// requests.
/// </summary>
public class MimicPhotoScreenUserInputRelayer : GuiUserInputRelayer<MimicPhotoScreenDeviceSpecificUserInputs, MimicPhotoScreenSharedUserInputs>
{
	protected virtual void Awake()
	{
		RegisterHandlers();
	}

	/// <summary>
	/// Reads both inherited input groups once. Each event here is wired to exactly one handler, so
	/// each signal produces one relayed event.
	/// </summary>
	private void RegisterHandlers()
	{
		MimicPhotoScreenDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;
		deviceSpecificInputs.captureButton.ButtonClickedEvent.RegisterListener(HandleCaptureButtonClick);
		deviceSpecificInputs.effectsPanelButton.ButtonClickedEvent.RegisterListener(HandleEffectsPanelButtonClick);
		MimicPhotoScreenSharedUserInputs sharedInputs = SharedInputs;
		sharedInputs.flickConfirmView.FlickConfirmFinishedEvent.RegisterListener(HandleFlickConfirm);
		sharedInputs.flickConfirmView.FlickWillSucceedEvent.RegisterListener(HandleFlickWillSucceed);
		sharedInputs.flickConfirmView.FirstTouchEvent.RegisterListener(HandleFirstTouch);
		sharedInputs.flickConfirmView.LastTouchEvent.RegisterListener(HandleLastTouch);
		sharedInputs.flickConfirmView.CardMoveEvent.RegisterListener(HandleCardMove);
	}

	private void HandleFirstTouch()
	{
		// The sound requests only ask for PLAY, and no handler in this class asks for a sound to
		// stop.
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

	private void HandleFlickWillSucceed()
	{
		userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_SWIPE, eSoundAction.PLAY));
	}

	public void HandleCaptureButtonClick()
	{
		userInputEvent.Trigger(new MimicPhotoScreenGenericButtonClickedEventArgs(eMimicPhotoScreenButtonType.CAPTURE));
	}

	public void HandleEffectsPanelButtonClick()
	{
		userInputEvent.Trigger(new MimicPhotoScreenGenericButtonClickedEventArgs(eMimicPhotoScreenButtonType.EFFECTS_PANEL));
	}

	/// <summary>
	/// The flick's event arguments are not read, so every finished flick produces the same
	/// argument-free confirm event.
	/// </summary>
	private void HandleFlickConfirm(GuiFlickConfirmImageEventArgs zE)
	{
		userInputEvent.Trigger(new MimicPhotoScreenConfirmButtonClickedEventArgs());
	}
}
