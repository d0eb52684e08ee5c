/// <summary>
/// Data-free direct command; because it overrides the handshake, it reaches the handler's overload
/// for this type instead of the base no-op.
/// </summary>
public class ContinueButtonDirectCommandEventArgs : DirectCommandEventArgs
{
    public ContinueButtonDirectCommandEventArgs()
    {
    }

    #region Implemented InputEventArgs
    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
    #endregion
}
