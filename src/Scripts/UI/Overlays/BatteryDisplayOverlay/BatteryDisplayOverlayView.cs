using UnityEngine;

/// <summary>
/// Overlay showing the same information as the battery display, but in form of a GUI overlay instead of a texture.
/// </summary>
public class BatteryDisplayOverlayView : GuiGenericOverlayView<BatteryDisplayOverlayState> 
{
    // EXSPOSED MEMBERS
    
    /// <summary> Label that displays the current battery level as the debug version (in percent). </summary>
	[SerializeField] private UILabel percentageLabel;
	/// <summary>
	/// Shows one symbol for the charge state.
	/// </summary>
	[SerializeField] private UILabel chargeStateLabel;
	
    // IMPLEMENTATION
    
    public override eGuiOverlayType OverlayType
    {
        get { return eGuiOverlayType.BATTERY_DISPLAY; }
    }
    
    ///<summary>
    /// Generic text refresh.
    ///</summary>
    public override void RefreshView(BatteryDisplayOverlayState zOverlayState)
    {
        // Base refresh runs first, updating auto-button views before the labels.
        base.RefreshView(zOverlayState);

        // The level string is shown as given, with no formatting here.
        RefreshPercentageLabel(zOverlayState.BatteryLevelToShow);

        // The symbols are: + charging, - discharging, * full, ? undefined. Any other state leaves
        // the label's previous text in place.
        if (zOverlayState.ChargingState == DebugBatteryLevel.eBatteryChargeState.CHARGING)
        {
            RefreshChargingStateLabel("+");
        }
        else if (zOverlayState.ChargingState == DebugBatteryLevel.eBatteryChargeState.DISCHARGING)
        {
            RefreshChargingStateLabel("-");
        }
        else if (zOverlayState.ChargingState == DebugBatteryLevel.eBatteryChargeState.FULL)
        {
            RefreshChargingStateLabel("*");
        }
        else if (zOverlayState.ChargingState == DebugBatteryLevel.eBatteryChargeState.UNDEFINED)
        {
            RefreshChargingStateLabel("?");
        }
}

    ///<summary>
    /// Called from <see cref="RefreshView"/>; Refreshes the percentage overlay label.
    ///</summary>
    private void RefreshPercentageLabel(string zBatteryLevelToShow)
    {
        percentageLabel.text = zBatteryLevelToShow;
    }

    private void RefreshChargingStateLabel(string batteryChargeState)
    {
        chargeStateLabel.text = batteryChargeState;
    }

}
