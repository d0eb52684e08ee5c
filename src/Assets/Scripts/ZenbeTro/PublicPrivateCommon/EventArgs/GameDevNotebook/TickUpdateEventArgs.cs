/// <summary>
/// Carries one frame's delta time and current time to a TickInputHandler, which calls HandleEvent
/// with this concrete type.
/// </summary>
public class TickUpdateEventArgs : TickEventArgs
{
    public float DeltaTime { get { return deltaTime; } }
    public float CurrentTime { get { return currentTime; } }

    public TickUpdateEventArgs(float zDeltaTime, float zCurrentTime)
    {
        deltaTime = zDeltaTime;
        currentTime = zCurrentTime;
    } 

    /// <summary>
    /// Same assignments as the constructor, so one instance can be refilled every frame instead of
    /// allocating a new one.
    /// </summary>
    public void Reset(float zDeltaTime, float zCurrentTime)
    {
        deltaTime = zDeltaTime;
        currentTime = zCurrentTime;
    }

    public override void PerformInputHandlerHandshake(TickInputHandler zEventHandler)
    {
        zEventHandler.HandleEvent(this);
    }

    private float deltaTime = 0.0f;
    private float currentTime = 0.0f;
}
