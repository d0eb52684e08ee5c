/*
 * Debug console connectivity settings: the address, two ports, the password and server id, the
 * consoles found, validity and error text, the nested connection state and the server observation
 * state.
 */
using System.Collections.Generic;

public interface IWritableDebugConsoleConnectivityState
{
    string Ip { get; set; }
    int Port { get; set; }
    string Password { get; set; }
    int TCPPort { get; set; }
    string ServerId { get; set; }
    List<AvailableConsole> AvailableConsoles { get; set; }
    bool IpIsValid { get; set; }
    string ErrorEvent { get; set; }
    string ErrorString { get; set; }

    /// <summary>
    /// The nested state has its own Ip, which is separate from the Ip above.
    /// </summary>
    DebugConsoleConnectionState ConnectionState { get; set; }
    DebugConsoleConnectivityState.eServerObservanceState ServerObservanceState { get; set; }
}
