/// <summary>
/// Carries a session id. The handshake is sealed, so subclasses cannot redirect this dispatch.
/// </summary>
public class GameSessionEventArgs : ConsoleConnectivityEventArgs
{
    public GameSessionEventArgs(string zSessionId)
    {
        SessionId = zSessionId;
    }

    public string SessionId { get; private set; }

    public sealed override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
