/// <summary>
/// Empty marker interface for writable GUI overlay state, with no members.
/// </summary>
public interface IWritableGuiOverlayState
{
}
