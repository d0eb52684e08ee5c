/// <summary>
/// Carries the id of a camera roll image, fixed at construction, to the camera processor's harvest
/// overload.
/// </summary>
public class HarvestCameraRollPhotoRequest : CameraRequest
{
    public string ImageId { get; private set; }
    
    public HarvestCameraRollPhotoRequest(string zImageId)
        : base()
    {
        this.ImageId = zImageId;
    }
    
    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
