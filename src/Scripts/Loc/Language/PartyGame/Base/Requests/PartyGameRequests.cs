/// <summary>
/// Root of party game dispatch: the sealed handshake passes any party game request to the request
/// system as a PartyGameRequest.
/// </summary>
public abstract class PartyGameRequest : Request
{
    protected PartyGameRequest() : base() { }

    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(PartyGameRequestProcessor zProcessor);
}
