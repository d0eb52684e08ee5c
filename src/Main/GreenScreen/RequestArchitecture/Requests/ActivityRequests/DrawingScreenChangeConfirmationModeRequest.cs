/// <summary>
/// Carries the drawing screen's confirmation-area mode to the activity processor. Its handshake
/// override is not sealed, unlike most sibling requests.
/// </summary>
public class DrawingScreenChangeConfirmationModeRequest : ActivityRequest
{
    public eDrawingScreenConfirmationAreaMode ConfirmationMode { get; private set; }

    public DrawingScreenChangeConfirmationModeRequest(eDrawingScreenConfirmationAreaMode zMode)
        : base()
    {
        this.ConfirmationMode = zMode;
    }

    public override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
