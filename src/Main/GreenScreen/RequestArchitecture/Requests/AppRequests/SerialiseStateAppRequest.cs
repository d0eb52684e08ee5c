/// <summary>
/// App request with no payload, routed by its type alone to AppRequestProcessor's serialise
/// overload.
/// </summary>
public class SerialiseStateAppRequest : AppRequest
{
    public SerialiseStateAppRequest()
        : base()
    {}

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
