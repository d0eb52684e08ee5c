/*
 * Relayer with empty device-specific and shared input classes. Awake calls RegisterHandlers, which
 * registers no listeners.
 */
using System;

[Serializable]
public class SlideToConfirmOverlayDeviceSpecificUserInputs {
}

[Serializable]
public class SlideToConfirmOverlaySharedUserInputs {
	
}

public class SlideToConfirmOverlayUserInputRelayer : GuiUserInputRelayer<SlideToConfirmOverlayDeviceSpecificUserInputs, SlideToConfirmOverlaySharedUserInputs> {
	private void Awake() {
		RegisterHandlers();
	}

	private void RegisterHandlers() {
	}
}
