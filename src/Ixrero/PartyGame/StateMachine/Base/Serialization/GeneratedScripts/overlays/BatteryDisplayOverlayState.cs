/*
 * Battery display overlay state. The battery level text is serialized, while the charging state is
 * kept only at runtime. Public getters serve readers, and the explicit writable-interface
 * properties let the owner update both values.
 */
using Newtonsoft.Json;
[JsonObject(MemberSerialization.OptIn)]
public class BatteryDisplayOverlayState : GuiOverlayState, IWritableBatteryDisplayOverlayState
{
    [JsonProperty]
    private string batteryLevelToShow;

    /// <summary>
    /// No [JsonProperty], so this is not saved. A reloaded instance holds the enum's default value.
    /// </summary>
    private DebugBatteryLevel.eBatteryChargeState chargingState;
        
    public BatteryDisplayOverlayState(string zBatteryLevelToShow)
        : base (eGuiOverlayType.BATTERY_DISPLAY)
    {
        batteryLevelToShow = zBatteryLevelToShow;
    }

    /// <summary>
    /// Used by the serializer. batteryLevelToShow stays null until JSON fills it.
    /// </summary>
    [System.Obsolete("For serlialization only")]
    public BatteryDisplayOverlayState()
        : base (eGuiOverlayType.BATTERY_DISPLAY)
    { }
    

    public string BatteryLevelToShow
    {
        get
        {
            return batteryLevelToShow;
        }
    }

    #region IWritableBatteryDisplayOverlayState members

    string IWritableBatteryDisplayOverlayState.BatteryLevelToShow
    {
        get
        {
            return batteryLevelToShow;
        }

        set
        {
            batteryLevelToShow = value;
        }
    }

    DebugBatteryLevel.eBatteryChargeState IWritableBatteryDisplayOverlayState.ChargingState
    {
        get
        {
            return chargingState;
        }

        set
        {
            chargingState = value;
        }
    }

    #endregion
    public DebugBatteryLevel.eBatteryChargeState ChargingState
    {
        get
        {
            return chargingState;
        }
    }
}
