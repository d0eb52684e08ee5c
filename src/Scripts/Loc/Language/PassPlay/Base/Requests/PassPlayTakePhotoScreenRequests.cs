// ReSharper disable once CheckNamespace
public class PassPlayTakePhotoChangeFlowStateRequest : PassPlayTakePhotoScreenRequest
{
    #region Construct/Destruct
    /// <summary>
    /// Flow-state changes travel in this one class, distinguished by the enum value rather than by
    /// type.
    /// </summary>
    public PassPlayTakePhotoChangeFlowStateRequest(ePassPlayTakePhotoScreenFlowState zFlowState) : base()
    {
        FlowState = zFlowState;
    }
    #endregion

    public ePassPlayTakePhotoScreenFlowState FlowState { get; private set; }

    public override void PerformProcessorHandshake(PassPlayTakePhotoScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class PassPlayTakePhotoScreenRequest : GUIRequest
{
    protected PassPlayTakePhotoScreenRequest() : base() {}

    /// <summary>
    /// Sealed so the GUI processor receives any such request as a PassPlayTakePhotoScreenRequest;
    /// the abstract overload below carries the concrete type to the screen processor.
    /// </summary>
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(PassPlayTakePhotoScreenRequestProcessor zProcessor);
}
