/// <summary>
/// Camera facing direction; FRONT and BACK alias the same two values.
/// </summary>
public enum eCameraFacingDirection
{
    FRONT_FACING = 0,
    REAR_FACING = 1,
    FRONT = FRONT_FACING,
    BACK = REAR_FACING,
}
