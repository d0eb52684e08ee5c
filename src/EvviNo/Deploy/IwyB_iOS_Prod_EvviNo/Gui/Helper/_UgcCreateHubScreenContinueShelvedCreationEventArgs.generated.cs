/*
 * Create-hub args carrying a button type, passed to the create-hub handler's overload for this
 * type.
 */
using UnityEngine;


public class UgcCreateHubScreenContinueShelvedCreationEventArgs : UgcCreateHubScreenUserInputEventArgs
{
	public UgcCreateHubScreenContinueShelvedCreationEventArgs(eButtonType zType)
	{
		buttonType = zType;
	}

	public eButtonType buttonType { get; private set; }

	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
