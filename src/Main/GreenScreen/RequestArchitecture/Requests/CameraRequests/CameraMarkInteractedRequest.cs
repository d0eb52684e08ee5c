/// <summary>
/// Camera request with no payload, whose type alone selects the camera processor's mark-interacted
/// overload.
/// </summary>
public class CameraMarkInteractedRequest : CameraRequest
{
    public CameraMarkInteractedRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
