/*
 * Stateless camera rules. It checks the capture cooldowns, maps availability plus shutdown setting
 * to on or off, and decides which availability each screen calls for.
 */
using UnityEngine;

public static class CameraHelper {
	public static bool CheckIfCaptureIsAllowed() {

		float currentTime = Time.time;
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

		// TimeOfLastPhotoCapture starts at Single.MinValue, so before any capture this difference
		// is huge and the check passes.
		float timeSinceLastPhotoCapture = currentTime - cameraState.TimeOfLastPhotoCapture;
		if (timeSinceLastPhotoCapture < SingletonMonoBehaviour<UnityWebCamManager>.Instance.CameraTakePhotoWait) {
			return false;
		}

		// TimeOfLastCameraSourceChange starts at 0. If CameraChangeWait were 1, captures would be
		// refused during the first second after startup, since 0.5 - 0 < 1.
		float timeSinceLastCameraSourceChange = currentTime - cameraState.TimeOfLastCameraSourceChange;
		if (timeSinceLastCameraSourceChange < SingletonMonoBehaviour<UnityWebCamManager>.Instance.CameraChangeWait) {
			return false;
		}

		return true;
	}

	public static bool AvailabilityEquatesToOn(
			eCameraAvailability zAvailability,
			eCameraShutdownSetting zShutdownSetting) {

		switch (zAvailability) {
		    case eCameraAvailability.STAY_OFF:
			    return false;
		    case eCameraAvailability.STAY_ON:
			    return true;
		    // ON_WITH_SHUTDOWN counts as on only for the two ON_ shutdown settings; every other
		    // setting reads as off.
		    case eCameraAvailability.ON_WITH_SHUTDOWN:
			    switch (zShutdownSetting) {
				    case eCameraShutdownSetting.ON_CANNOT_TIMEOUT:
				    case eCameraShutdownSetting.ON_CAN_TIMEOUT:
					    return true;
				    default:
					    return false;
			    }
            case eCameraAvailability.NONE:
			default:
				Debug.LogError("unrecognised camera availability " + zAvailability);
				return false;
		}
	}

	public static eCameraAvailability ShouldCameraCurrentlyBeAvailable() {
		// Assumes a current screen exists; CurrentScreen is dereferenced without a null check.
		return ShouldCameraCurrentlyBeAvailable(
			SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType);
	}

	public static eCameraAvailability ShouldCameraCurrentlyBeAvailable(eGuiScreenType zCurrentScreenType) {
		switch (zCurrentScreenType) {
            case eGuiScreenType.MIMIC_PHOTO:
            case eGuiScreenType.QUICK_DRAW_PHOTO:
            case eGuiScreenType.TAKE_PHOTO:
            case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
            case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
            case eGuiScreenType.CAMERA_FX_PROTOTYPE:
                return eCameraAvailability.STAY_ON;
            default:
			    // Screens that are not camera screens keep the camera on with shutdown only while
			    // a small camera overlay is present.
			    if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer
			        .DoesOverlayStateExist(eGuiOverlayType.SMALL_CAMERA)) {
				    return eCameraAvailability.ON_WITH_SHUTDOWN;
			    }
                return eCameraAvailability.STAY_OFF;
		}
	}
}
