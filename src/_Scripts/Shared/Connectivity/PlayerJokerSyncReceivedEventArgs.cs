/// <summary>
/// Carries a player id and a joker count, both plain ints stored unchecked, and dispatches to the
/// input handler's overload for this type.
/// </summary>
public class PlayerJokerSyncReceivedEventArgs : ConsoleConnectivityEventArgs
{
    public PlayerJokerSyncReceivedEventArgs(int zPlayerId, int zJokersNum)
    {
        PlayerId = zPlayerId;
        JokersNum = zJokersNum;
    }

    public int PlayerId { get; private set; }
    public int JokersNum { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
