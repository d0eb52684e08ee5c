using UnityEngine;

/// <summary>
/// Handle user input, and relay to handler.
/// </summary>
public class CameraEffectsPanelOverlayUserInputRelayer : GuiUserInputRelayer<CameraEffectsPanelOverlayDeviceSpecificUserInputs, CameraEffectsPanelOverlaySharedUserInputs>
{
	protected virtual void Awake()
	{
		this.RegisterHandlers();
	}

	/// <summary>
	/// Subscribe to relevant gui events.
	/// </summary>
	private void RegisterHandlers()
	{
		CameraEffectsPanelOverlayDeviceSpecificUserInputs deviceInputs = this.DeviceSpecificInputs;

		// Forwards every effect button click as a user input event. This runs in Awake, before any
		// click.
		deviceInputs.effectButtons.ButtonClickedEvent.RegisterListener(this.userInputEvent.Trigger);
	}
}
