/// <summary>
/// Holds the framerate text that the overlay displays.
/// </summary>
public interface IWritableFramerateDisplayOverlayState
{
    string FramerateToShow { get; set; }
}
