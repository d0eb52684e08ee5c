/*
 * A connectivity request wrapping a DebugConsoleConnectivityConfig. Its sealed handshake passes
 * the request to the processor's overload for this exact type.
 */
using UnityEngine;

public class ConsoleConnectivityDebugConfigRequest : ConsoleConnectivityRequest
{
    public ConsoleConnectivityDebugConfigRequest(DebugConsoleConnectivityConfig zDebugConfig)
    {
        DebugConfig = zDebugConfig;
    }

    public DebugConsoleConnectivityConfig DebugConfig { get; private set; }

    public sealed override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }


}
