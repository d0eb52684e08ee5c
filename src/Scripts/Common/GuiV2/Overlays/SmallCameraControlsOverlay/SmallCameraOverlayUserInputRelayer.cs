/*
 * Turns clicks on the four device-specific camera buttons into one args type tagged with the
 * clicked button. It triggers userInputEvent with that args, so the input handler tells buttons
 * apart by the Type value. All four listeners are registered in Awake, so every button reference
 * must be assigned in the editor before then. The shared-inputs class has no fields.
 */
using System;

[Serializable]
public class SmallCameraOverlayDeviceSpecificUserInputs {
	[UnityEngine.SerializeField]
	public GuiSimpleButtonView captureButton;

	[UnityEngine.SerializeField]
	public GuiSimpleButtonView effectsButton;

    [UnityEngine.SerializeField]
    public GuiSimpleButtonView openPanelButton;

    [UnityEngine.SerializeField]
    public GuiSimpleButtonView closePanelButton;
}

[Serializable]
public class SmallCameraOverlaySharedUserInputs {
	
}

public class SmallCameraOverlayUserInputRelayer : GuiUserInputRelayer<SmallCameraOverlayDeviceSpecificUserInputs, SmallCameraOverlaySharedUserInputs> {
	#region Unity Lifecycle
	protected virtual void Awake() {
		RegisterHandlers();
	}
	#endregion

	#region Event Handlers
	/// <summary>
	/// Adding a button needs a field above, a registration here, a handler below and an
	/// eSmallCameraOverlayButtonType value.
	/// </summary>
	private void RegisterHandlers() {
		var device = DeviceSpecificInputs;

		device.captureButton.ButtonClickedEvent.RegisterListener(HandleCaptureButtonClick);
		device.effectsButton.ButtonClickedEvent.RegisterListener(HandleEffectsButtonClick);
		device.openPanelButton.ButtonClickedEvent.RegisterListener(HandleOpenPanelButtonClick);
		device.closePanelButton.ButtonClickedEvent.RegisterListener(HandleClosePanelButtonClick);
	}

	/// <summary>
	/// Each click builds a fresh args object, so no args instance is shared between events.
	/// </summary>
	private void HandleCaptureButtonClick() {
		userInputEvent.Trigger(new SmallCameraOverlayGenericButtonClickedEventArgs(eSmallCameraOverlayButtonType.CAPTURE_BUTTON));
	}

	private void HandleEffectsButtonClick() {
		userInputEvent.Trigger(new SmallCameraOverlayGenericButtonClickedEventArgs(eSmallCameraOverlayButtonType.EFFECTS_BUTTON));
	}

	private void HandleOpenPanelButtonClick() {
		userInputEvent.Trigger(new SmallCameraOverlayGenericButtonClickedEventArgs(eSmallCameraOverlayButtonType.OPEN_PANEL_BUTTON));
	}

    private void HandleClosePanelButtonClick() {
        userInputEvent.Trigger(new SmallCameraOverlayGenericButtonClickedEventArgs(eSmallCameraOverlayButtonType.CLOSE_PANEL_BUTTON));
    }
	#endregion
}
