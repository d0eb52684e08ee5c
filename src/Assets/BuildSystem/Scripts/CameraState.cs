/*
 * Holds the camera settings and timestamps. The public getters are read-only, and writes go
 * through the explicitly implemented IWritableCameraState, so code must use that interface to
 * change anything. Whether the camera counts as on is derived on every read from availability and
 * shutdown setting via CameraHelper.
 */
using Newtonsoft.Json;
using System;

/// <summary>
/// OptIn serialization stores only the fields marked JsonProperty. The photo-capture and
/// source-change times are left out, so they keep their constructor values when the object is
/// deserialized.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class CameraState : SaveableState, IWritableCameraState
{
    [JsonProperty] private eCameraFacingDirection currentCameraDirection;
    [JsonProperty] private eCameraEffect currentCameraEffect;
    [JsonProperty] private eCameraAvailability cameraAvailability;
    [JsonProperty] private float timeOfLastCameraInteraction;
    private float timeOfLastPhotoCapture;
    private float timeOfLastCameraSourceChange;
    [JsonProperty] private eCameraShutdownSetting shutdownSetting;
    /// <summary>
    /// This field is not set in the constructor, so it starts at the enum's default value.
    /// </summary>
    [JsonProperty] private eCameraIntent cameraIntent;

    public CameraState() {
		currentCameraDirection = eCameraFacingDirection.FRONT_FACING;
		currentCameraEffect = eCameraEffect.NONE;
		// MinValue lets the capture cooldown pass immediately, whereas a source-change time of 0
		// means the change cooldown counts from startup.
		timeOfLastPhotoCapture = Single.MinValue;
		timeOfLastCameraInteraction = 0;
		timeOfLastCameraSourceChange = 0;
		cameraAvailability = eCameraAvailability.STAY_OFF;
		shutdownSetting = eCameraShutdownSetting.ON_CAN_TIMEOUT;
	}

    public eCameraFacingDirection CurrentCameraDirection { get { return currentCameraDirection; } }
    public eCameraEffect CurrentCameraEffect { get { return currentCameraEffect; } }
    public float TimeOfLastCameraInteraction { get { return timeOfLastCameraInteraction; } }
    public float TimeOfLastPhotoCapture { get { return timeOfLastPhotoCapture; } }
    public float TimeOfLastCameraSourceChange { get { return timeOfLastCameraSourceChange; } }
    public eCameraAvailability CameraAvailability { get { return cameraAvailability; } }
    public eCameraShutdownSetting ShutdownSetting { get { return shutdownSetting; } }
    public eCameraIntent CameraIntent { get { return cameraIntent; } }

    /// <summary>
    /// These explicit implementations give write access only through an IWritableCameraState
    /// reference; a plain CameraState reference sees only the getters above.
    /// </summary>
    eCameraFacingDirection IWritableCameraState.CurrentCameraDirection { get { return currentCameraDirection; } set { currentCameraDirection = value; } }
    eCameraEffect IWritableCameraState.CurrentCameraEffect { get { return currentCameraEffect; } set { currentCameraEffect = value; } }
    float IWritableCameraState.TimeOfLastCameraInteraction { get { return timeOfLastCameraInteraction; } set { timeOfLastCameraInteraction = value; } }
    float IWritableCameraState.TimeOfLastPhotoCapture { get { return timeOfLastPhotoCapture; } set { timeOfLastPhotoCapture = value; } }
    float IWritableCameraState.TimeOfLastCameraSourceChange { get { return timeOfLastCameraSourceChange; } set { timeOfLastCameraSourceChange = value; } }
    eCameraAvailability IWritableCameraState.CameraAvailability { get { return cameraAvailability; } set { cameraAvailability = value; } }
    eCameraShutdownSetting IWritableCameraState.ShutdownSetting { get { return shutdownSetting; } set { shutdownSetting = value; } }
    eCameraIntent IWritableCameraState.CameraIntent { get { return cameraIntent; } set { cameraIntent = value; } }

    public bool CameraIsOn { get { return CameraHelper.AvailabilityEquatesToOn(cameraAvailability, shutdownSetting); } }
    /// <summary>
    /// Answers whether the camera would be on if availability were ON_WITH_SHUTDOWN, ignoring the
    /// stored availability.
    /// </summary>
    public bool ShutdownStateIsOn { get { return CameraHelper.AvailabilityEquatesToOn(eCameraAvailability.ON_WITH_SHUTDOWN, shutdownSetting); } }
}
