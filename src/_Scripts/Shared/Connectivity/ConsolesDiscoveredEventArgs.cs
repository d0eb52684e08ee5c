/*
 * Passes discovered consoles to the input handler as a ReadOnlyCollection. The constructor keeps
 * the reference it is given, and receivers cannot add or remove items through it.
 */
using System.Collections.ObjectModel;
public class ConsolesDiscoveredEventArgs : ConsoleConnectivityEventArgs
{
    public ConsolesDiscoveredEventArgs(ReadOnlyCollection<AvailableConsole> consoles)
    {
        AvailableConsoles = consoles;
    }

    public ReadOnlyCollection<AvailableConsole> AvailableConsoles { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
