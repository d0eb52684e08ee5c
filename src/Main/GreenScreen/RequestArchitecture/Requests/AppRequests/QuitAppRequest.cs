/// <summary>
/// App request with no payload, whose type alone selects AppRequestProcessor's quit handler.
/// </summary>
public class QuitAppRequest : AppRequest
{
    public QuitAppRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
