/// <summary>
/// Camera effect choices; only NONE, valued zero, is defined here.
/// </summary>
public enum eCameraEffect
{
    NONE = 0,
}
