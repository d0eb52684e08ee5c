/// <summary>
/// Carries a text entry screen mode, set in the constructor, to the activity processor's
/// ProcessRequest overload for this type.
/// </summary>
public class TextEntryScreenChangeCurrentModeRequest : ActivityRequest
{
    public eTextEntryScreenMode Mode { get; private set; }

    public TextEntryScreenChangeCurrentModeRequest(eTextEntryScreenMode zMode)
        : base()
    {
        this.Mode = zMode;
    }

    public override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
