/// <summary>
/// Carries a single online flag and dispatches itself to the input handler's overload for this
/// type.
/// </summary>
public class PartyGameOnlineStateEventArgs : ConsoleConnectivityEventArgs
{
    public PartyGameOnlineStateEventArgs( bool zOnline )
    {
        Online = zOnline;
    }

    public bool Online { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent( this );
    }
}
