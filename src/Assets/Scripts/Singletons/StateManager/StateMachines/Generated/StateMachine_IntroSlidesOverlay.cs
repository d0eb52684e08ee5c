/// <summary>
/// Maps intro slide overlay requests to the slides controller: it moves forward or back one slide,
/// or records on close that the intro has been seen.
/// </summary>
public class IntroSlidesOverlayRequestProcessor : RequestProcessor
{
    public IntroSlidesOverlayRequestProcessor()
    {
    }
    public void ProcessRequest(IntroSlidesOverlayRequest zR)
    {
        // Unmatched types reach the empty default and nothing happens.
        switch ( zR.Type )
        {
            case IntroSlidesOverlayRequest.eType.NEXT:
            {
                SystemInterface.GuiController.Overlays.IntroSlidesController.UpCurrentSlideIndex();
                break;
            }

            case IntroSlidesOverlayRequest.eType.PREVIOUS:
            {
                SystemInterface.GuiController.Overlays.IntroSlidesController.DownCurrentSlideIndex();
                break;
            }
            case IntroSlidesOverlayRequest.eType.CLOSE:
            {
                // Closing only records that the intro has been seen; this handler changes no slide
                // index on close.
                SystemInterface.GuiController.Overlays.IntroSlidesController.RecordIntroHasBeenSeen();
                break;
            }
            default:
            {
                break;
            }
        }
    }
}
