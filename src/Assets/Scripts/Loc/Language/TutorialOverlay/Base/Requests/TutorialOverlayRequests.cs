// ReSharper disable once CheckNamespace
public class MoveToNextInstructionTutorialOverlayRequest : TutorialOverlayRequest
{
    /// <summary>
    /// Inside this concrete class, this has the concrete static type, so the call binds at compile
    /// time to the processor's overload for move-to-next-instruction requests; the reset and
    /// telemetry classes below repeat the line to reach their own overloads.
    /// </summary>
    public MoveToNextInstructionTutorialOverlayRequest() : base() {}

    public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class ResetInstructionTutorialOverlayRequest : TutorialOverlayRequest
{
    public ResetInstructionTutorialOverlayRequest() : base() {}

    public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class SendTutorialFinishedTelemetryRequest : TutorialOverlayRequest
{
    #region Construct/Destruct
    public SendTutorialFinishedTelemetryRequest(eTutorialType zTutorialType) : base()
    {
        // The tutorial type is fixed here, and the private setter keeps it unchanged for the
        // processor.
        TutorialType = zTutorialType;
    }
    #endregion

    public eTutorialType TutorialType { get; private set; }

    public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class TutorialOverlayRequest : GuiOverlayRequest
{
    protected TutorialOverlayRequest() : base() {}

    /// <summary>
    /// Sealed, so every tutorial request reaches the GUI overlay processor through its
    /// TutorialOverlayRequest overload.
    /// </summary>
    public sealed override void PerformProcessorHandshake(GuiOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

    public abstract void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor);
}
