/// <summary>
/// Camera request with no payload, routed by its type alone to the camera processor's shutdown
/// turn-off overload.
/// </summary>
public class CameraShutdownTurnOffRequest : CameraRequest
{
    public CameraShutdownTurnOffRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
