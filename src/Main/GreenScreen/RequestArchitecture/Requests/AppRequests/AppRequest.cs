/// <summary>
/// Base for app requests: its sealed system handshake hands it to RequestProcessorSystem, and each
/// subclass then forwards itself to AppRequestProcessor.
/// </summary>
public abstract class AppRequest : Request
{
    public abstract void PerformProcessorHandshake(AppRequestProcessor zProcessor);

    protected AppRequest()
        : base()
    {}

    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);   
    }
}
