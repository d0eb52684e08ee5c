/// <summary>
/// A photo-capture activity state that adds a writable captured photo image.
/// </summary>
public interface IWritableCapturePhotoActivityState : IWritableActivityState
{
    IWritableImageState WritableCapturedPhoto { get; set; }
}
