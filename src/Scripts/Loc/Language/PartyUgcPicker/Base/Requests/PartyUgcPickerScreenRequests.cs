// ReSharper disable once CheckNamespace
public abstract class PartyUgcPickerScreenRequest : GUIRequest
{
    protected PartyUgcPickerScreenRequest() : base() { }

    /// <summary>
    /// Sealed, so UGC picker requests enter the GUI processor as PartyUgcPickerScreenRequest; the
    /// abstract overload below is the screen-level step.
    /// </summary>
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(PartyUgcPickerScreenRequestProcessor zProcessor);
}

public class PartyUgcPickerScreenSetChosenCreationRequest : PartyUgcPickerScreenRequest
{
    #region Construct/Destruct
    public PartyUgcPickerScreenSetChosenCreationRequest(string zUgcCreationId) : base()
    {
        // The chosen creation ID is stored as given; null or unknown IDs are not rejected here.
        UgcCreationId = zUgcCreationId;
    }
    #endregion

    public string UgcCreationId { get; private set; }

    public override void PerformProcessorHandshake(PartyUgcPickerScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
