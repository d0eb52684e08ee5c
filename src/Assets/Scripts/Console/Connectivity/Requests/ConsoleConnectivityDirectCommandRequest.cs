/*
 * The base for direct commands. Its handshake is empty, and subclasses override it to reach the
 * processor.
 */
using UnityEngine;

public class ConsoleConnectivityDirectCommandRequest : ConsoleConnectivityRequest
{
    public ConsoleConnectivityDirectCommandRequest() { }

    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor) { }

}
