/*
 * State for the photo-capture activity, holding one ImageState for the captured photo. Reads go
 * through public members, and replacement only through the writable interface.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class CapturePhotoActivityState : ActivityState, IWritableCapturePhotoActivityState
{
    // trivial case of adding extra state associated with taking an image
    [JsonProperty]
    private ImageState capturedPhoto;

    public CapturePhotoActivityState() : base(eActivityType.CAPTURE_PHOTO)
    {
        capturedPhoto = new ImageState();
    }

    public ImageState CapturedPhoto
    {
        get { return capturedPhoto; }
    }

    IWritableImageState IWritableCapturePhotoActivityState.WritableCapturedPhoto
    {
        get { return capturedPhoto; }

        // Assigning an IWritableImageState that is not an ImageState stores null.
        set { capturedPhoto = value as ImageState; }
    }

    public bool ContainsCapturedPhoto
    {
        // True once the photo ImageState holds a texture.
        get { return capturedPhoto.HasTexture; }
    }
}
