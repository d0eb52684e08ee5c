using UnityEngine;

///<summary>
/// Base class of all events that overlays at the moment can emit. Events are then received by higher-level
/// scripts responsible for room management.
///</summary>
public abstract class GuiOverlayUserInputEventArgs : GuiUserInputEventArgs
{
	
	/// <summary>
	/// Sealed so general handlers see every overlay user input as this base type.
	/// </summary>
	public sealed override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
	{
        zHandler.HandleEvent(this);
	}

    public abstract void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler);
}
