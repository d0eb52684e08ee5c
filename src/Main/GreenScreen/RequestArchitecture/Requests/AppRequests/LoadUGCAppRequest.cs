/// <summary>
/// App request with no payload, routed to AppRequestProcessor's overload for this type.
/// </summary>
public class LoadUGCAppRequest : AppRequest
{
    public LoadUGCAppRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
