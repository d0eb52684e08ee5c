using UnityEngine;

/// <summary>
/// Base class for any user input events for backing out of something.
/// </summary>
public abstract class BackEventArgs : GuiUserInputEventArgs
{
	/// <summary>
	/// Sealed so subclasses cannot change the generic dispatch and must implement the back handler
	/// overload instead.
	/// </summary>
	public sealed override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(GuiBackEventInputHandler zHandler);
}
