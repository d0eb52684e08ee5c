/// <summary>
/// Adds frame time to, or zeroes, the battery query timer kept in the shared debug app state.
/// </summary>
public class DebugAppController
{
    private IWritableDebugAppState Writable
    {
        get { return SingletonMonoBehaviour<StateManager>.Instance.AppState.DebugAppState; }
    }

    public void UpdateBatteryQueryTimer(float zDeltaTime)
    {
        Writable.BatteryQueryTimer += zDeltaTime;
    }

    public void ResetBatteryQueryTimer()
    {
        Writable.BatteryQueryTimer = 0f;
    }
}
