using UnityEngine;

/// <summary>
/// Event representing the pressing of a back button, or swiping of the back gesture.
/// </summary>
public class GuiBackEventArgs : BackEventArgs
{
	/// <summary>
	/// Passes itself typed as GuiBackEventArgs, so the handler's matching overload is chosen.
	/// </summary>
	public override void PerformInputHandlerHandshake(GuiBackEventInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
