/*
 * An event argument with no data, passed by its own type to the matching HandleEvent overload of
 * the input handler.
 */
using UnityEngine;

public class ConsoleConnectivitySuccessfulConnectionEvent : ConsoleConnectivityEventArgs
{
    public ConsoleConnectivitySuccessfulConnectionEvent()
    {
    }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent (this);
    }

}
