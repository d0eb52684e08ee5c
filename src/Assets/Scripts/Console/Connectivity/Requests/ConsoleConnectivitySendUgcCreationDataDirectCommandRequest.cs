/*
 * A direct command carrying one UGC creation id, set in the constructor. Its handshake override
 * forwards it to the connectivity processor under its own type.
 */
using UnityEngine;

public class ConsoleConnectivitySendUgcCreationDataDirectCommandRequest : ConsoleConnectivityDirectCommandRequest
{
    public ConsoleConnectivitySendUgcCreationDataDirectCommandRequest(string zUgcCreationId) { UgcCreationId = zUgcCreationId; }

    public string UgcCreationId { get; private set; }
    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}
