using UnityEngine;

public static class WebCamDeviceExtensions
{
    /// <summary>
    /// Get the facing direction of this device
    /// </summary>
    /// <param name="zWebCamDevice"></param>
    /// <returns>The facing direction: FRONT or BACK</returns>
    public static eCameraFacingDirection GetFacingDirection(this WebCamDevice zWebCamDevice)
    {
        // Any device not reporting front-facing counts as BACK.
        return zWebCamDevice.isFrontFacing ? eCameraFacingDirection.FRONT : eCameraFacingDirection.BACK;
    }
}
