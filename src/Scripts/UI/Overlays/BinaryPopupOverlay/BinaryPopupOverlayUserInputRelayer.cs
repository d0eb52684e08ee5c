using UnityEngine;

/// <summary>
/// Checks for incoming user feedback of all components being concerned with the overlay. If there is, it will
/// emit the corresponding event of the state machine's input handler.
/// </summary>
public class BinaryPopupOverlayUserInputRelayer : GuiUserInputRelayer<BinaryPopupOverlayDeviceSpecificUserInputs, BinaryPopupOverlaySharedUserInputs> {
	
	/// <summary> Will auto-initialise all handlers defined in Gui views. </summary>
	private void Awake()
	{
		// Listeners are registered in Awake, before the pop-up can emit anything.
		RegisterHandlers();
	}

	/// <summary> In this overlay implementation, register the handlers in the pop-up view. </summary>
	private void RegisterHandlers()
	{
		BinaryPopupOverlayDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;
		
		deviceSpecificInputs.popupView.OnCancel.RegisterListener(HandleCancelButton);
		deviceSpecificInputs.popupView.OnConfirm.RegisterListener(HandleConfirmButton);
	}

	/// <summary>
	/// Both events arrive already built by the pop-up view and are forwarded unchanged on the user
	/// input event.
	/// </summary>
	private void HandleCancelButton(BinaryPopupCancelButtonClickedEventArgs zE)
	{
		userInputEvent.Trigger(zE);
	}

	private void HandleConfirmButton(BinaryPopupConfirmButtonClickedEventArgs zE)
	{
		userInputEvent.Trigger(zE);
	}
}
