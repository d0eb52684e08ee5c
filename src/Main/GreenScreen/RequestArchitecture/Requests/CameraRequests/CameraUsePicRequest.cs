/// <summary>
/// Camera request with no payload, whose type alone selects the camera processor's use-picture
/// overload.
/// </summary>
public class CameraUsePicRequest : CameraRequest
{
    public CameraUsePicRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
