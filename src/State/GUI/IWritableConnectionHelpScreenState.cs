/// <summary>
/// Empty marker for writable connection-help screen state, extending the GUI screen marker.
/// </summary>
public interface IWritableConnectionHelpScreenState : IWritableGuiScreenState
{
}
