/*
 * Event raised when a screen's outro animation ends, carrying a transition type fixed at
 * construction for the handler to read.
 */
using GarvelinCore;

public class GuiScreenFinishedOutroAnimationEventArgs : GuiScreenAnimationEventArgs
{
	public GuiScreenFinishedOutroAnimationEventArgs(eGuiScreenTransitionType zIntroType)
	{
		IntroType = zIntroType;
	}

	public eGuiScreenTransitionType IntroType
	{
		get;private set;
	}

	public override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
