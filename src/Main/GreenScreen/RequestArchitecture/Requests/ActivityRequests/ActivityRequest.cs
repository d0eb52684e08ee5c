/// <summary>
/// Base for activity requests: its sealed system handshake hands it to RequestProcessorSystem, and
/// each subclass then forwards itself to ActivityRequestProcessor.
/// </summary>
public abstract class ActivityRequest : Request
{
    public abstract void PerformProcessorHandshake(ActivityRequestProcessor zProcessor);

    protected ActivityRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);   
    }
}
