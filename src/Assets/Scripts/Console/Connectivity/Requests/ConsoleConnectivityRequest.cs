/*
 * Seals the system handshake so the request is passed as a connectivity request. Subclasses
 * implement the processor handshake.
 */
using UnityEngine;

public abstract class ConsoleConnectivityRequest : Request
{

    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor);

}
