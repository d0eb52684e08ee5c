using UnityEngine;

/// <summary>
/// Checks for incoming user feedback of all components being concerned with the overlay. If there is, it will
/// emit the corresponding event of the state machine's input handler.
/// </summary>
public class BinaryObjectPopupOverlayUserInputRelayer : GuiUserInputRelayer<BinaryObjectPopupOverlayDeviceSpecificUserInputs, BinaryObjectPopupOverlaySharedUserInputs> 
{
	
	/// <summary> Will auto-initialise all handlers defined in Gui views. </summary>
	private void Awake()
	{
		// Listeners are registered in Awake, before any click can arrive.
		RegisterHandlers();
	}

	/// <summary> In this overlay implementation, register the handlers of the pop-up's buttons. </summary>
	private void RegisterHandlers()
	{
		BinaryObjectPopupOverlayDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;
		
		deviceSpecificInputs.cancelButton.ButtonClickedEvent.RegisterListener(HandleCancelButton);
		deviceSpecificInputs.confirmButton.ButtonClickedEvent.RegisterListener(HandleConfirmButton);
	}

	/// <summary>
	/// The cancel button carries no payload, so a fresh event is built here.
	/// </summary>
	private void HandleCancelButton()
	{
		userInputEvent.Trigger(new BinaryObjectPopupCancelButtonClickedEventArgs());
	}

	/// <summary>
	/// The confirm event arrives already built by the button, with type and challenge id, and is
	/// forwarded unchanged.
	/// </summary>
	private void HandleConfirmButton(BinaryObjectPopupConfirmButtonClickedEventArgs zE)
	{
		userInputEvent.Trigger(zE);
	}
}
