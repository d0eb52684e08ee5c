/*
 * Derives the camera settings the app currently wants from shared state in the StateManager
 * singleton, and writes no state itself. Effect and facing direction start from the stored
 * CameraState and are overridden by screen, round and overlay conditions. Availability comes from
 * CameraHelper and is checked against the known values. A final check says whether the effects
 * panel should close because the camera is off.
 */
using UnityEngine;

public static class CameraSettingsHelper
{
	public static eCameraEffect ManageDesiredCameraEffects()
	{
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		// The quick-draw photo screen during a PLAYER_DRAWING round forces no effect. Any other
		// screen or round returns the stored effect.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.QUICK_DRAW_PHOTO && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING)
		{
			return eCameraEffect.NONE;
		}
		return cameraState.CurrentCameraEffect;
	}

	public static eCameraFacingDirection ManageDesiredCameraFacingDirection()
	{
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		// Checks run in priority order. An open small camera overlay wins and forces the front
		// camera, even on the quick-draw photo screen.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SMALL_CAMERA))
		{
			return eCameraFacingDirection.FRONT_FACING;
		}
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.QUICK_DRAW_PHOTO && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING)
		{
			return eCameraFacingDirection.REAR_FACING;
		}
		// Otherwise the stored direction is passed to the webcam manager. Its answer is used when
		// it has a value, and the stored direction is the fallback when it returns null.
		eCameraFacingDirection? supportedFacingDirection = SingletonMonoBehaviour<UnityWebCamManager>.Instance.GetSupportedFacingDirection(cameraState.CurrentCameraDirection);
		if (supportedFacingDirection.HasValue && supportedFacingDirection.HasValue)
		{
			return supportedFacingDirection.Value;
		}
		return cameraState.CurrentCameraDirection;
	}

	public static eCameraAvailability ManageDesiredCameraAvailability()
	{
		eCameraAvailability eCameraAvailability = CameraHelper.ShouldCameraCurrentlyBeAvailable();
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		// An unchanged availability is returned as is. A changed value passes through only if it
		// is one of the three known values; any other value is logged and replaced by STAY_OFF.
		if (cameraState.CameraAvailability != eCameraAvailability)
		{
			switch (eCameraAvailability)
			{
			case eCameraAvailability.STAY_OFF:
			case eCameraAvailability.STAY_ON:
			case eCameraAvailability.ON_WITH_SHUTDOWN:
				return eCameraAvailability;
			default:
				Debug.LogError("unrecognised camera availability " + eCameraAvailability);
				return eCameraAvailability.STAY_OFF;
			}
		}
		return eCameraAvailability;
	}

	public static bool ShouldCloseCameraEffectsOverlay()
	{
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		if (!cameraState.CameraIsOn && SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL))
		{
			return true;
		}
		return false;
	}
}
