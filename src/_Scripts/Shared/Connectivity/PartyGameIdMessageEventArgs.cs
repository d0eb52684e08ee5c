/// <summary>
/// Carries a game id string, stored unchecked, and dispatches itself to the input handler's
/// overload for this type.
/// </summary>
public class PartyGameIdMessageEventArgs : ConsoleConnectivityEventArgs
{
    public PartyGameIdMessageEventArgs(string zGameId)
    {
        GameId = zGameId;
    }

    public string GameId { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
