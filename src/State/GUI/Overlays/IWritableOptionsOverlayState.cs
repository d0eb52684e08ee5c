/// <summary>
/// Holds the current mode of the options overlay.
/// </summary>
public interface IWritableOptionsOverlayState
{
    OptionsOverlayState.eMode Mode { get; set; }
}
