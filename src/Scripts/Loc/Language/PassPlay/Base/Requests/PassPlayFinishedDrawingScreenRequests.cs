// ReSharper disable once CheckNamespace
public class PassPlayFinishedDrawingScreenFinishGameRequest : PassPlayFinishedDrawingScreenRequest
{
    public PassPlayFinishedDrawingScreenFinishGameRequest() : base() { }

    /// <summary>
    /// Finish and restart are both payload-free; only their class tells the screen processor which
    /// was chosen, through the overload each binds to.
    /// </summary>
    public override void PerformProcessorHandshake(PassPlayFinishedDrawingScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class PassPlayFinishedDrawingScreenRequest : GUIRequest
{
    protected PassPlayFinishedDrawingScreenRequest() : base() {}

    /// <summary>
    /// Sealed first step: the GUI processor receives any finished-drawing request as a
    /// PassPlayFinishedDrawingScreenRequest.
    /// </summary>
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    /// <summary>
    /// Second step, supplied by the finish and restart classes.
    /// </summary>
    public abstract void PerformProcessorHandshake(PassPlayFinishedDrawingScreenRequestProcessor zProcessor);
}

public class PassPlayFinishedDrawingScreenRestartGameRequest : PassPlayFinishedDrawingScreenRequest
{
    public PassPlayFinishedDrawingScreenRestartGameRequest() : base() { }

    public override void PerformProcessorHandshake(PassPlayFinishedDrawingScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
