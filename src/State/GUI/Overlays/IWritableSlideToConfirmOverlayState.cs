/// <summary>
/// Empty marker for writable slide-to-confirm overlay state; it extends nothing.
/// </summary>
public interface IWritableSlideToConfirmOverlayState
{
}
