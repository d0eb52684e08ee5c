/// <summary>
/// Carries the id of a player who left, and dispatches to the input handler's overload for this
/// type.
/// </summary>
public class PlayerLeftGameEventArgs : ConsoleConnectivityEventArgs
{
    public PlayerLeftGameEventArgs(int zPlayerId)
    {
        PlayerId = zPlayerId;
    }

    public int PlayerId { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
