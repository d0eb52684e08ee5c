/*
 * Turns camera requests into writes on the shared camera state held by StateManager and into start
 * and stop calls on UnityWebCamManager. Most actions that count as user activity also stamp
 * TimeOfLastCameraInteraction with Time.time. Captures and source switches stamp their own
 * timestamps, which CameraHelper.CheckIfCaptureIsAllowed compares against cooldowns. Writes go
 * through IWritableCameraState because CameraState publicly exposes only getters.
 */
using UnityEngine;
using System;

public class CameraController {
    /// <summary>
    /// A single 128x128 ARGB32 texture is created once in the constructor and passed to the
    /// capturer on every capture. Every call returns this same instance, so all callers share one
    /// object.
    /// </summary>
    private Texture2D capturedImage;

    public CameraController() {
        capturedImage = TextureHelper.CreateTexture2DWithDefaultSettings(128, 128, TextureFormat.ARGB32, false, false);
    }

    public Texture2D CaptureImage() {
        // Any exception from the capturer is swallowed. The timestamps below are still stamped,
        // and the texture is returned holding whatever it held before.
        try {
            SingletonMonoBehaviour<WebCamImageCapturer>.Instance.CaptureImage(capturedImage);
        }
        catch (Exception) {
        }
		
		MarkPhotoCaptured();
        MarkCameraAsInteractedWith();
		
        return capturedImage;
    }

    public void SetCameraIntent(eCameraIntent zCameraIntent) {
        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableCameraState;
        // The write happens only when the intent differs, so setting the current intent again
        // leaves the state untouched.
        if (writableState.CameraIntent != zCameraIntent) {
            writableState.CameraIntent = zCameraIntent;
        }
    }

    public void ChooseCameraEffect(eCameraEffect zCameraEffect) {

        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableCameraState;

        if (writableState.CurrentCameraEffect != zCameraEffect) {
            writableState.CurrentCameraEffect = zCameraEffect;
        }

        // This is stamped even when the effect was already selected, so choosing the same effect
        // again still counts as activity.
        MarkCameraAsInteractedWith();
    }

    public void ToggleCameraSource() {

        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableCameraState;

        eCameraFacingDirection zSourceDirection;

        switch (writableState.CurrentCameraDirection)
        {
            case eCameraFacingDirection.FRONT_FACING:
                zSourceDirection = eCameraFacingDirection.REAR_FACING;
                break;
            case eCameraFacingDirection.REAR_FACING:
                zSourceDirection = eCameraFacingDirection.FRONT_FACING;
                break;
            // Any direction other than front or rear leaves the camera untouched.
            default:
                return;
        }   
        ChooseCameraSource(zSourceDirection);
    }

	public void ChooseCameraSource(eCameraFacingDirection zSourceDirection) {

		if (!SingletonMonoBehaviour<UnityWebCamManager>.Instance.CanUseWebcam()) {
			return;
		}

		CameraState currentCameraDetails = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        if(!SingletonMonoBehaviour<UnityWebCamManager>.Instance.DoesWebcamExist(zSourceDirection))
        {
            return;
        }

		// Choosing the direction that is already live while the camera is on does nothing, and no
		// timestamps are stamped.
		if (currentCameraDetails.CurrentCameraDirection == zSourceDirection
		    && currentCameraDetails.CameraIsOn) {
			return;
		}

		// The old device is stopped using the direction still stored in state, so this call must
		// run before the assignment below overwrites that direction.
		SingletonMonoBehaviour<UnityWebCamManager>.Instance.EnsureWebCamIsStopped(
			SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection);

		IWritableCameraState cameraState = currentCameraDetails;
		cameraState.CurrentCameraDirection = zSourceDirection;

		// When the camera is off, only the stored direction changes and no device is started here.
		if (currentCameraDetails.CameraIsOn) {
			SingletonMonoBehaviour<UnityWebCamManager>.Instance.EnsureWebCamIsPlaying(zSourceDirection);
		}

		// TimeOfLastCameraSourceChange feeds the CameraChangeWait cooldown in
		// CameraHelper.CheckIfCaptureIsAllowed.
		MarkCameraSourceAsChanged();
		MarkCameraAsInteractedWith();
	}

    public void ChangeCameraAvailability(eCameraAvailability zCameraAvailability) {

        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        writableState.CameraAvailability = zCameraAvailability;
        MarkCameraAsInteractedWith();
    }

    public void ChangeShutdownSetting(eCameraShutdownSetting zShutdownSetting) {
        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        writableState.ShutdownSetting = zShutdownSetting;
        MarkCameraAsInteractedWith();
    }

    public void MarkCameraAsInteractedWith() {
        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        writableState.TimeOfLastCameraInteraction = Time.time;
    }

    private void MarkCameraSourceAsChanged() {

        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        writableState.TimeOfLastCameraSourceChange = Time.time;
    }

    public void MarkPhotoCaptured() {

        IWritableCameraState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        writableState.TimeOfLastPhotoCapture = Time.time;
    }
}
