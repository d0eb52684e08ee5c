/// <summary>
/// Battery overlay state: the level text to display and the charging state.
/// </summary>
public interface IWritableBatteryDisplayOverlayState
{
    string BatteryLevelToShow { get; set; }
    DebugBatteryLevel.eBatteryChargeState ChargingState { set; get; }
}
