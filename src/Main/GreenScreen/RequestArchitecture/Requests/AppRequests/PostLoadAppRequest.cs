/// <summary>
/// Carries whether the app is in a party game, fixed at construction, to AppRequestProcessor's
/// matching overload.
/// </summary>
public class PostLoadAppRequest : AppRequest
{
    public bool IsInPartyGame { get; private set; }

    public PostLoadAppRequest(bool zIsInPartyGame)
        : base()
    {
        this.IsInPartyGame = zIsInPartyGame;
    }

    public override void PerformProcessorHandshake(AppRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
