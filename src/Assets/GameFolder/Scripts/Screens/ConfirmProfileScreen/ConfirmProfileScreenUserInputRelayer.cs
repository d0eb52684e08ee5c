/*
 * Turns raw interactions on the confirm-profile screen into input events. On Awake it subscribes
 * to the flickable card's flick and touch events and to two device-specific buttons. Each handler
 * then triggers the inherited userInputEvent with a profile CONFIRM, a generic button click of a
 * given type, or a sound-play request, so listeners receive every input in one stream.
 * SharedInputs and DeviceSpecificInputs are read during Awake, so the views they reference need to
 * be assigned by then.
 */
using UnityEngine;

public class ConfirmProfileScreenUserInputRelayer : GuiUserInputRelayer<ConfirmProfileScreenDeviceSpecificUserInputs, ConfirmProfileScreenSharedUserInputs>
{
	/// <summary>
	/// Registration happens here once per component; an override that skips base.Awake() would
	/// leave every input unconnected.
	/// </summary>
	protected virtual void Awake()
	{
		RegisterHandlers();
	}

	/// <summary>
	/// Runs when the card flick has finished and sends CONFIRM into the profile flow; the event
	/// args are not read.
	/// </summary>
	private void HandleFlickConfirmProfile(GuiFlickConfirmImageEventArgs zE)
	{
		userInputEvent.Trigger(new PartyGameProfileFlowControlEventArgs(PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.CONFIRM));
	}

	private void HandleAttachCreationTicketButtonClicked()
	{
		userInputEvent.Trigger(new ConfirmProfileScreenGenericButtonClickedEventArgs(ConfirmProfileScreenGenericButtonClickedEventArgs.eType.ATTACH_CREATION_TICKET));
	}

	private void HandleRemoveAttachmentButtonClicked()
	{
		userInputEvent.Trigger(new ConfirmProfileScreenGenericButtonClickedEventArgs(ConfirmProfileScreenGenericButtonClickedEventArgs.eType.REMOVE_ATTACHMENT));
	}

	/// <summary>
	/// Plays the swish cue; this handler and the three touch handlers below only request sounds and
	/// change no flow state.
	/// </summary>
	private void HandleFlickWillSucceed()
	{
		userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CONFIRM_SWISH, eSoundAction.PLAY));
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

	/// <summary>
	/// Caches each input group in a local, then hooks five card events and two button events; a
	/// missing view reference throws here, during Awake.
	/// </summary>
	private void RegisterHandlers()
	{
		ConfirmProfileScreenSharedUserInputs sharedInputs = SharedInputs;
		sharedInputs.flickableCard.FlickConfirmFinishedEvent.RegisterListener(HandleFlickConfirmProfile);
		sharedInputs.flickableCard.FlickWillSucceedEvent.RegisterListener(HandleFlickWillSucceed);
		sharedInputs.flickableCard.FirstTouchEvent.RegisterListener(HandleFirstTouch);
		sharedInputs.flickableCard.LastTouchEvent.RegisterListener(HandleLastTouch);
		sharedInputs.flickableCard.CardMoveEvent.RegisterListener(HandleCardMove);
		ConfirmProfileScreenDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;
		deviceSpecificInputs.attachCreationTicketButton.ButtonClickedEvent.RegisterListener(HandleAttachCreationTicketButtonClicked);
		deviceSpecificInputs.removeAttachmentButton.ButtonClickedEvent.RegisterListener(HandleRemoveAttachmentButtonClicked);
	}
}
