/// <summary>
/// Base for input events, each choosing its InputHandlerSystem overload through double dispatch.
/// </summary>
public abstract class InputEventArgs : System.EventArgs
{
    public abstract void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem);
}
