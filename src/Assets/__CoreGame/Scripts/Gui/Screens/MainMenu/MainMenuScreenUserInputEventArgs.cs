/// <summary>
/// Base for main menu input events: the generic handshake is sealed, and each subclass implements
/// the main-menu one.
/// </summary>
public abstract class MainMenuUserInputEventArgs : GuiScreenUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }

    public abstract void PerformInputHandlerHandshake(MainMenuScreenInputHandler zHandler);
}
