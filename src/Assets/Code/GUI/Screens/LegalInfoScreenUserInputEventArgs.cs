/// <summary>
/// Base for legal info inputs: the sealed general handshake goes to the generic handler, and
/// subclasses target LegalInfoScreenInputHandler.
/// </summary>
public abstract class LegalInfoScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(LegalInfoScreenInputHandler zHandler);
}
