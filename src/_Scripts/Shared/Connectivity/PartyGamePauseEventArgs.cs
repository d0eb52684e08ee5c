/*
 * Carries a NetworkLibrary pause message type, fixed at construction, and dispatches itself to the
 * input handler's overload for this type.
 */
using NetworkLibrary;

public class PartyGamePauseEventArgs : ConsoleConnectivityEventArgs
{
    public PartyGamePauseEventArgs( ePauseMessageType zMessageType )
    {
       MessageType = zMessageType;
    }

    public ePauseMessageType MessageType { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent( this );
    }
}
