/// <summary>
/// Empty marker for the writable look-at-TV holding screen, a GUI screen marker.
/// </summary>
public interface IWritableLookAtTvHoldingScreenState : IWritableGuiScreenState
{
}
