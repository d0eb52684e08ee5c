/*
 * The base for debug requests. The sealed system handshake passes this as a DebugRequest, and
 * subclasses implement the processor handshake.
 */
using UnityEngine;

public abstract class DebugRequest : Request
{
    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(DebugRequestProcessor zProcessor);

}
