/// <summary>
/// Carries the activity type to start, fixed at construction, and dispatches itself to the activity
/// processor's matching overload.
/// </summary>
public class StartActivityRequest : ActivityRequest
{
    public eActivityType ActivityType { get; private set; }

    public StartActivityRequest(eActivityType zActivityType)
        : base()
    {
        this.ActivityType = zActivityType;
    }

    public override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
