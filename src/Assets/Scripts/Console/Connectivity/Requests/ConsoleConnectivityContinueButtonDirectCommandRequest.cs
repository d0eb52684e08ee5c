/*
 * A direct command with no payload, which the connectivity processor receives through the
 * ProcessRequest overload matching this class.
 */
using UnityEngine;

public class ConsoleConnectivityContinueButtonDirectCommandRequest : ConsoleConnectivityDirectCommandRequest
{
    public ConsoleConnectivityContinueButtonDirectCommandRequest() { }

    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
