/*
 * Permission event carrying a permission type and its resulting state, which it routes to the
 * PermissionsInputHandler overload for this type.
 */
using UnityEngine;
using CommunityCoreLibrary;

public class PermissionRequestCompleteEvent : PermissionsEventArgs
{
	public eAppPermissionType Type{get; private set;}
	public eAppPermissionState State{get; private set;}

	#region Constructors
	public PermissionRequestCompleteEvent( eAppPermissionType zType, eAppPermissionState zState)
	{
		Type = zType;
		State = zState;
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PermissionsInputHandler zInputHandler)
	{
		zInputHandler.HandleEvent(this);
	}
}
