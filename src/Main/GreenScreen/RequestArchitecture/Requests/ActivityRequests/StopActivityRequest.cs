/// <summary>
/// Activity request with no payload, routed to the processor's stop overload by its type alone.
/// </summary>
public class StopActivityRequest : ActivityRequest
{
    public StopActivityRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
