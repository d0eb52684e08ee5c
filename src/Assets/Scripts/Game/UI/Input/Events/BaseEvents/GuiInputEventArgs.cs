/*
 * Base for GUI input events that routes through the handler system first, then leaves each
 * subclass to dispatch itself to a GUI handler.
 */
using GarvelinCore;
using GarvelinCore.Input;

public abstract class GuiInputEventArgs : InputEventArgs
{
	public override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
	{
		// Calls the handler system's overload for GUI events, which then reaches the
		// GuiInputHandler overload below.
		zHandlerSystem.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(GuiInputHandler zHandler);
}
