/// <summary>
/// Carries a player id with that player's name, both stored unchecked, and dispatches to the input
/// handler's overload for this type.
/// </summary>
public class PlayerNameReceivedEventArgs : ConsoleConnectivityEventArgs
{
    public PlayerNameReceivedEventArgs(int zPlayerId, string zPlayerName)
    {
        PlayerId = zPlayerId;
        PlayerName = zPlayerName;
    }

    public int PlayerId { get; private set; }
    public string PlayerName { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
