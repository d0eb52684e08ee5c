/// <summary>
/// Delivers a player id to assign, and routes itself to the ConsoleConnectivityInputHandler
/// overload for this type.
/// </summary>
public class AssignPlayerIdEventArgs : ConsoleConnectivityEventArgs
{
    public AssignPlayerIdEventArgs (int zPlayerId)
    {
        PlayerId = zPlayerId;
    }

    public int PlayerId { get; private set;}

    public override void PerformInputHandlerHandshake (ConsoleConnectivityInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }
}
