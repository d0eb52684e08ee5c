/// <summary>
/// An event args built to handle animation events sent from somewhere relevant to the Object.
/// </summary>
public abstract class GuiScreenAnimationEventArgs : GuiAnimationEventArgs
{
    /// <summary>
    /// Performs a handshake with the relevant input handler and triggers the input handler's callback called HandleEvent
    /// which matches the type of GuiAnimationEventArgs that was built for that animation.
    /// </summary>
    public abstract void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler);

    /// <summary>
    /// Performs the handshake with the relevant type of input handler and naturally allows that input handler to handle
    /// the handshake based on its particular routing.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
    {
        // Sealed, so the generic GUI handler always receives screen animation events typed as this
        // base class.
        zHandler.HandleEvent(this);
    }
}

/// <summary>
/// An event args built to handle user input events sent from somewhere relevant to the Object.
/// </summary>
public abstract class GuiScreenUserInputEventArgs : GuiUserInputEventArgs
{
    /// <summary>
    /// Performs a handshake with the relevant input handler and triggers the input handler's callback called HandleEvent
    /// which matches the type of GuiScreenUserInputEventArgs that was built for that animation.
    /// </summary>
    public abstract void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler);

    /// <summary>
    /// Performs the handshake with the relevant type of input handler and naturally allows that input handler to handle
    /// the handshake based on its particular routing.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
    {
        // Sealed, so the generic GUI handler always receives screen user input events typed as
        // this base class.
        zHandler.HandleEvent(this);
    }
}
