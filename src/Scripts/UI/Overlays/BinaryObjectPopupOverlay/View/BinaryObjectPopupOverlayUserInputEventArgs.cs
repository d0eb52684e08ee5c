using UnityEngine;

///<summary>
/// Base class of all user input events that the binary object pop-up overlay can emit.
///</summary>
public abstract class BinaryObjectPopupOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{

	/// <summary>
	/// Sealed so overlay handlers receive all pop-up events as this base type. Per-type dispatch
	/// goes through the abstract overload.
	/// </summary>
	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
	{
        zHandler.HandleEvent(this);
	}
	
	public abstract void PerformInputHandlerHandshake(BinaryObjectPopupOverlayInputHandler zHandler);
}
