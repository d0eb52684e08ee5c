/// <summary>
/// Carries the purpose of the photo to take, fixed at construction, to the camera request
/// processor's matching overload.
/// </summary>
public class CameraTakePictureRequest : CameraRequest
{
    public eCapturedPhotoPurpose PhotoPurpose { get; private set; }
    
    public CameraTakePictureRequest(eCapturedPhotoPurpose zPhotoPurpose)
        : base()
    {
        this.PhotoPurpose = zPhotoPurpose;
    }

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
