/*
 * Base for party-game input events that answers a generic GUI input handler by passing itself to
 * HandleEvent.
 */
using StubApp.Input;

public abstract class PartyGameInputEventArgs : GuiUserInputEventArgs
{
    protected PartyGameInputEventArgs() : base()
    {
    }

    public abstract void PerformInputHandlerHandshake(PartyGameInputHandler zHandler);

    public override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
