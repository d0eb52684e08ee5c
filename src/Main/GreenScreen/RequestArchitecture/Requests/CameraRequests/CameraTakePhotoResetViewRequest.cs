/// <summary>
/// Camera request with no payload, routed by its type alone to the camera processor's take-photo
/// reset-view overload.
/// </summary>
public class CameraTakePhotoResetViewRequest : CameraRequest
{
    public CameraTakePhotoResetViewRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
