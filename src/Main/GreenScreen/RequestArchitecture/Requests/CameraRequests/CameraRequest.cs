/// <summary>
/// Base for camera requests: its sealed system handshake hands it to RequestProcessorSystem, and
/// each subclass then forwards itself to CameraRequestProcessor.
/// </summary>
public abstract class CameraRequest : Request
{
    public abstract void PerformProcessorHandshake(CameraRequestProcessor zProcessor);

    protected CameraRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);   
    }
}
