/*
 * Event raised when a screen's joker animation ends. It carries an eType fixed at construction,
 * which tells the handler what should follow.
 */
using GarvelinCore;

public class GuiScreenFinishedJokerAnimationEventArgs : GuiScreenAnimationEventArgs
{
	public enum eType
	{
		NONE,
		CHANGE_SCREEN,
		NO_ACTION_PLEASE
	}
		
	public GuiScreenFinishedJokerAnimationEventArgs(eType zType)
	{
		Type = zType;
	}

	public eType Type
	{
		get; private set;
	}

	public override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
