/// <summary>
/// A data-free signal whose type alone selects the input handler's dedicated overload.
/// </summary>
public class ConsoleConnectivityFoundManyPS4EventArgs: ConsoleConnectivityEventArgs
{
    public ConsoleConnectivityFoundManyPS4EventArgs()
    {
    }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
