/*
 * A direct command with no payload. Overriding the base's empty handshake is what actually hands
 * it to the connectivity processor.
 */
using UnityEngine;

public class ConsoleConnectivityChooseAnswerFinishedDirectCommandRequest : ConsoleConnectivityDirectCommandRequest
{
    public ConsoleConnectivityChooseAnswerFinishedDirectCommandRequest() { }

    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
