using UnityEngine;


/// <summary>
/// Data-free create-hub args, passed to the create-hub handler's matching overload.
/// </summary>
public class UgcCreateHubScreenSaveToCameraRollEventArgs : UgcCreateHubScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
