// ReSharper disable once CheckNamespace
public class PassPlayPassScreenChangeStateRequest : PassPlayPassScreenRequest
{
    #region Construct/Destruct
    /// <summary>
    /// Pass-screen state changes share this one class and are told apart by the enum value rather
    /// than by type.
    /// </summary>
    public PassPlayPassScreenChangeStateRequest(ePassPlayPassScreenState zState) : base()
    {
        State = zState;
    }
    #endregion

    public ePassPlayPassScreenState State { get; private set; }

    public override void PerformProcessorHandshake(PassPlayPassScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class PassPlayPassScreenRequest : GUIRequest
{
    protected PassPlayPassScreenRequest() : base() {}

    /// <summary>
    /// Not sealed, unlike the sibling screen request bases, so a subclass may override this first
    /// dispatch step; PassPlayPassScreenChangeStateRequest does not.
    /// </summary>
    public override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(PassPlayPassScreenRequestProcessor zProcessor);
}
