/*
 * An event argument carrying an information string about a failed connection. It hands itself to
 * the input handler's HandleEvent overload for this type.
 */
using UnityEngine;

public class ConsoleConnectivityFailedConnectionEvent : ConsoleConnectivityEventArgs
{
    public ConsoleConnectivityFailedConnectionEvent(string zInformation)
    {
        Information = zInformation;
    }

    public string Information { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent (this);
    }

}
