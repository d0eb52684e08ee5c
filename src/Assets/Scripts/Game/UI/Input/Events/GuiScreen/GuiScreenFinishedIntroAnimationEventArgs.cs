/*
 * Event raised when a screen's intro animation ends; sealed so subclasses keep this dispatch to
 * the handler.
 */
using GarvelinCore;

public class GuiScreenFinishedIntroAnimationEventArgs : GuiScreenAnimationEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
