/// <summary>
/// Activity request with no payload: its type alone selects the processor's sound-loading overload.
/// </summary>
public class LoadDrawingSoundsRequest : ActivityRequest
{
    public LoadDrawingSoundsRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
