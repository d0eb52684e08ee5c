/// <summary>
/// The base class self-sufficient event payloads destined for the SocialShareInputHandler that is not masquerading behind the generic EventArgs interface.
/// </summary>
public abstract class SocialShareEventArgs : InputEventArgs
{
    public abstract void PerformInputHandlerHandshake(SocialShareInputHandler zEventProcessor);

    /// <summary>
    /// First step of the dispatch. Sealed, so subclasses only implement the handler overload.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }
}
