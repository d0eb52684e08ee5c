/// <summary>
/// Empty marker for writable text-entry activity state, extending the activity marker.
/// </summary>
public interface IWritableTextEntryActivityState : IWritableActivityState
{
}
