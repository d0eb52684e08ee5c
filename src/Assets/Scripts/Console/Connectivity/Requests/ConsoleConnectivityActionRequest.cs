/*
 * A connectivity request naming one action from eType, plus the connection origin. The origin
 * defaults to NONE when the caller leaves it out.
 */
using System;
using UnityEngine;

public class ConsoleConnectivityActionRequest : ConsoleConnectivityRequest
{
    public enum eType
    {
        CONNECT,
        CONTINUE,
        START_GAME,
        START_CONNECTION,
        CANCEL_CONNECTION
    }

    public ConsoleConnectivityActionRequest(eType zType, DebugConsoleConnectionState.eStartedConnection zConnection = DebugConsoleConnectionState.eStartedConnection.NONE)
    {
        Type = zType;
        StartedConnectFrom = zConnection;
    }

    public eType Type { get; private set; }
    public DebugConsoleConnectionState.eStartedConnection StartedConnectFrom { get; private set; }

    /// <summary>
    /// Sealed here, so subclasses cannot change how this request reaches the connectivity
    /// processor.
    /// </summary>
    public sealed override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
