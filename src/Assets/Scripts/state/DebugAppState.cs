/// <summary>
/// Holds a battery query timer, starting at 0 and alongside a period constant of 10. Anyone can
/// read the timer, but it can only be written by casting to IWritableDebugAppState.
/// </summary>
public class DebugAppState : IWritableDebugAppState
{
    public const float BATTERY_QUERY_PERIOD = 10f;

    public float BatteryQueryTimer => batteryQueryTimer;

    float IWritableDebugAppState.BatteryQueryTimer {
        get {
            return batteryQueryTimer;
        }
        set {
            batteryQueryTimer = value;
        }
    }

    private float batteryQueryTimer;

    public DebugAppState()
    {
        batteryQueryTimer = 0f;
    }
}
