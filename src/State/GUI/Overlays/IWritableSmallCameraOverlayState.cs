/// <summary>
/// Empty marker for writable small-camera overlay state, with no members.
/// </summary>
public interface IWritableSmallCameraOverlayState
{
}
