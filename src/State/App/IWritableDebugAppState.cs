/// <summary>
/// Writable debug state holding the timer for battery queries.
/// </summary>
public interface IWritableDebugAppState
{
    float BatteryQueryTimer
    {
        get;
        set;
    }
}
