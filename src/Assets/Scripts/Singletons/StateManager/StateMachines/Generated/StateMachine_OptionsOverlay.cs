/// <summary>
/// Turns options overlay requests into calls on the options controller: an action call, or a change
/// of display mode.
/// </summary>
public class OptionsOverlayRequestProcessor : RequestProcessor
{
    public OptionsOverlayRequestProcessor()
    {
    }
    public void ProcessRequest(OptionsOverlayRequest zR)
    {
        // The two GO_ types map to the two eMode values FULL_SCREEN and TOP_BAR_ONLY.
        switch ( zR.Type )
        {
            case OptionsOverlayRequest.eType.DO_SOMETHING:
            {
                SystemInterface.GuiController.Overlays.OptionsController.DoSomething();
                break;
            }
            case OptionsOverlayRequest.eType.GO_FULL_SCREEN:
            {
                SystemInterface.GuiController.Overlays.OptionsController.ChangeMode( OptionsOverlayState.eMode.FULL_SCREEN );
                break;
            }
            case OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY:
            {
                SystemInterface.GuiController.Overlays.OptionsController.ChangeMode( OptionsOverlayState.eMode.TOP_BAR_ONLY );
                break;
            }
            // Types not listed here are ignored.
            default:
            {
                break;
            }
        }
    }
}
