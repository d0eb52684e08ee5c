/// <summary>
/// Empty marker for writable activity state; the text-entry marker extends it.
/// </summary>
public interface IWritableActivityState
{
}
