/// <summary>
/// Handles tutorial overlay requests: it steps, resets and reconfigures the overlay controller and
/// sends tutorial telemetry.
/// </summary>
public class TutorialOverlayRequestProcessor : RequestProcessor
{
    public TutorialOverlayRequestProcessor()
    {
    }
    public void ProcessRequest(MoveToNextInstructionTutorialOverlayRequest zR)
    {
        // Walks from the GUI controller to the tutorial overlay controller one step at a time, the
        // same path the other handlers take in one expression.
        GuiController aGuiController = SystemInterface.GuiController;
        GuiOverlayControllerContainer aOverlays = aGuiController.Overlays;
        TutorialOverlayController aTutorialOverlayController = aOverlays.TutorialOverlayController;
        
        aTutorialOverlayController.IncreaseInstructionIndex();
    }
    public void ProcessRequest(SendTutorialFinishedTelemetryRequest zR)
    {
        // Sends the tutorial activated event for the request's tutorial type.
        SystemInterface.TelemetryWorker.SendTutorialActivatedEvent(zR.TutorialType);
    }

    public void ProcessRequest(CheatSetTutorialForceShowRequest zR)
    {
        // The force-show cheat flag is set through the telemetry worker, not the overlay
        // controller.
        SystemInterface.TelemetryWorker.SetAllTutorialForceShow(zR.ForceShow);
    }
    public void ProcessRequest(ChangeModeTutorialOverlayRequest zR)
    {
        SystemInterface.GuiController.Overlays.TutorialOverlayController.ChangeVisualMode( zR.Mode );
    }

    public void ProcessRequest(ResetInstructionTutorialOverlayRequest zR)
    {
        // Resets the instruction index that the move-to-next handler increases.
        SystemInterface.GuiController.Overlays.TutorialOverlayController.ResetInstructionIndex();
    }

    public void ProcessRequest(ChangeTutorialTypeOverlayRequest zR)
    {
        SystemInterface.GuiController.Overlays.TutorialOverlayController.ChangeTutorialType(zR.TutorialType);
    }

    public void ProcessRequest(ChangeAutoOpenTutorialOverlayRequest zR)
    {
        // Stores the request's auto-open value on the tutorial controller.
        SystemInterface.GuiController.Overlays.TutorialOverlayController.ChangeAutoOpenedValue(zR.AutoOpen);
    }
}
