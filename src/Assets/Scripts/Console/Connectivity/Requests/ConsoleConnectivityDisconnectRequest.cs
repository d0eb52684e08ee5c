/*
 * A connectivity request with one flag, DisconnectSelf, fixed at construction. A sealed handshake
 * dispatches it to the processor's overload for this type.
 */
using UnityEngine;

public class ConsoleConnectivityDisconnectRequest : ConsoleConnectivityRequest
{
    public ConsoleConnectivityDisconnectRequest(bool zDisconnectSelf)
    {
        DisconnectSelf = zDisconnectSelf;
    }

    public bool DisconnectSelf { get; private set; }

    public sealed override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
