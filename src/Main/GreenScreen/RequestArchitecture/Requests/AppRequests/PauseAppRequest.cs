/// <summary>
/// App request with no payload, whose type alone selects AppRequestProcessor's pause handler.
/// </summary>
public class PauseAppRequest : AppRequest
{
    public PauseAppRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
