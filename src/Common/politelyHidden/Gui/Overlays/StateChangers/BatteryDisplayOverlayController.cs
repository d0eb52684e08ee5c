/// <summary>
/// Writes battery level text and charging state into the battery display overlay's writable state,
/// doing nothing when that state cannot be retrieved as the writable type.
/// </summary>
public class BatteryDisplayOverlayController : GuiOverlayController
{
	private IWritableBatteryDisplayOverlayState RetrieveThisOverlayWritableState()
	{
		return RetrieveOverlayState(eGuiOverlayType.BATTERY_DISPLAY) as IWritableBatteryDisplayOverlayState;
	}

	public void SetBatteryToShow(string zBatteryToShow)
	{
		var state = RetrieveThisOverlayWritableState();
		if (state != null) {
			state.BatteryLevelToShow = zBatteryToShow;
		}
	}

	public void SetChargingState(DebugBatteryLevel.eBatteryChargeState zChargingState)
	{
		var state = RetrieveThisOverlayWritableState();
		if (state != null) {
			state.ChargingState = zChargingState;
		}
	}
}
