/// <summary>
/// Shows a numeric framerate update on the overlay as a whole-number string.
/// </summary>
public class FramerateDisplayOverlayRequestProcessor : RequestProcessor
{
    public FramerateDisplayOverlayRequestProcessor()
    {
    }
    public void ProcessRequest(UpdateFramerateDisplayValueRequest zR)
    {
        // "0" rounds to a whole number, so 59.7 shows as "60".
        string displayFramerate = zR.FramerateToShow.ToString("0");
		SystemInterface.GuiController.Overlays.FramerateDisplayController.SetFramerateToShow(displayFramerate);
    }
}
