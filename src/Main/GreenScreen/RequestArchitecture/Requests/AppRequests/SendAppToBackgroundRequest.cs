/// <summary>
/// App request with no payload, routed by its type to AppRequestProcessor's background-sending
/// handler.
/// </summary>
public class SendAppToBackgroundRequest : AppRequest
{
    public SendAppToBackgroundRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
