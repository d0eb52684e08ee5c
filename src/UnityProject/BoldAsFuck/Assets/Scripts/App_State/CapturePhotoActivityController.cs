using System;
using UnityEngine;

/// <summary>
/// Responsible for handling changes that can occur in the Photo activity
/// </summary>
public class CapturePhotoActivityController
{
    public CapturePhotoActivityController()
    {
    }

    /// <summary>
    /// Store a new photo.
    /// </summary>
    /// <param name="zTextureId"></param>
    public void StoreNewPhoto(String zTextureId)
    {
        // Only meaningful while a photo activity is current; otherwise ObtainState returns null.
        CapturePhotoActivityState capturePhotoActivityState = this.ObtainState();

        IWritableCapturePhotoActivityState writablePhotoActivityState = capturePhotoActivityState;
        writablePhotoActivityState.WritableCapturedPhoto.TextureId = zTextureId;
    }

    //
    // Private methods
    //

    // Get the state as the correct type
    private CapturePhotoActivityState ObtainState()
    {
        // The "as" cast yields null when no activity is running or the current one is not a photo
        // activity.
        CapturePhotoActivityState capturePhotoState = StateManager.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;

        return capturePhotoState;
    }
}
