/// <summary>
/// Carries a UGC enabled state value and dispatches itself to the input handler's overload for this
/// type.
/// </summary>
public class PartyGameUgcEnabledEventArgs : ConsoleConnectivityEventArgs
{    
    public PartyGameUgcEnabledEventArgs(eUgcEnabledState zState)
    {
        UgcState = zState;
    }
    
    public eUgcEnabledState UgcState { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
