/// <summary>
/// Writable camera settings: facing direction, effect, availability, shutdown setting and intent,
/// plus three float times.
/// </summary>
public interface IWritableCameraState
{
    eCameraFacingDirection CurrentCameraDirection
    {
        get;
        set;
    }

    eCameraEffect CurrentCameraEffect
    {
        get;
        set;
    }

    /// <summary>
    /// The times are plain floats; nothing here fixes their clock or unit.
    /// </summary>
    float TimeOfLastCameraInteraction
    {
        get;
        set;
    }
    
    float TimeOfLastPhotoCapture
    {
        get;
        set;
    }

    float TimeOfLastCameraSourceChange
    {
        get;
        set;
    }

    eCameraAvailability CameraAvailability
    {
        get;
        set;
    }

    eCameraShutdownSetting ShutdownSetting
    {
        get;
        set;
    }

    eCameraIntent CameraIntent
    {
        get;
        set;
    }
}
