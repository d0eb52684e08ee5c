/// <summary>
/// App request with no payload, whose type alone selects AppRequestProcessor's resume handler.
/// </summary>
public class ResumeAppRequest : AppRequest
{
    public ResumeAppRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
