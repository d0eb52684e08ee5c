/// <summary>
/// Forwards a flow-state change to the pass-and-play take-photo screen.
/// </summary>
public class PassPlayTakePhotoScreenRequestProcessor : RequestProcessor
{
    public PassPlayTakePhotoScreenRequestProcessor()
    {
    }
    public void ProcessRequest(PassPlayTakePhotoChangeFlowStateRequest zR)
    {
        SystemInterface.GuiController.Screens.PassPlayTakePhotoScreenController.ChangeFlowState(zR.FlowState);
    }
}
