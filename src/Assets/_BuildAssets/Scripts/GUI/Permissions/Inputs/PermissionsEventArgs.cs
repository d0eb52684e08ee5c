/*
 * Base for permission input events, using two-step dispatch. The handler system first receives the
 * event, and each subclass then routes itself to the PermissionsInputHandler overload for its own
 * type.
 */
using UnityEngine;
using CommunityCoreLibrary;

public abstract class PermissionsEventArgs : InputEventArgs
{
	#region Constructors
	protected PermissionsEventArgs()
	{
	}
	#endregion
	
	#region Public methods
	public override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
	{
		zHandlerSystem.HandleEvent(this);
	}
	#endregion
	
	#region Abstract methods
	public abstract void PerformInputHandlerHandshake(PermissionsInputHandler zInputHandler);
	#endregion
}
