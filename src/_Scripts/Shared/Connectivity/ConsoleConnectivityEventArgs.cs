/// <summary>
/// Provides an identity for connectivity event lisneters to differentiate between events.
/// </summary>
public abstract class ConsoleConnectivityEventArgs : InputEventArgs
{
    /// <summary>
    /// Sealed so every subclass reaches the handler system the same way; the typed overload below
    /// then dispatches per class.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }

    /// <summary>
    /// Safely perform a handshake with ConsoleConnectivityInputHandler. This class is responsible for calling
    /// any events associated with this event args.
    /// </summary>
    public abstract void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor);
}
