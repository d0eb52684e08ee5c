/*
 * Forwards events from the profile-flow button array to this relayer's userInputEvent unchanged.
 * Listeners are registered in Awake, so profileButtons must be assigned in the editor by then. The
 * shared-inputs class carries no fields.
 */
using System;

[Serializable]
public class ProfileEntryCrumbsOverlayDeviceSpecificUserInputs {
	[UnityEngine.SerializeField]
	public ProfileFlowButtonArrayView profileButtons;
}

[Serializable]
public class ProfileEntryCrumbsOverlaySharedUserInputs {
	
}

public class ProfileEntryCrumbsOverlayUserInputRelayer : GuiUserInputRelayer<ProfileEntryCrumbsOverlayDeviceSpecificUserInputs, ProfileEntryCrumbsOverlaySharedUserInputs> {
	
	#region Unity Lifecycle
	protected virtual void Awake() {
		RegisterHandlers();
	}
	#endregion

	#region Event Handlers
	private void RegisterHandlers() {
		var device = DeviceSpecificInputs;
		// Trigger itself is registered as the listener, so each button event is passed through as
		// is.
		device.profileButtons.UserInputEvent.RegisterListener(userInputEvent.Trigger);
	}
	#endregion
}
