/*
 * Turns the challenge screen's button clicks into user input events. Awake attaches listeners to
 * the device-specific confirm and share buttons. Each click triggers userInputEvent, with
 * UGCChallengeScreenConfirmEventArgs for confirm or with share args carrying the button's measured
 * screen rect.
 */
using System;
using UnityEngine;


public class UGCChallengeScreenInputRelayer : GuiUserInputRelayer<UGCChallengeScreenDeviceSpecificUserInputs, UGCChallengeScreenSharedUserInput>
{
	protected virtual void Awake()
	{
		// Listeners are attached only here, so buttons assigned after Awake are not connected.
		RegisterHandlers();
	}

	private void HandleConfirmButtonClicked()
	{
		userInputEvent.Trigger(new UGCChallengeScreenConfirmEventArgs());
	}

	private void HandleShareButtonClicked(ButtonWithRectClickedEventArgs zE)
	{
		userInputEvent.Trigger(new UgcChallengeScreenShareButtonClickedEventArgs(zE.ButtonScreenRect));
	}

	private void RegisterHandlers()
	{
		UGCChallengeScreenDeviceSpecificUserInputs inputs = DeviceSpecificInputs;
		inputs.confirmButton.ButtonClickedEvent.RegisterListener(new Action(HandleConfirmButtonClicked));
		inputs.shareButton.ButtonClickedEvent.RegisterListener(new Action<ButtonWithRectClickedEventArgs>(HandleShareButtonClicked));
	}
}
