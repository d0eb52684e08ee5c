/// <summary>
/// Turns a numeric battery update into the overlay's text and charging state, then restarts the
/// debug app's battery query timer.
/// </summary>
public class BatteryDisplayOverlayRequestProcessor : RequestProcessor
{
    public BatteryDisplayOverlayRequestProcessor()
    {
    }
    public void ProcessRequest(UpdateBatteryDisplayValueRequest zR)
    {
        // The "0" format rounds to a whole number with no decimal places, so 87.6 is shown as
        // "88".
        string displayBattery = zR.BatteryToShow.ToString("0");
		SystemInterface.GuiController.Overlays.BatteryDisplayController.SetBatteryToShow(displayBattery);
        SystemInterface.GuiController.Overlays.BatteryDisplayController.SetChargingState(zR.ChargingState);
        
        SystemInterface.DebugAppController.ResetBatteryQueryTimer();
    }
}
