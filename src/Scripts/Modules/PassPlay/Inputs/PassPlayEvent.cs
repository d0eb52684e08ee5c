/*
 * Base for PassPlay input events. The handler system receives it as a PassPlayEvent, and each
 * subclass forwards itself to its own PassPlayInputHandler overload.
 */
using CommunityCoreLibrary;
using UnityEngine;

/// Base class for all PassPlay events
public abstract class PassPlayEvent : InputEventArgs
{
	#region Constructors
	protected PassPlayEvent()
	{
	}
	#endregion
	
	#region Public methods
	public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
	{
		zHandlerSystem.HandleEvent(this);
	}
	#endregion
	
	#region Abstract methods
	public abstract void PerformInputHandlerHandshake(PassPlayInputHandler zHandler);
	#endregion
}
