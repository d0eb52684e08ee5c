/*
 * A direct command with no fields. Overriding the empty base handshake is what delivers it to the
 * connectivity processor.
 */
using UnityEngine;

public class ConsoleConnectivityTextEntryDirectCommandRequest : ConsoleConnectivityDirectCommandRequest
{
    public ConsoleConnectivityTextEntryDirectCommandRequest() { }

    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}
