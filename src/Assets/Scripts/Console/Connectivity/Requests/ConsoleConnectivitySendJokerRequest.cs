/*
 * A direct command with no payload. Its override forwards it to the processor's ProcessRequest
 * overload for this concrete type.
 */
using UnityEngine;

public class ConsoleConnectivitySendJokerRequest : ConsoleConnectivityDirectCommandRequest
{
    public ConsoleConnectivitySendJokerRequest() { }

    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}
