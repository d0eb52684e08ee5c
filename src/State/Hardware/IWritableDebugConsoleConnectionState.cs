/// <summary>
/// Debug console connection: its status and the IP it uses.
/// </summary>
public interface IWritableDebugConsoleConnectionState
{
    DebugConsoleConnectionState.eConnectionStatus Status { get; set; }
    string Ip { get; set; }
}
