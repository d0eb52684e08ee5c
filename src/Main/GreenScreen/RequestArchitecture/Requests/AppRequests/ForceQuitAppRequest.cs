/// <summary>
/// App request with no payload, whose type alone selects the processor's force-quit handler.
/// </summary>
public class ForceQuitAppRequest : AppRequest
{
    public ForceQuitAppRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
