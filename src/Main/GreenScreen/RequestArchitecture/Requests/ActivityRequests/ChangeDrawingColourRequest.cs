/// <summary>
/// Carries a drawing colour, fixed at construction, to the activity processor's ProcessRequest
/// overload for this type.
/// </summary>
public class ChangeDrawingColourRequest : ActivityRequest
{
    public eDrawingColour Colour { get; private set; }

    public ChangeDrawingColourRequest(eDrawingColour zColour)
        : base()
    {
        this.Colour = zColour;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
