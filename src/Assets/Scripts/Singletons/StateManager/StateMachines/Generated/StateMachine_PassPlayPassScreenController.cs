/// <summary>
/// Forwards a state change request to the pass-and-play pass screen.
/// </summary>
public class PassPlayPassScreenRequestProcessor : RequestProcessor
{
    public PassPlayPassScreenRequestProcessor()
    {
    }
    public void ProcessRequest(PassPlayPassScreenChangeStateRequest zR)
    {
        SystemInterface.GuiController.Screens.PassPlayPassScreenController.ChangeState( zR.State );
    }
}
