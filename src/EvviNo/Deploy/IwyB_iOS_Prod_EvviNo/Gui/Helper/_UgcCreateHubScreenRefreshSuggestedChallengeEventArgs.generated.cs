using UnityEngine;


/// <summary>
/// Data-free create-hub args, passed to the create-hub input handler's overload for this type.
/// </summary>
public class UgcCreateHubScreenRefreshSuggestedChallengeEventArgs : UgcCreateHubScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
