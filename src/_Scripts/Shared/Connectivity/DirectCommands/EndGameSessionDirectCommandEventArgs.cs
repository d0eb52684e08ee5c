/// <summary>
/// Data-free direct command that overrides the base no-op handshake so that the handler's overload
/// for this type runs.
/// </summary>
public class EndGameSessionDirectCommandEventArgs : DirectCommandEventArgs
{
    public EndGameSessionDirectCommandEventArgs()
    {
    }

    #region Implemented InputEventArgs
    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
    #endregion
}
