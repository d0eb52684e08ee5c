/// <summary>
/// Carries the screen type to open first, set in the constructor. Its sealed handshake routes it to
/// AppRequestProcessor.
/// </summary>
public class StartAppRequest : AppRequest
{
    public eGuiScreenType InitialScreenType { get; private set; }

    public StartAppRequest(eGuiScreenType zInitialScreenType)
        : base()
    {
        this.InitialScreenType = zInitialScreenType;
    }

    public sealed override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
